// Stand-in for DevExpress.XtraEditors.LabelControl: a label whose appearance sets its font and colours, on a WinForms Label.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public class LabelControl : Label
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();

		public LabelControl()
		{
			AutoSize = true;
			BackColor = Color.Transparent;
		}

		public AppearanceObject Appearance
		{
			get { return _appearance; }
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ApplyAppearance();
		}

		/// <summary>Takes the font, colours and alignment of the appearance.</summary>
		public void ApplyAppearance()
		{
			Font = _appearance.GetFont(Font);
			ForeColor = _appearance.GetForeColor(ForeColor);
			BackColor = _appearance.GetBackColor(BackColor);
			if (_appearance.Options.UseTextOptions)
			{
				ContentAlignment[] near = { ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight };
				TextAlign = _appearance.TextOptions.HAlignment == HorzAlignment.Center ? near[1]
					: _appearance.TextOptions.HAlignment == HorzAlignment.Far ? near[2] : near[0];
			}
		}
	}
}
