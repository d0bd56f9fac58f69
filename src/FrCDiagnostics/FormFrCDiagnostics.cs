/*
 * Lists, per side, the frequency compression of the selected program. The values shown are the
 * current settings read from the program's feature, the program's target settings, and the
 * strength that FrCStrengthMapper gives for each. The list is rebuilt from scratch when the form
 * opens and again on every reload, so it always shows the fitting as it is at that moment.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.FrCDiagnostics
{
	/// <summary>
	/// Frequency compression of the selected program, per side: compression ratio and cut-off
	/// frequency as set and as prescribed, and the strength they give.
	/// </summary>
	public class FormFrCDiagnostics : FormBase
	{
		#region Controls

		private ListView listViewFrC;
		private ColumnHeader columnSide;
		private ColumnHeader columnCurrent;
		private ColumnHeader columnTarget;
		private ColumnHeader columnStrength;
		private ColumnHeader columnTargetStrength;

		#endregion

		public FormFrCDiagnostics()
		{
			InitializeComponent();
		}

		#region Overrides

		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening(e);
			UpdateList();
		}

		protected override void OnReloading(EventArgs e)
		{
			base.OnReloading(e);
			UpdateList();
		}

		#endregion

		#region Methods

		private void UpdateList()
		{
			// BeginUpdate and EndUpdate keep the list from repainting for every row added.
			listViewFrC.BeginUpdate();
			listViewFrC.Items.Clear();
			foreach (ESide eSide in Side.Sides)
			{
				Side side = (Side)eSide;
				ListViewItem item = new ListViewItem(GuiStrings.GetString("Side." + side));
				IFittingNode fitting = FittingTools.GetCurrentFitting(side);
				// Any link may be missing: no current fitting, no program with the selected ID, or
				// no frequency compression feature. Each of these gaps ends in the single "not
				// available" cell below.
				IProgramNode program = fitting == null ? null : fitting.GetProgramNode((ushort)FittingTools.SelectedProgramID);
				IFrequencyCompressionA frc = program == null ? null : program.GetFeature<IFrequencyCompressionA>();
				if (frc == null)
				{
					// Only one cell follows the side here, so the remaining columns stay blank.
					item.SubItems.Add(GuiStrings.GetString("FrCDiagnostics.NotAvailable"));
				}
				else
				{
					FrCParameter current = new FrCParameter(frc);
					// This may be null; the target cells then stay empty while the current ones
					// still show values.
					FrCParameter target = program.TargetFrequencyCompression;
					item.SubItems.Add(Format(current));
					item.SubItems.Add(Format(target));
					// Strength is shown with one decimal in the current culture.
					item.SubItems.Add(FrCStrengthMapper.GetStrength(current).ToString("F1"));
					item.SubItems.Add(target == null ? String.Empty : FrCStrengthMapper.GetStrength(target).ToString("F1"));
				}
				listViewFrC.Items.Add(item);
			}
			listViewFrC.EndUpdate();
		}

		/// <summary>"2.5:1 / 3.2 kHz" for compression 2.5 and cut-off 3200 Hz.</summary>
		private static string Format(FrCParameter parameter)
		{
			if (parameter == null)
				return String.Empty;
			// Both numbers are formatted with one decimal in the current culture, so the decimal
			// separator may be a comma.
			return String.Format("{0}:1 / {1} kHz", parameter.Compression.ToString("F1"), (parameter.CutOffFrequency / 1000.0d).ToString("F1"));
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.listViewFrC = new ListView();
			this.columnSide = new ColumnHeader();
			this.columnCurrent = new ColumnHeader();
			this.columnTarget = new ColumnHeader();
			this.columnStrength = new ColumnHeader();
			this.columnTargetStrength = new ColumnHeader();
			this.SuspendLayout();
			//
			// listViewFrC
			//
			this.listViewFrC.Columns.AddRange(new ColumnHeader[] { this.columnSide, this.columnCurrent, this.columnTarget, this.columnStrength, this.columnTargetStrength });
			this.listViewFrC.Dock = DockStyle.Fill;
			this.listViewFrC.FullRowSelect = true;
			this.listViewFrC.Name = "listViewFrC";
			this.listViewFrC.View = View.Details;
			this.columnSide.Text = GuiStrings.GetString("FrCDiagnostics.Side");
			this.columnSide.Width = 80;
			this.columnCurrent.Text = GuiStrings.GetString("FrCDiagnostics.Current");
			this.columnCurrent.Width = 160;
			this.columnTarget.Text = GuiStrings.GetString("FrCDiagnostics.Target");
			this.columnTarget.Width = 160;
			this.columnStrength.Text = GuiStrings.GetString("FrCDiagnostics.Strength");
			this.columnStrength.Width = 100;
			this.columnTargetStrength.Text = GuiStrings.GetString("FrCDiagnostics.TargetStrength");
			this.columnTargetStrength.Width = 100;
			//
			// FormFrCDiagnostics
			//
			this.Controls.Add(this.listViewFrC);
			this.Name = "FormFrCDiagnostics";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
