/*
 * Builds a dialog that shows two or three preference controls, each an IAutoPilotPreferenceCtrl,
 * one per row of a three-row table. OnLoad chooses the controls from the current patient and
 * fitting, places them in the columns in list order, then calls Init on each. The list of controls
 * is shared state: it must be filled in OnLoad before IsChanged and SaveValues read it. Pressing
 * OK saves every control only when at least one reports a change, then notifies that the fitting
 * changed.
 */
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormAutoPilotPreferences : FormDialogBase
	{
        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl3;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds the controls in display order; the control at position i goes into the i-th
        /// column.
        /// </summary>
        private readonly System.Collections.ArrayList _autoPilotCtrls;
        
        public FormAutoPilotPreferences()
		{
	        InitializeComponent();
            _autoPilotCtrls = new System.Collections.ArrayList();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();
			}

			base.Dispose(disposing);
		}

        /// <summary>
        /// InitializeComponent is called before form is loaded
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoPilotPreferences));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panelDialogButtons.SuspendLayout();
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.rowControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.BuddyButton = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            this.buttonOK.BorderSize = 3;
            this.buttonOK.BuddyButton = null;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tableControl1
            // 
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Controls.Add(this.rowControl3);
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            this.tableControl1.Rows.Add(this.rowControl3);
            // 
            // rowControl1
            // 
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl1);
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.rowControl1.Name = "rowControl1";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Name = "columnControl1";
            // 
            // rowControl2
            // 
            this.rowControl2.Columns.Add(this.columnControl2);
            this.rowControl2.Controls.Add(this.columnControl2);
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Name = "columnControl2";
            // 
            // rowControl3
            // 
            this.rowControl3.Columns.Add(this.columnControl3);
            this.rowControl3.Controls.Add(this.columnControl3);
            resources.ApplyResources(this.rowControl3, "rowControl3");
            this.rowControl3.Name = "rowControl3";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Name = "columnControl3";
            // 
            // FormAutoPilotPreferences
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableControl1);
            this.Name = "FormAutoPilotPreferences";
            this.Controls.SetChildIndex(this.tableControl1, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.rowControl3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void InitControls()
        {
            foreach (IAutoPilotPreferenceCtrl ctrl in _autoPilotCtrls)
            {
                ctrl.Init();
            }
        }

        private void AddAutoPilotControls(bool isMixedMode)
        {
            // A non-null value means the fitting has an audibility setting to edit, and only then
            // is NoisePreferences added; its Init reads that value.
            bool audibilitySetting = (FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both).AutoPilotHasAudibilitySetting != null);
            
            // The columns run in row order, so the first control goes to the top row.
            ZalleRo.AppPlatform.Gui.ColumnControl[] columns = new ZalleRo.AppPlatform.Gui.ColumnControl[]
						{
                            columnControl1, columnControl2, columnControl3
                        };

            _autoPilotCtrls.Clear();

            // Either branch adds two controls, with EnvironmentalSensitivity always second; only
            // the first control depends on mixed mode.
            if (isMixedMode)
            {
                MixedModeProgramImportance mmImportance = new MixedModeProgramImportance();
                EnvironmentalSensitivity envSens = new EnvironmentalSensitivity();

                mmImportance.Dock = System.Windows.Forms.DockStyle.Fill;
                envSens.Dock = System.Windows.Forms.DockStyle.Fill;

                _autoPilotCtrls.Add(mmImportance);
                _autoPilotCtrls.Add(envSens);
            }
            else
            {
                AutomaticProgramAgility autoProgram = new AutomaticProgramAgility();
                EnvironmentalSensitivity envSens = new EnvironmentalSensitivity();

                autoProgram.Dock = System.Windows.Forms.DockStyle.Fill;
                envSens.Dock = System.Windows.Forms.DockStyle.Fill;

                _autoPilotCtrls.Add(autoProgram);
                _autoPilotCtrls.Add(envSens);
            } 

            if (audibilitySetting)
            {
                NoisePreferences noisePrefsCtrl;
                noisePrefsCtrl = new NoisePreferences();
                noisePrefsCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

                _autoPilotCtrls.Add(noisePrefsCtrl);
            } 

            // The list holds two or three controls, so i stays inside the three-element columns
            // array.
            int i = 0;
            foreach (IAutoPilotPreferenceCtrl ctrl in _autoPilotCtrls)
            {
                // Every control created above derives from UserControl, so this cast gives a
                // Control here.
                System.Windows.Forms.Control winCtrl = ctrl as System.Windows.Forms.Control;

                columns[i].SuspendLayout();

                columns[i].Controls.Add(winCtrl);

                columns[i].ResumeLayout(false);
                
                i++;
            }             
        }

        protected override void OnLoad(EventArgs e)
        {
            bool isMixedMode = (FittingUtils.CurrentPatient.MixedModeManager != null);
            // The controls are created and placed first, so that InitControls below has a filled
            // list to initialise.
            AddAutoPilotControls(isMixedMode);

            base.OnLoad(e);
            InitControls();

            // With only two controls the third row is empty. Its height is taken off the form
            // before the row is removed. For example, a 120-pixel row makes the form 120 pixels
            // shorter.
            if (_autoPilotCtrls.Count < 3)
            {
                this.Height -= rowControl3.Height;
                this.tableControl1.Rows.Remove(rowControl3);                
            }
            this.Text = GuiOption.StringAutoPilotPreferences;
        }


        /// <summary>
        /// Returns true as soon as any control reports a change, and false for an empty list.
        /// </summary>
        private bool IsChanged
        {
            get
            {
                foreach (IAutoPilotPreferenceCtrl ctrl in _autoPilotCtrls)
                {
                    if (ctrl.IsChanged)
                        return true;
                }
                return false;
            }
        }

        private void SaveValues()
        {
            foreach (IAutoPilotPreferenceCtrl ctrl in _autoPilotCtrls)
            {
                ctrl.Save();
            }
        }

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
            // With no change nothing is saved. The dialog still closes with OK, because buttonOK
            // has its DialogResult set.
            if (IsChanged)
            {
                using (AppCursor.Wait())
                {
                    // All controls save inside the scope returned by Command. The change
                    // notification is sent only after that scope has been disposed.
                    using (CommonData.FacadeRoot.Command(GUIResource.Command.OpenPrefetchDialog, Side.Both, true))
                    {
                        SaveValues();
                    }
                    FittingTools.NotifyFittingChanged(this);
                }
            }			
		}
	}
}
