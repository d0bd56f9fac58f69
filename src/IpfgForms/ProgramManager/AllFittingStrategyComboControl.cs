/*
 * Wraps one drop-down list for picking a single fitting strategy that applies to all programs of
 * the current patient's program manager. InitOverAllFittingStrategy gets the program manager and
 * asks GetFittingStrategyValueRange for the allowed strategies, which may include an extra mixed
 * entry. It then passes them to InitFittingStrategyComboBox to fill the list. If that leaves
 * nothing selected, it tries P0's strategy and then the first entry. The program manager is kept
 * in a field, so a later call with no current patient reuses the earlier one.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
namespace ZalleRo.FittingApp.Fentanix.IpfgForms.ProgramManager
{
	public class AllFittingStrategyComboControl : System.Windows.Forms.UserControl
	{
        private IProgramManagerNode _programMgr;

		private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.ComboBox cbx_FittingStrategyAll;

		public AllFittingStrategyComboControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Exposes the inner list so a host form can read the selection or attach handlers.
        /// </summary>
        public ZalleRo.AppPlatform.Gui.ComboBox comboBox
        {
            get
            {
                return cbx_FittingStrategyAll;
            }
        }

        public void InitOverAllFittingStrategy(bool showMixedStrategy)
        {   
            if (FittingUtils.CurrentPatient != null)
            {
                _programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
            }

            // With neither a current patient nor a manager kept from an earlier call, the list is
            // left as it was.
            if (_programMgr == null)
            {
                return;
            }

            // BeginUpdate and EndUpdate bracket the whole refill and reselection, so the list is
            // repainted once at the end instead of once per added item.
            cbx_FittingStrategyAll.BeginUpdate();

            InitFittingStrategyComboBox(cbx_FittingStrategyAll, 
                _programMgr.GetFittingStrategy(ProgramSelectorID.None),
                GetFittingStrategyValueRange(ProgramSelectorID.None),
                showMixedStrategy);

            // select default fitting strategy (Cah01-0319), minimize existing defect (the fitting strategy will
            // be overwritten when "comprehensive mode" is selected. So the fitting strategy displayed in the 
            // combobox will be wrongly shown as "Expert")

            if (cbx_FittingStrategyAll.Items.Count > 0 && cbx_FittingStrategyAll.SelectedIndex == -1)
            {
                // Reached only when the strategy for ProgramSelectorID.None matched no entry; the
                // loop does not stop at a match, so the last entry equal to P0's strategy ends up
                // selected.
                FittingStrategyType SelectionFittingStrategyType = _programMgr.GetFittingStrategy(ProgramSelectorID.P0);
                
                foreach (ListEntry listEntry in cbx_FittingStrategyAll.Items)
                {
                    if ((FittingStrategyType)listEntry.Value == SelectionFittingStrategyType)
                    {
                        cbx_FittingStrategyAll.SelectedItem = listEntry;
                    }
                }
            }

            // Last fallback: any filled list gets its first entry selected, so a non-empty list
            // never shows an empty selection.
            if (cbx_FittingStrategyAll.Items.Count > 0 && cbx_FittingStrategyAll.SelectedIndex == -1)
            {
                cbx_FittingStrategyAll.SelectedIndex = 0;
            }
            
            // A list with one entry or none is disabled, because there is nothing to choose.
            cbx_FittingStrategyAll.Enabled = cbx_FittingStrategyAll.Items.Count > 1;
            cbx_FittingStrategyAll.EndUpdate();
        }

        private static void InitFittingStrategyComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, 
                                                        FittingStrategyType selection,
                                                        ArrayList fittingStrategies,
                                                        bool showMixedStrategy)
        {
            cb.Items.Clear();

            string entryString;
            ListEntry newListEntry;
            foreach (FittingStrategyType type in fittingStrategies)
            {
                entryString = "";

                // Undefined stands for the mixed entry, which GetFittingStrategyValueRange appends
                // at the end of the range.
                if (type == FittingStrategyType.Undefined) //show mixed strategy
                {
                    // break ends the whole loop, not just this item, so no entry after Undefined
                    // is added either.
                    if(!showMixedStrategy) //do not show mixed strategy, e.g. individual fitting strategy 
                    {
                        break;
                    }
                    entryString = GuiStrings.GetString("FittingStrategyType.Mixed");
                }
                else
                {   //show none mixed strategy
                    entryString = GuiStrings.GetString(type);
                }

                newListEntry = new ListEntry(entryString, type);
                cb.Items.Add(newListEntry);
                
                // The entry equal to selection is selected as soon as it is added; with no match,
                // nothing is selected here.
                if (type == selection)
                {
                    cb.SelectedItem = newListEntry;
                }
            }
            cb.SetAutoDropDownWidth();
        }

        private ArrayList GetFittingStrategyValueRange(ProgramSelectorID selector)
        {
            // Copied into a new ArrayList so that appending the mixed entry does not change the
            // collection the program manager returned.
            ArrayList arrayList = new ArrayList(_programMgr.GetFittingStrategyValueRange(selector));
            
            if (selector == ProgramSelectorID.None)
            {
                // The mixed entry is offered only for the all-programs selector, when a manual or
                // FM program is selected and there is a real choice: a range [A, B] becomes [A, B,
                // Undefined], while [A] stays unchanged.
                if (_programMgr.HasManualProgramSelected || _programMgr.HasFMProgramSelected)
                {                    
                    if (arrayList.Count > 1)
                    {
                        arrayList.Add(FittingStrategyType.Undefined);
                    } 
                }
                
            }
            return arrayList;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cbx_FittingStrategyAll = new ZalleRo.AppPlatform.Gui.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_FittingStrategyAll)).BeginInit();
            this.SuspendLayout();
            // 
            // cbx_FittingStrategyAll
            // 
            this.cbx_FittingStrategyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_FittingStrategyAll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_FittingStrategyAll.ItemHeight = 13;
            this.cbx_FittingStrategyAll.Location = new System.Drawing.Point(0, 0);
            this.cbx_FittingStrategyAll.Name = "cbx_FittingStrategyAll";
            this.cbx_FittingStrategyAll.Size = new System.Drawing.Size(121, 21);
            this.cbx_FittingStrategyAll.TabIndex = 7;
            // 
            // AllFittingStrategyComboControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbx_FittingStrategyAll);
            this.Name = "AllFittingStrategyComboControl";
            this.Size = new System.Drawing.Size(124, 23);
            ((System.ComponentModel.ISupportInitialize)(this.cbx_FittingStrategyAll)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
