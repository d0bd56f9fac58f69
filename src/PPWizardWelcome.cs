/*
 * Welcome screen that resets the shared wizard result and leads to the Searching screen.
 */
using System.Windows.Forms;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.PropertyProgram;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class PPWizardWelcome : PPWizardBaseControl
    {
        public PPWizardWelcome() {
            InitializeComponent();
        }

        protected override PropertyProgramScreens GetButtonNextScreen() {
            return PropertyProgramScreens.Searching;
        }

        protected override string GetPictureResource() {
            return "WFD_Welcome.png";
        }

        internal override void Init()
        {
            // Starts each pass from Cancel, so a result left from an earlier pass, such as OK from
            // a previous search, is not carried forward.
            Exchange.Result = DialogResult.Cancel;
        }
    }
}
