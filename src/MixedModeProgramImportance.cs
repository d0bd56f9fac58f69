/*
 * Lets the user pick a highest-priority and a lowest-priority program from the programs offered by
 * the patient's mixed mode manager. Init fills both combos and preselects the manager's current
 * items. Choosing a program in one combo switches the other combo to the "none" program when both
 * would name the same real program. Save writes the selections back and may log them. Init must
 * run before IsChanged or Save, since both read _mixedModeManager.
 */
using System;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    public class MixedModeProgramImportance : System.Windows.Forms.UserControl, IAutoPilotPreferenceCtrl
	{
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel1;
        private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboHighestPriority;
        private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboLowestPriority;
        private ZalleRo.AppPlatform.Gui.Label labelLowestPriority;
        private ZalleRo.AppPlatform.Gui.Label labelHighestPriority;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBox4;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBox1;
        private System.ComponentModel.Container components = null;

        private IMixedModeManager _mixedModeManager;
        /// <summary>
        /// True while the code itself sets combo selections, so the SelectedIndexChanged handlers
        /// skip their cross-adjustment.
        /// </summary>
        private bool _isFilling;

        public MixedModeProgramImportance()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
       
		}

        public void Init()
        {
            _mixedModeManager = FittingUtils.CurrentPatient.MixedModeManager;
            // Each combo gets its own call to GetPossibleProgramItems, and entries are built
            // separately for the two lists.
            InitComboBox(comboHighestPriority, _mixedModeManager.GetPossibleProgramItems(), _mixedModeManager.HighPriority);
            InitComboBox(comboLowestPriority, _mixedModeManager.GetPossibleProgramItems(), _mixedModeManager.LowPriority);
        }

        public bool IsChanged
        {
            get
            {
                // Reference comparison of the items, so a Save with no user change reports
                // unchanged only if the combos hold the manager's own instances. A combo with no
                // selection keeps the manager's item.
                return ((_mixedModeManager.LowPriority != (GetSelectedItem(comboLowestPriority) ?? _mixedModeManager.LowPriority))
                    || (_mixedModeManager.HighPriority != (GetSelectedItem(comboHighestPriority) ?? _mixedModeManager.HighPriority)));
            }
        }

        public void Save()
        {
            // A combo with no selection leaves the manager's current value in place.
            _mixedModeManager.LowPriority = GetSelectedItem(comboLowestPriority) ?? _mixedModeManager.LowPriority;
            _mixedModeManager.HighPriority = GetSelectedItem(comboHighestPriority) ?? _mixedModeManager.HighPriority;
            
            // Any exception from logging is caught. Save therefore returns normally once the
            // values have been written.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    System.Collections.Generic.List<TraceParam> analyzeData = new System.Collections.Generic.List<TraceParam>();
                    analyzeData.Add(new TraceParam("ProgramImportanceLowPriority", new string[] { FALogHelper.GetProgramName(_mixedModeManager.LowPriority) }));
                    analyzeData.Add(new TraceParam("ProgramImportanceHighPriority", new string[] { FALogHelper.GetProgramName(_mixedModeManager.HighPriority) }));
                    FALogHelper.TraceCommand(TraceAction.AutopilotPreferences, this, analyzeData);
                }
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Returns null if the combo has no selection.
        /// </summary>
        private static IProgramItem GetSelectedItem(System.Windows.Forms.ComboBox cb)
        {
            if (cb.SelectedItem == null)
            {
                return null;
            }
            // Items are the ListEntry objects added by InitComboBox, each wrapping an
            // IProgramItem.
            return ((ListEntry)cb.SelectedItem).Value as IProgramItem;
        }

        private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb,
            IProgramItem[] entries,
            IProgramItem selectedValue)
        {
            // Setting SelectedItem raises SelectedIndexChanged; the flag keeps AdjustSelection
            // from running while the list is being built.
            _isFilling = true;
            cb.Items.Clear();
            for (int i = 0; i < entries.Length; i++)
            {
                string stringVal = GuiStrings.GetString(entries[i]);
                ListEntry entry = new ListEntry(stringVal, entries[i]);
                cb.Items.Add(entry);
                // Matching uses EqualsWithVariation, not reference equality. If several entries
                // match, the last one stays selected. If none match, the cleared combo stays
                // without a selection.
                if (entries[i].EqualsWithVariation(selectedValue))
                {
                    cb.SelectedItem = entry;
                }
            }
            cb.SetAutoDropDownWidth();

            _isFilling = false;

        }
        

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MixedModeProgramImportance));
            this.captionPanel1 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.pictureBox4 = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.pictureBox1 = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.labelHighestPriority = new ZalleRo.AppPlatform.Gui.Label();
            this.labelLowestPriority = new ZalleRo.AppPlatform.Gui.Label();
            this.comboHighestPriority = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.comboLowestPriority = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
            this.captionPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboHighestPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLowestPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // captionPanel1
            // 
            this.captionPanel1.ButtonImage = null;
            this.captionPanel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel1.Controls.Add(this.pictureBox4);
            this.captionPanel1.Controls.Add(this.pictureBox1);
            this.captionPanel1.Controls.Add(this.labelHighestPriority);
            this.captionPanel1.Controls.Add(this.labelLowestPriority);
            this.captionPanel1.Controls.Add(this.comboHighestPriority);
            this.captionPanel1.Controls.Add(this.comboLowestPriority);
            resources.ApplyResources(this.captionPanel1, "captionPanel1");
            this.captionPanel1.Name = "captionPanel1";
            this.captionPanel1.TextHeight = 20;
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelHighestPriority
            // 
            resources.ApplyResources(this.labelHighestPriority, "labelHighestPriority");
            this.labelHighestPriority.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Font14;
            this.labelHighestPriority.Name = "labelHighestPriority";
            // 
            // labelLowestPriority
            // 
            resources.ApplyResources(this.labelLowestPriority, "labelLowestPriority");
            this.labelLowestPriority.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Font14;
            this.labelLowestPriority.Name = "labelLowestPriority";
            // 
            // comboHighestPriority
            // 
            resources.ApplyResources(this.comboHighestPriority, "comboHighestPriority");
            this.comboHighestPriority.Name = "comboHighestPriority";
            this.comboHighestPriority.SelectedIndexChanged += new System.EventHandler(this.comboHighestPriority_SelectedIndexChanged);
            // 
            // comboLowestPriority
            // 
            resources.ApplyResources(this.comboLowestPriority, "comboLowestPriority");
            this.comboLowestPriority.Name = "comboLowestPriority";
            this.comboLowestPriority.SelectedIndexChanged += new System.EventHandler(this.comboLowestPriority_SelectedIndexChanged);
            // 
            // MixedModeProgramImportance
            // 
            this.Controls.Add(this.captionPanel1);
            this.Name = "MixedModeProgramImportance";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
            this.captionPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboHighestPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLowestPriority)).EndInit();
            this.ResumeLayout(false);    
    
        }

        #endregion

        /// <summary>
        /// Switches cb to its first "none" entry when cb's current program is a real program that
        /// equals item by EqualsBasic. Example: the high combo holds program A and the user picks A
        /// in the low combo, so the high combo becomes "none". With no selection, a "none"
        /// selection, or no "none" entry in cb, the selection is left unchanged.
        /// </summary>
        private void AdjustSelection(System.Windows.Forms.ComboBox cb, IProgramItem item)
        {
            IProgramItem selectedItem = GetSelectedItem(cb);
            if ((selectedItem != null) 
                && (!selectedItem.IsNoneProgram) 
                && selectedItem.EqualsBasic(item))
            {
                // Suppresses the handler of cb, so that switching it to "none" does not in turn
                // adjust the other combo.
                _isFilling = true;
                for (int i = 0; i < cb.Items.Count; i++)
                {
                    ListEntry le = (ListEntry) cb.Items[i];
                    IProgramItem prog = le.Value as IProgramItem;
                    if (prog.IsNoneProgram)
                    {
                        cb.SelectedIndex = i;
                        break;
                    }
                }
                _isFilling = false;
            }
                   
        }

        /// <summary>
        /// Each combo's change checks the other combo, so the two combos never both hold the same
        /// real program after a user pick.
        /// </summary>
        private void comboLowestPriority_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_isFilling)
            {
                AdjustSelection(comboHighestPriority, GetSelectedItem(comboLowestPriority));
            }
        }

        private void comboHighestPriority_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_isFilling)
            {
                AdjustSelection(comboLowestPriority, GetSelectedItem(comboHighestPriority));
            }
        }



    }
}
