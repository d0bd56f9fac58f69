/*
 * Each time the control becomes visible, it rebuilds a display-only list from
 * AccessoriesHelper.HiColors, showing each value through its "Color." string-table text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.IpfgForms.Accessory
{
	/// <summary>
	/// The shell colours in which the custom (in-the-ear) instruments of the fitting are made.
	/// The list is filled when the control is shown.
	/// </summary>
	public class IteColorControl : UserControl
	{
		#region Controls

		private Label labelInfo;
		private ListBox listBoxColors;

		#endregion

		public IteColorControl()
		{
			InitializeComponent();
		}

		#region Overrides

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Refilling on each show picks up colours changed while the control was hidden; hiding
			// leaves the list as it is.
			if (Visible)
				UpdateColors();
		}

		#endregion

		#region Methods

		private void UpdateColors()
		{
			listBoxColors.BeginUpdate();
			listBoxColors.Items.Clear();
			IEnumValueRange colors = AccessoriesHelper.HiColors;
			// The list was cleared first, so a null range shows an empty list.
			if (colors != null)
			{
				foreach (string color in colors.Values)
					listBoxColors.Items.Add(GuiStrings.GetString("Color." + color));
			}
			listBoxColors.EndUpdate();
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelInfo = new Label();
			this.listBoxColors = new ListBox();
			this.SuspendLayout();
			//
			// labelInfo
			//
			this.labelInfo.Dock = DockStyle.Top;
			this.labelInfo.Height = 40;
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Text = GuiStrings.GetString("Accessories.IteColors.Text");
			//
			// listBoxColors
			//
			this.listBoxColors.Dock = DockStyle.Fill;
			this.listBoxColors.IntegralHeight = false;
			this.listBoxColors.Name = "listBoxColors";
			this.listBoxColors.SelectionMode = SelectionMode.None;
			//
			// IteColorControl
			//
			this.Controls.Add(this.listBoxColors);
			this.Controls.Add(this.labelInfo);
			this.Name = "IteColorControl";
			this.Size = new Size(672, 322);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
