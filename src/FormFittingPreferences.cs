/*
 * A dialog that hosts a preferences control with OK and Cancel buttons. One constructor shows only
 * the given fitting modes, and the other shows all preferences. Both process pending messages,
 * then build the form and load the values under a wait cursor, expanding every section. OK applies
 * the edited values through the control. Cancel has no handler, so nothing edited is applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;



namespace ZalleRo.FittingApp.Fentanix
{
    public class FormFittingPreferences : FormDialogBase
    {
        private IContainer components;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private FittingPreferencesControl prefControl;

        public FormFittingPreferences(params FittingMode[] modesToDisplay)
        {
            GuiTools.ProcessPendingMessages(false);
            using (AppCursor.Wait())
            {
                InitializeComponent();
                prefControl.InitPreferenceValues(modesToDisplay, true);
                prefControl.ExpandAll();
            }
			// The help button is hidden unless IsOneModeJunior holds for the given modes. The
			// parameterless constructor leaves the button setting untouched.
			if (!GuiOption.IsOneModeJunior(modesToDisplay))
			{
				ShowHelpButton = false;
			}
        }

        public FormFittingPreferences()
        {
            GuiTools.ProcessPendingMessages(false);
            using (AppCursor.Wait())
            {
                InitializeComponent();
                prefControl.InitAllPreferenceValues(true);
                prefControl.ExpandAll();
            }
        }

        #region performOK

        /// <summary>
        /// Changes are applied in the Click handler. The button's DialogResult of OK then closes
        /// the dialog.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            prefControl.ApplyPreferenceChanges();
        }

        #endregion

        #region dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the null check keeps Dispose
            // from calling through a null field.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFittingPreferences));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.prefControl = new ZalleRo.FittingApp.Fentanix.FittingPreferencesControl();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prefControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
			// 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // prefControl
            // 
            resources.ApplyResources(this.prefControl, "prefControl");
            this.prefControl.Name = "prefControl";
            // 
            // FormFittingPreferences
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.prefControl);
            this.Name = "FormFittingPreferences";
            this.Controls.SetChildIndex(this.prefControl, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prefControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
