/*
 * Shows a heading label above a left and a right check box, and each box switches the Enabled flag
 * of one side of a binaural feature. Init looks up the feature provider for a program and a
 * feature type. If there is none, it hides the whole table. Otherwise it stores the program and
 * type, styles the heading, and loads each box from its side. A box change passes the side to
 * SetFeatureValue. That method looks up the provider again, writes the flag inside a command
 * caller, and then raises the after-change and fitting-changed notifications.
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
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	public class CheckBoxSides : ProgramOptionControl
	{
		private IContainer components;
		private ZalleRo.AppPlatform.Gui.Label label;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxR;
		private ZalleRo.AppPlatform.Gui.Label labelR;
		private ZalleRo.AppPlatform.Gui.Label labelL;
		private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxL;

		public CheckBoxSides()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Exposes the heading label so callers can set its text before Init appends any suffix.
		/// </summary>
		public System.Windows.Forms.Label Label
		{
			get
			{
				return label;
			}
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so this null check is what
			// keeps Dispose from touching a null container.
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
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.label = new ZalleRo.AppPlatform.Gui.Label();
			this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.checkBoxR = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.labelR = new ZalleRo.AppPlatform.Gui.Label();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.labelL = new ZalleRo.AppPlatform.Gui.Label();
			this.checkBoxL = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			this.tableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableControl1.Location = new System.Drawing.Point(0, 0);
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			this.tableControl1.Size = new System.Drawing.Size(312, 104);
			this.tableControl1.TabIndex = 15;
			// 
			// rowControl1
			// 
			this.rowControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.HeightPixel = 26;
			this.rowControl1.HeightTypeInt = 2;
			this.rowControl1.Location = new System.Drawing.Point(0, 0);
			this.rowControl1.Name = "rowControl1";
			this.rowControl1.Size = new System.Drawing.Size(312, 26);
			this.rowControl1.TabIndex = 0;
			// 
			// columnControl1
			// 
			this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.columnControl1.Controls.Add(this.label);
			this.columnControl1.Location = new System.Drawing.Point(0, 0);
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.Size = new System.Drawing.Size(312, 26);
			this.columnControl1.TabIndex = 0;
			// 
			// label
			// 
			this.label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label.Location = new System.Drawing.Point(8, 0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(301, 23);
			this.label.TabIndex = 6;
			this.label.Text = "label";
			// 
			// rowControl2
			// 
			this.rowControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rowControl2.Columns.Add(this.columnControl2);
			this.rowControl2.Columns.Add(this.columnControl3);
			this.rowControl2.Controls.Add(this.columnControl2);
			this.rowControl2.Controls.Add(this.columnControl3);
			this.rowControl2.Location = new System.Drawing.Point(0, 26);
			this.rowControl2.Name = "rowControl2";
			this.rowControl2.Size = new System.Drawing.Size(312, 78);
			this.rowControl2.TabIndex = 1;
			// 
			// columnControl2
			// 
			this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.columnControl2.Controls.Add(this.checkBoxR);
			this.columnControl2.Controls.Add(this.labelR);
			this.columnControl2.Location = new System.Drawing.Point(0, 0);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.Size = new System.Drawing.Size(156, 78);
			this.columnControl2.TabIndex = 0;
			// 
			// checkBoxR
			// 
			this.checkBoxR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxR.BoxSize = new System.Drawing.Size(16, 16);
			this.checkBoxR.Location = new System.Drawing.Point(86, 7);
			this.checkBoxR.Name = "checkBoxR";
			this.checkBoxR.Size = new System.Drawing.Size(19, 22);
			this.checkBoxR.TabIndex = 7;
			this.checkBoxR.UseVisualStyleBackColor = true;
			// 
			// labelR
			// 
			this.labelR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelR.FontSize = FontSize.Smaller;
			this.labelR.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelR.ForeColor = System.Drawing.Color.Red;
			this.labelR.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelR.Location = new System.Drawing.Point(60, 9);
			this.labelR.Name = "labelR";
			this.labelR.Size = new System.Drawing.Size(24, 18);
			this.labelR.TabIndex = 13;
			this.labelR.Text = "R:";
			this.labelR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// columnControl3
			// 
			this.columnControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.columnControl3.Controls.Add(this.labelL);
			this.columnControl3.Controls.Add(this.checkBoxL);
			this.columnControl3.Location = new System.Drawing.Point(156, 0);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.Size = new System.Drawing.Size(156, 78);
			this.columnControl3.TabIndex = 1;
			// 
			// labelL
			// 
			this.labelL.FontSize = FontSize.Smaller;
			this.labelL.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelL.ForeColor = System.Drawing.Color.Blue;
			this.labelL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelL.Location = new System.Drawing.Point(37, 9);
			this.labelL.Name = "labelL";
			this.labelL.Size = new System.Drawing.Size(24, 18);
			this.labelL.TabIndex = 14;
			this.labelL.Text = "L:";
			this.labelL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBoxL
			// 
			this.checkBoxL.BoxSize = new System.Drawing.Size(16, 16);
			this.checkBoxL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxL.Location = new System.Drawing.Point(63, 7);
			this.checkBoxL.Name = "checkBoxL";
			this.checkBoxL.Size = new System.Drawing.Size(20, 22);
			this.checkBoxL.TabIndex = 8;
			this.checkBoxL.UseVisualStyleBackColor = true;
			// 
			// CheckBoxSides
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tableControl1);
			this.Name = "CheckBoxSides";
			this.Size = new System.Drawing.Size(312, 104);
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void Init(IProgramNode program, Type featureType)
		{
			// Handlers are detached first so the Checked assignments in InitCheckBoxes do not
			// write back to the feature. Calling Init again also does not stack a second
			// subscription.
			checkBoxL.CheckedChanged -= new EventHandler(checkBox_CheckedChanged);
			checkBoxR.CheckedChanged -= new EventHandler(checkBox_CheckedChanged);
			FeatureProvider provider = FeatureTools.GetFeatureProvider(program, featureType);
			if (provider == null)
			{
				// Returning here leaves both handlers detached and _program unchanged, so the
				// hidden boxes cannot write anything.
				tableControl1.Visible = false;
				return;
			}

			_program = program;
			_featureProgramOption = featureType;
			if (AutoPilotProgramsCoupled)
			{
				// The suffix joins two localised strings, for example " (Same for all X)". Bold
				// marks the coupled case, and Regular resets it when Init runs again uncoupled.
				label.Text += string.Format(" ({0} {1})", GuiStrings.GetString("Text.SameForAll"), GuiOption.StringAutoPilotPrograms);
				label.FontStyle = FontStyle.Bold;
			}
			else
			{
				label.FontStyle = FontStyle.Regular;
			}

			InitSideLabels();
			InitCheckBoxes((provider.Feature as IHIFeatureBinaural));
			checkBoxL.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
			checkBoxR.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
		}

		/// <summary>
		/// A side with no feature part has its box disabled and unchecked. Otherwise the box
		/// mirrors that part's IEnable.Enabled.
		/// </summary>
		private void InitCheckBoxes(IHIFeatureBinaural feature)
		{
			if (feature[Side.Left] != null)
			{
				checkBoxL.Enabled = true;
				checkBoxL.Checked = (feature[Side.Left] as IEnable).Enabled;
			}
			else
			{
				checkBoxL.Enabled = false;
				checkBoxL.Checked = false;
			}
			if (feature[Side.Right] != null)
			{
				checkBoxR.Enabled = true;
				checkBoxR.Checked = (feature[Side.Right] as IEnable).Enabled;
			}
			else
			{
				checkBoxR.Enabled = false;
				checkBoxR.Checked = false;
			}
		}

		private void InitSideLabels()
		{
			labelL.Text = GuiStrings.GetString("SideLabel.L");
			labelL.ForeColor = SideColor.Get(Side.Left);
			labelR.Text = GuiStrings.GetString("SideLabel.R");
			labelR.ForeColor = SideColor.Get(Side.Right);
		}

		private void SetFeatureValue(bool value, Side side)
		{
			OnBeforeFeatureValueChanged();
			// The provider is fetched again from the stored program and type, so the write targets
			// the feature current at click time.
			FeatureProvider fp = FeatureTools.GetFeatureProvider(_program, _featureProgramOption);
			using (ICommandCaller caller = CommonData.FacadeRoot.Command(fp.ResKey, FittingTools.Fittings.Sides, true))
			{
				IHIFeatureBinaural feature = (fp.Feature as IHIFeatureBinaural);
				IEnable monoFeatureI = (feature[side] as IEnable);
				// If the side's part is not an IEnable, nothing is written, but both notifications
				// still fire.
				if (monoFeatureI != null)
				{
					monoFeatureI.Enabled = value;
				}
			}
			// bool.ToString gives "True" or "False" as the reported value.
			OnAfterFeatureValueChanged(value.ToString());
			FittingTools.NotifyFittingChanged(this);
		}

		#region private EventHandler

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			ZalleRo.AppPlatform.Gui.CheckBox senderCheckBox = sender as ZalleRo.AppPlatform.Gui.CheckBox;
			// Any sender that is not checkBoxL is treated as the right side.
			SetFeatureValue(senderCheckBox.Checked, (senderCheckBox == checkBoxL) ? Side.Left : Side.Right);
		}

		#endregion
	}
}
