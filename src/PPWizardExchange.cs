/*
 * A holder shared by wizard pages for the device list, a failing serial number and a result, which
 * stays Cancel unless a page sets it.
 */
#region Using

using System.Windows.Forms;
using System.Collections.Generic;

using ZalleRo.AppPlatform.PropertyProgram;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{
    public class PPWizardExchange
    {
        public List<IWirelessFittingDevice> DeviceList = new List<IWirelessFittingDevice>();

        public string FailingSerialnumber = "";

        public DialogResult Result = DialogResult.Cancel;
    }
}
