/*
 * Provides a right-click menu of three debug commands: reset the fine-tuning of the selected
 * program, dump that program's display IO shape for each fitting side, and run automated tests for
 * a named form. The constructor builds the items and wires their click handlers. Initialize must
 * be called afterwards: it stores the form name and refresh callback, labels the reset item with
 * the selected program, and subscribes to FittingTools.SelectedProgramChanged so that label
 * follows later selections. Until then the reset item reads "Reset" and no callback runs.
 */
using System;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.BusinessTypes;

using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	public class DebugContextMenu : ContextMenu
	{
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.MenuItem menuItemReset;
		private System.Windows.Forms.MenuItem menuItemDump;
		private System.Windows.Forms.MenuItem menuItemTest;

		public delegate void UpdateDelegate();
		/// <summary>
		/// Called after a reset so the owner can refresh its display; it stays null until
		/// Initialize, which is why the click handler checks it.
		/// </summary>
		private UpdateDelegate _updateDelegate;

		/// <summary>
		/// Form name handed to RunAutomatedTests; null until Initialize stores it.
		/// </summary>
		private string _formName;

		public DebugContextMenu()
		{
			InitializeComponent();

			this.menuItemReset = new System.Windows.Forms.MenuItem();
			this.menuItemDump = new System.Windows.Forms.MenuItem();
			this.menuItemTest = new System.Windows.Forms.MenuItem();
			// The array order matches the Index values 0, 1 and 2 assigned below.
			this.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemReset,
				this.menuItemDump,
				this.menuItemTest});
			// 
			// menuItemReset
			// 
			this.menuItemReset.Index = 0;
			// Placeholder text that UpdateResetButtonText replaces once Initialize runs.
			this.menuItemReset.Text = "Reset";
			this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
			// 
			// menuItemDump
			// 
			this.menuItemDump.Index = 1;
			this.menuItemDump.Text = "Dump...";
			this.menuItemDump.Click += new System.EventHandler(this.menuItemDump_Click);
			// 
			// menuItemTest
			// 
			this.menuItemTest.Index = 2;
			this.menuItemTest.Text = "Tests...";
			this.menuItemTest.Click += new System.EventHandler(this.menuItemTest_Click);
		}

		public void Initialize(string formName, UpdateDelegate updateDelegate)
		{
			_updateDelegate = updateDelegate;
			_formName = formName;

			UpdateResetButtonText();

			// The label was set once above for the current program; this subscription keeps it in
			// step with later selections.
			FittingTools.SelectedProgramChanged += new EventHandler(FittingTools_SelectedProgramChanged);
		}

		private void UpdateResetButtonText()
		{
			// For example, SelectedProgramID 2 gives "Reset P2".
			menuItemReset.Text = "Reset P" + FittingTools.SelectedProgramID.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
		}
		#endregion

		private void menuItemReset_Click(object sender, System.EventArgs e)
		{
			// Reads the selected program at click time, which is the same program the label names
			// because the label is refreshed on every selection change.
			FittingTools.ResetFinetuning(FittingTools.SelectedProgramID);
			if (_updateDelegate != null)
				_updateDelegate();
		}

		private void menuItemDump_Click(object sender, System.EventArgs e)
		{
			foreach (Side side in FittingTools.FittingSides)
			{
				// For each fitting side, fetches the selected program's node, with the ID cast to
				// ushort, and dumps its display IO shape.
				FittingTools.GetCurrentFitting(side).GetProgramNode((ushort)FittingTools.SelectedProgramID).DumpDisplayIOShape();
			}
		}

		private void menuItemTest_Click(object sender, System.EventArgs e)
		{
			FittingTools.RunAutomatedTests(_formName, 1);
		}

		private void FittingTools_SelectedProgramChanged(object sender, EventArgs e)
		{
			UpdateResetButtonText();
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
		}
	}
}
