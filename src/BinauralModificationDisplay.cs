/*
 * Shows the fitting modifications for both ears side by side: the right-ear panel sits in the
 * first column, the left-ear panel in the last, and a narrow middle column carries the R and L
 * headers. The constructor tints each panel from its side color and pairs each side's table with
 * its info label in two arrays. The public methods and the resize handler use a Side to pick the
 * table and label, then forward the call to that table.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	public class BinauralModificationDisplay : UserControl
	{
		private ZalleRo.AppPlatform.Gui.TableControl tableControl;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;
		private ModificationInfoTable[] _modifications;
		private ZalleRo.AppPlatform.Gui.Panel panelRight;
		private ZalleRo.AppPlatform.Gui.Panel panelLeft;
		private ModificationInfoTable modificationInfoTableRight;
		private ModificationInfoTable modificationInfoTableLeft;
		private System.Windows.Forms.Label modificationInfoLabelRight;
		private System.Windows.Forms.Label modificationInfoLabelLeft;
		private System.Windows.Forms.Label[] _modificationsLabel;



		public BinauralModificationDisplay()
		{
			InitializeComponent();

			// The designer colors are placeholders; at run time each panel takes a lightened
			// version of the platform's color for its side.
			panelLeft.BackColor = ColorCalculator.AdjustLuminance(SideColor.GetLeft(), 800, ColorCalculator.Mode.Saturate);
			panelRight.BackColor = ColorCalculator.AdjustLuminance(SideColor.GetRight(), 800, ColorCalculator.Mode.Saturate);

			// Both arrays list left first and right second, and every method indexes them with a
			// Side, so this order must match the index a Side yields.
			_modifications = new ModificationInfoTable[] {modificationInfoTableLeft, modificationInfoTableRight};
			_modificationsLabel = new System.Windows.Forms.Label[] {modificationInfoLabelLeft, modificationInfoLabelRight};
		}



		public void SetModifications(Side side, Hashtable modifications, int[][] freqencyRange)
		{
			// The table receives the side's label as well, so it can fill that label itself; the
			// label then turns white to mark that data is shown.
			_modifications[side].SetModifications(modifications, freqencyRange, _modificationsLabel[side]);
			_modificationsLabel[side].BackColor = System.Drawing.Color.White;
		}



		public void ClearModifications(Side side)
		{
			_modifications[side].ClearModifications();
			// Color.Empty makes the label inherit the panel's tint again, whereas
			// EmptyModifications leaves the label's color unchanged.
			_modificationsLabel[side].BackColor = System.Drawing.Color.Empty;
		}



		public void EmptyModifications(Side side)
		{
			_modifications[side].EmptyModifications();
		}



		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}




		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tableControl = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelRight = new ZalleRo.AppPlatform.Gui.Panel();
			this.modificationInfoLabelRight = new System.Windows.Forms.Label();
			this.modificationInfoTableRight = new ModificationInfoTable();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelLeft = new ZalleRo.AppPlatform.Gui.Panel();
			this.modificationInfoLabelLeft = new System.Windows.Forms.Label();
			this.modificationInfoTableLeft = new ModificationInfoTable();
			this.tableControl.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableControl
			// 
			this.tableControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.tableControl.Controls.Add(this.rowControl1);
			this.tableControl.Location = new System.Drawing.Point(0, 0);
			this.tableControl.Name = "tableControl";
			this.tableControl.Rows.Add(this.rowControl1);
			this.tableControl.Size = new System.Drawing.Size(800, 408);
			this.tableControl.Space = 0;
			this.tableControl.TabIndex = 0;
			// 
			// rowControl1
			// 
			this.rowControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.HeightPercent = 0;
			this.rowControl1.HeightPixel = 0;
			this.rowControl1.HeightTypeInt = 0;
			this.rowControl1.Location = new System.Drawing.Point(0, 0);
			this.rowControl1.Name = "rowControl1";
			this.rowControl1.Size = new System.Drawing.Size(800, 408);
			this.rowControl1.Space = 0;
			this.rowControl1.TabIndex = 0;
			// 
			// columnControl1
			// 
			this.columnControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.columnControl1.Controls.Add(this.panelRight);
			this.columnControl1.Location = new System.Drawing.Point(0, 0);
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.Size = new System.Drawing.Size(345, 408);
			this.columnControl1.Space = 0;
			this.columnControl1.TabIndex = 0;
			this.columnControl1.WidthPercent = 0;
			this.columnControl1.WidthPixel = 0;
			this.columnControl1.WidthTypInt = 0;
			// 
			// panelRight
			// 
			this.panelRight.BackColor = System.Drawing.Color.RosyBrown;
			this.panelRight.Controls.Add(this.modificationInfoLabelRight);
			this.panelRight.Controls.Add(this.modificationInfoTableRight);
			this.panelRight.Dock = DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(0, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.RoundEdges = RoundEdgeStyles.Left;
			this.panelRight.Size = new System.Drawing.Size(345, 408);
			this.panelRight.TabIndex = 0;
			// 
			// modificationInfoLabelRight
			// 
			this.modificationInfoLabelRight.BackColor = System.Drawing.Color.LightCoral;
			this.modificationInfoLabelRight.Location = new System.Drawing.Point(24, 224);
			this.modificationInfoLabelRight.Name = "modificationInfoLabelRight";
			this.modificationInfoLabelRight.Size = new System.Drawing.Size(304, 72);
			this.modificationInfoLabelRight.TabIndex = 1;
			// 
			// modificationInfoTableRight
			// 
			this.modificationInfoTableRight.BackColor = System.Drawing.Color.LightCoral;
			this.modificationInfoTableRight.Location = new System.Drawing.Point(24, 40);
			this.modificationInfoTableRight.Name = "modificationInfoTableRight";
			this.modificationInfoTableRight.Size = new System.Drawing.Size(304, 176);
			this.modificationInfoTableRight.TabIndex = 0;
			// 
			// columnControl2
			// 
			this.columnControl2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.columnControl2.Controls.Add(this.label2);
			this.columnControl2.Controls.Add(this.label1);
			this.columnControl2.Location = new System.Drawing.Point(345, 0);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.Size = new System.Drawing.Size(110, 408);
			this.columnControl2.Space = 0;
			this.columnControl2.TabIndex = 1;
			this.columnControl2.WidthPercent = 0;
			this.columnControl2.WidthPixel = 110;
			this.columnControl2.WidthTypInt = 2;
			// 
			// label2
			// 
			this.label2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.label2.ForeColor = System.Drawing.Color.Blue;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(88, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "L";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "R";
			// 
			// columnControl3
			// 
			this.columnControl3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.columnControl3.Controls.Add(this.panelLeft);
			this.columnControl3.Location = new System.Drawing.Point(455, 0);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.Size = new System.Drawing.Size(345, 408);
			this.columnControl3.Space = 0;
			this.columnControl3.TabIndex = 2;
			this.columnControl3.WidthPercent = 0;
			this.columnControl3.WidthPixel = 0;
			this.columnControl3.WidthTypInt = 0;
			// 
			// panelLeft
			// 
			this.panelLeft.BackColor = System.Drawing.Color.PowderBlue;
			this.panelLeft.Controls.Add(this.modificationInfoLabelLeft);
			this.panelLeft.Controls.Add(this.modificationInfoTableLeft);
			this.panelLeft.Dock = DockStyle.Fill;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.RoundEdges = RoundEdgeStyles.Right;
			this.panelLeft.Size = new System.Drawing.Size(345, 408);
			this.panelLeft.TabIndex = 0;
			// 
			// modificationInfoLabelLeft
			// 
			this.modificationInfoLabelLeft.BackColor = System.Drawing.Color.SkyBlue;
			this.modificationInfoLabelLeft.Location = new System.Drawing.Point(24, 224);
			this.modificationInfoLabelLeft.Name = "modificationInfoLabelLeft";
			this.modificationInfoLabelLeft.Size = new System.Drawing.Size(304, 72);
			this.modificationInfoLabelLeft.TabIndex = 1;
			// 
			// modificationInfoTableLeft
			// 
			this.modificationInfoTableLeft.BackColor = System.Drawing.Color.SkyBlue;
			this.modificationInfoTableLeft.Location = new System.Drawing.Point(24, 40);
			this.modificationInfoTableLeft.Name = "modificationInfoTableLeft";
			this.modificationInfoTableLeft.Size = new System.Drawing.Size(304, 176);
			this.modificationInfoTableLeft.TabIndex = 0;
			// 
			// BinauralModificationDisplay
			// 
			this.Controls.Add(this.tableControl);
			this.Name = "BinauralModificationDisplay";
			this.Size = new System.Drawing.Size(800, 408);
			this.Resize += new System.EventHandler(this.BinauralModificationDisplay_Resize);
			this.tableControl.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion



		/// <summary>
		/// Walks every entry in Side.Sides and casts each ESide to a Side so it can index the table
		/// array, passing the resize event on to both tables.
		/// </summary>
		private void BinauralModificationDisplay_Resize(object sender, System.EventArgs e)
		{
			foreach (AppFramework.ESide i in AppFramework.Side.Sides)
			{
				AppFramework.Side side = (AppFramework.Side)i;
				_modifications[side].OnResize(sender, e);
			}
		}
	}
}
