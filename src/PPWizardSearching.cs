/*
 * Shows an animation while the model searches for wireless fitting devices on a background thread,
 * then records the outcome in Exchange and continues automatically. The result is passed back to
 * the UI thread, where DoEndSearch sets Exchange.Result, adds any found devices to the paired list
 * and may change the selection. GetButtonNextScreen then maps that result to the next screen. A
 * designer timer also calls DoAutoContinue once its interval elapses.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.PropertyProgram;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class PPWizardSearching : PPWizardBaseControl
    {
        public PPWizardSearching() {
            InitializeComponent();
        }

        protected override bool GetButtonNextEnabled() {
            return false;
        }

        protected override bool GetButtonQuitEnabled() {
            return false;
        }

        protected override PropertyProgramScreens GetButtonNextScreen() {
            // OK leads to PairingExists, Abort to FoundFailed, and any other result, including
            // Cancel, to FoundNone.
            switch (Exchange.Result) {
                case DialogResult.OK:
                    return PropertyProgramScreens.PairingExists;
                case DialogResult.Abort:
                    return PropertyProgramScreens.FoundFailed;
                default:
                    return PropertyProgramScreens.FoundNone;
            }
        }

        protected override string GetPictureResource() {
            return "WFD.png"; // $NON-NLS-1$
        }

        internal override void Init() {
            pictureAnimation.Image = GuiTools.GetImage("WFDPairingWizard.WFDSearching.gif");
            pictureAnimation.BackColor = BackColor;
            Invalidate();
            // Delegate BeginInvoke runs DoSearch on a thread-pool thread, so the UI keeps painting
            // the animation. No callback or EndInvoke is used.
            SearchDelegate search = new SearchDelegate(DoSearch);
            search.BeginInvoke(null, null);
        }

        /// <summary>
        /// Fires after the designer-set interval of 120000 ms (two minutes), whether or not the
        /// search has finished.
        /// </summary>
        private void timerTimeout_Tick(object sender, EventArgs e) {
            DoAutoContinue();
        }

        delegate void SearchDelegate();

        /// <summary>
        /// Runs off the UI thread, so it touches only the model and this control's IsDisposed and
        /// Invoke, never its child controls.
        /// </summary>
        private void DoSearch() {
            string failingSN = null;
            IWirelessFittingDevice[] foundDevices = null;
            try {
                foundDevices = Model.DetectFittingDevices(PhysicalInterface.WFD);
            }
            catch (PropertyProgramVersionMismatchException ipvme) {
                // A version mismatch is the only failure that records a serial number; any other
                // exception counts as no devices found.
                failingSN = ipvme.UniqueId;
                foundDevices = null;
            }
            catch (Exception) {
                foundDevices = null;
            }
            if (!IsDisposed) {
                EndSearchDelegate endSearch = new EndSearchDelegate(DoEndSearch);
                // Invoke blocks this worker until DoEndSearch has run on the UI thread. It is
                // skipped if the control was disposed in the meantime.
                Invoke(endSearch, new object[] { foundDevices, failingSN });
            }
        }

        delegate void EndSearchDelegate(IWirelessFittingDevice[] foundDevices, string failingSN);

        private void DoEndSearch(IWirelessFittingDevice[] foundDevices, string failingSN) {
            // Cancel is the default. A failing serial number takes precedence and gives Abort;
            // otherwise a non-empty device list gives OK.
            Exchange.Result = DialogResult.Cancel;
            if (failingSN != null) {
                Exchange.FailingSerialnumber = failingSN;
                Exchange.Result = DialogResult.Abort;
            }
            else if (foundDevices != null && foundDevices.Length > 0) {
                Exchange.Result = DialogResult.OK;

                // check if new device has selected device sn
                IWirelessFittingDevice selected = Model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD);
                // With no prior selection, the first found device is selected. Otherwise a found
                // device replaces the selection only if it has the same UniqueId and a different
                // CurrentVersion. For example, selected A at 1.0 with found A at 1.1 selects the
                // new A, while found A at 1.0 leaves selected null and the model's selection
                // unchanged.
                if (selected == null) {
                    selected = foundDevices[0];
                }
                else {
                    string selectedUid = selected.UniqueId;
                    string selectedVersion = selected.CurrentVersion;
                    selected = null;
                    foreach (IWirelessFittingDevice device in foundDevices) {
                        if (selectedUid.Equals(device.UniqueId) && !selectedVersion.Equals(device.CurrentVersion)) {
                            selected = device;
                            break;
                        }
                    }
                }

                // add device list of paired wfd
                Model.AddToPairedBTFittingDevices(foundDevices);

                // select found device
                if (selected != null) {
                    // A failure to select is shown in a message box but does not stop the
                    // DoAutoContinue call below.
                    try {
                        Model.SelectWirelessFittingDevice(selected);
                    }
                    catch (Exception e) {
                        MessageBox.Show(e.Message);
                    }
                }
            }
            // Runs in every case, including Abort and Cancel.
            DoAutoContinue();
        }
    }
}
