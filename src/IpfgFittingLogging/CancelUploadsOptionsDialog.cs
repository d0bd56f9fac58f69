/*
 * Lets the user pick a CancelUploadsOption with radio buttons. The caller reads SelectedOption
 * after the dialog closes, and uses the DialogResult set on the OK and Cancel buttons to tell
 * whether the choice was confirmed.
 */
namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    using System;

    using ZalleRo.AppPlatform.Gui;

    public partial class CancelUploadsOptionsDialog : FormDialogBase
    {
        public CancelUploadsOptionsDialog()
        {
            InitializeComponent();
        }

        public CancelUploadsOption SelectedOption
        {
            get
            {
                // Restore is tested first and starts checked, so Keep is returned only when
                // neither radio button is checked.
                if (radioButtonRestore.Checked)
                    return CancelUploadsOption.Restore;

                if (radioButtonDelete.Checked)
                    return CancelUploadsOption.Delete;

                return CancelUploadsOption.Keep;
            }
        }
        
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
