/*
 * Lists the fitting devices already paired over Bluetooth, one ICubeItemControl per device. The
 * user can switch the active device, remove a pairing or start adding a new one. Init builds the
 * list from the model and marks the device the model reports as selected, and the click handlers
 * keep the items' Active flags and the model's selection in step. DeInit turns the final selection
 * into the wizard result and the process exit code and, when configured, logs every listed device.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalleRo.AppPlatform.PropertyProgram;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using System.Drawing;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class PPWizardPairingExists : PPWizardBaseControl
    {
        /// <summary>
        /// The last factor passed to ScaleControl; it stays 1x1 until the control is scaled. Init
        /// applies it to the item controls it creates.
        /// </summary>
        SizeF _factor = new SizeF(1f, 1f);

        public PPWizardPairingExists()
        {
            InitializeComponent();
        }

        protected override string GetButtonQuitText()
        {
            return "Text.OK";
        }

        protected override bool GetButtonNextEnabled()
        {
            // The Next button is disabled on this screen; bAddNew calls DoAutoContinue instead.
            return false;
        }

        protected override PropertyProgramScreens GetButtonNextScreen()
        {
            // Welcome is this screen's next target, and Welcome's Init resets Exchange.Result to
            // Cancel.
            return PropertyProgramScreens.Welcome;
        }

        protected override string GetPictureResource()
        {
            return "SearchWFD_Active.png";
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // Saved after the base scaling so that items created later in Init can be scaled by
            // the same factor.
            _factor = factor;
        }

        internal override void Init()
        {

            // Sets the 16-pixel Refresh image on bAddNew each time Init runs.
            bAddNew.Image = Images.GetImage(16, Images.Names.Refresh);

            // get currently paired fitting devices
            IWirelessFittingDevice[] fittingDevices = Model.GetAllPairedBTFittingDevices();

            // get currently selected fitting device
            string activeDeviceSn = "";
            // Only the device selected on the WFD interface counts. Its UniqueId is compared with
            // each paired device's UniqueId to find the active item.
            IWirelessFittingDevice activeDevice = Model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD);

            if (activeDevice != null)
            {
                // initially select active device
                activeDeviceSn = activeDevice.UniqueId;
            }

            ICubeItemControl active = null;
            ICubeItemControl iCube;
            bool isActive;

            foreach (IWirelessFittingDevice fittingDevice in fittingDevices)
            {
                // create and configure newly found fitting device item control
                iCube = new ICubeItemControl();
                iCube.OnActivateClick += OnICubeActivateClick;
                iCube.OnRemoveClick += OnICubeRemoveClick;
                // Each item docks to the top. With DockStyle.Top the last control added appears
                // uppermost, which is why the active item is added after all the others.
                iCube.Dock = DockStyle.Top;

                // check wether new wfd has active cube SN
                isActive = String.Equals(activeDeviceSn, fittingDevice.UniqueId);

                // scale to our CI
                iCube.Scale(_factor);

                // configure control
                iCube.FittingDevice = fittingDevice;
                iCube.Active = isActive;

                if (isActive)
                {
                    active = iCube;
                }
                else
                {
                    // Inactive items are added in the model's order; the active one is held back
                    // until the loop ends.
                    pnICubeList.Controls.Add(iCube);
                }
            }

            // add active item on the very top
            if (active != null)
            {
                // Added last, so it docks at the top, but it is also the last entry in
                // pnICubeList.Controls.
                pnICubeList.Controls.Add(active);
            }

            // adjust 'Multiple user' text
            label5.Visible = pnICubeList.Controls.Count > 1;
        }

        private void CheckAndActivate(object sender)
        {
            try
            {
                foreach (ICubeItemControl iCube in pnICubeList.Controls)
                {
                    iCube.Active = (sender == null || iCube == sender);
                    if (iCube.Active)
                    {
                        Model.SelectWirelessFittingDevice(iCube.FittingDevice);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Activating of selected iCube failed:\n\n" + e.Message, "Failure");
            }
        }

        private void OnICubeActivateClick(object sender, System.EventArgs e)
        {
            try
            {

                foreach (ICubeItemControl iCube in pnICubeList.Controls)
                {
                    // Only the clicked item becomes active, and only its device is passed to
                    // SelectWirelessFittingDevice. Any exception is shown in a message box.
                    iCube.Active = (iCube == sender);
                    if (iCube.Active)
                    {
                        Model.SelectWirelessFittingDevice(iCube.FittingDevice);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Activating of selected iCube failed:\n\n" + ex.Message, "Failure");
            }
        }

        private void OnICubeRemoveClick(object sender, System.EventArgs e)
        {
            try
            {
                ICubeItemControl iCube = (ICubeItemControl)sender;
                // The pairing is cleared in the model before the control is removed. If that call
                // throws, the control stays in the list and an error box is shown.
                Model.ClearPairedBTFittingDevice(iCube.FittingDevice);

                // remove child
                pnICubeList.Controls.Remove(iCube);

                // when just deleted active also remove active selection
                if (iCube.Active)
                {
                    // Removing the active device also clears the model's selection, then activates
                    // the item at index 0, the earliest one added. For example, removing the
                    // active item from three leaves two, the one at index 0 becomes active, and
                    // label5 stays visible because 2 > 1.
                    Model.ClearSelectedWirelessFittingDevice(PhysicalInterface.WFD);
                    if (pnICubeList.Controls.Count > 0)
                    {
                        iCube = (ICubeItemControl)pnICubeList.Controls[0];
                        Model.SelectWirelessFittingDevice(iCube.FittingDevice);
                        iCube.Active = true;
                    }
                }

                // adjust 'Multiple user' text
                label5.Visible = pnICubeList.Controls.Count > 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Remove of pairing failed:\n\n" + ex.Message, "Failure");
            }
        }

        internal override void DeInit()
        {
            // look if any choice has been made
            IWirelessFittingDevice wfd = Model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD);

            // With no selection the wizard ends as Cancel with exit code 0; any selection gives OK
            // and exit code 1.
            if (wfd == null)
            {
                Exchange.Result = DialogResult.Cancel;
                Environment.ExitCode = 0;
            }
            else
            {
                Exchange.Result = DialogResult.OK;
                Environment.ExitCode = 1;
            }

            // Logged while the item controls and their Active flags are still in pnICubeList.
            FALogTraceDeviceInfos();

            base.DeInit();
        }


        /// <summary>
        /// Writes one "WfdStatus" trace per listed item, but only when
        /// GuiConfig.LogAllFittingActions is set. Any exception while logging is swallowed and
        /// never reaches DeInit's caller.
        /// </summary>
        private void FALogTraceDeviceInfos()
        {
            try
            {
                // write the FittingDeviceInfos in the log
                if (GuiConfig.LogAllFittingActions)
                {
                    // Index is the position in pnICubeList.Controls, where the active item is
                    // last. For example, two inactive devices and one active device log indexes 0,
                    // 1 and 2, with Active true only on 2.
                    Int32 i = 0;
                    foreach (ICubeItemControl iCube in pnICubeList.Controls)
                    {
                        IDictionary<string, object> parameters = new Dictionary<string, object>();

                        parameters.Add("Index", (int)i);
                        parameters.Add("Type", iCube.FittingDevice.Type);
                        parameters.Add("SerialNumber", iCube.FittingDevice.UniqueId);
                        parameters.Add("Version", iCube.FittingDevice.CurrentVersion);
                        parameters.Add("Active", iCube.Active);

                        IpfgFittingLogging.FALogHelper.TraceCommand(this, "WfdStatus", null, parameters);

                        i++;
                    }
                }
            }
            catch
            {
            }
        }

        private void bAddNew_Click(object sender, EventArgs e)
        {
            // Hands off to DoAutoContinue without changing the model's selection.
            DoAutoContinue();
        }
    }
}
