/*
 * Shows a name label followed by a row of value labels with rounded outer corners. Assigning
 * Values rebuilds the value labels only when their count changes, and otherwise just rewrites
 * their texts. RecalcLayout must be called to position them. The name then takes half the width,
 * and the values share the rest with fixed gaps.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using System.Drawing;
using Label = ZalleRo.AppPlatform.Gui.Label;

namespace ZalleRo.FittingApp.Fentanix
{
	public partial class ModificationInfo : UserControl
	{
		/// <summary>
		/// Pixel gap after the name label and after each value label.
		/// </summary>
		private const int _gap = 2; 
		Label[] _labelValues;
		bool _boldFont = false;
		bool _smallFont = false;

		/// <summary>
		/// Starts true so the first Values assignment builds the labels.
		/// </summary>
		bool _layoutDirty = true;
		string[] _values;

		RoundEdgeStyles _roundEdgesLeft = RoundEdgeStyles.TopLeft | RoundEdgeStyles.BottomLeft;
		RoundEdgeStyles _roundEdgesMiddle = RoundEdgeStyles.None;
		RoundEdgeStyles _roundEdgesRight = RoundEdgeStyles.TopRight | RoundEdgeStyles.BottomRight;

		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		public bool BoldFont
		{
			get
			{
				return _boldFont;
			}
			set
			{
				if (value != _boldFont)
				{
					_boldFont = value;
				}
			}
		}

		public bool SmallFont
		{
			get
			{
				return _smallFont;
			}
			set
			{
				if (value != _smallFont)
				{
					_smallFont = value;
				}
			}
		}

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// Propagates the colour to every child label.
				UpdateBackColor();
			}
		}

		[Browsable(true)]
		public string ParamName
		{
			get
			{
				return labelName.Text;
			}
			set
			{
				labelName.Text = value;
			}
		}

		[Browsable(true)]
		public string[] Values
		{
			get
			{
				return _values;
			}
			set
			{
				// Rebuild when the count changes or when a non-empty array becomes null; 3 values
				// to 3 only retexts, 3 to 4 rebuilds, null to an empty array rebuilds.
				if (((value != null) && ((_values == null) || (value.Length != _values.Length)))
					|| ((value == null) && (_values != null) && (_values.Length > 0)))
				{
					_layoutDirty = true;
				}
				_values = value;
				UpdateControls();
				Invalidate();
			}
		}

		public ModificationInfo()
		{
			InitializeComponent();
			labelName.RoundEdges = _roundEdgesLeft;

			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();
		}

		#region methods

		#region UI layout

		void UpdateControls()
		{
			if (_layoutDirty)
			{
				ClearControls();
				AddControls();
				_layoutDirty = false;
			}
			UpdateValues();
		}

		void ClearControls()
		{
			if (_labelValues != null)
			{
				// Also removes the name label; AddControls re-adds it because Controls is then
				// empty.
				Controls.Clear();
				foreach (var lv in _labelValues)
				{
					lv.Dispose();
				}
				_labelValues = null;
			}
		}

		void AddControls()
		{
			if (Controls.Count == 0)
			{
				labelName.RoundEdges = _roundEdgesLeft;
				Controls.Add(labelName);
			}

			int valueCount = _values != null ? _values.Length : 0;
			if (valueCount > 0)
			{
				_labelValues = new Label[valueCount];

				for (int i = 0; i < valueCount; i++)
				{
					_labelValues[i] = new Label();
					_labelValues[i].Name = string.Format("Value{0}", i.ToString());
					// Only the last value label gets right-hand rounding; the others stay square.
					_labelValues[i].RoundEdges = (i == valueCount - 1) ? _roundEdgesRight : _roundEdgesMiddle;
					_labelValues[i].TabIndex = i + 1;
					_labelValues[i].TextAlign = ContentAlignment.TopCenter;
					_labelValues[i].BackColor = labelName.BackColor;
					this.Controls.Add(_labelValues[i]);
				}
			}
		}

		void UpdateValues()
		{
			for (int i = 0, iEnd = _labelValues != null ? _labelValues.Length : 0; i < iEnd; ++i)
			{
				// Safe indexing relies on the rebuild keeping label count equal to _values length.
				_labelValues[i].Text = _values[i];
			}
		}

		public void EmptyValues()
		{
			for (int i = 0, iEnd = _labelValues != null ? _labelValues.Length : 0; i < iEnd; ++i)
			{
				_labelValues[i].Text = " ";
			}
		}

		public void EmptyName()
		{
			labelName.Text = " ";
		}

		public void RecalcLayout()
		{
			labelName.Left = 0;
			labelName.Top = 0;
			// Name label takes half the width.
			labelName.Width = 50 * this.Width / 100;
			labelName.Height = this.Height;
			// Value width is calculated by this way; the sum of value,just the gap force all values in one column. 
			int l = labelName.Width + _gap;
			int t = 0;
			int h = this.Height;
			int numV = _labelValues != null ? _labelValues.Length : 0;
			// Width 200 gives name 100, l = 102, and with 3 values w = (200 - 102 - 6) / 3 = 30,
			// placing labels at 102, 134 and 166.
			int w = numV > 0 ? (Width - l - numV * _gap) / numV : 0;
			for (int i = 0; i < numV; ++i)
			{
				_labelValues[i].Location = new Point(l, t);
				_labelValues[i].Size = new Size(w, h);
				l += w + _gap;
			}
			Invalidate();
		}

		private void UpdateBackColor()
		{
			// Every child is cast to Label; only the name and value labels are ever added.
			foreach (Label ctrl in Controls)
			{
				ctrl.BackColor = BackColor;
			}
		}
		#endregion




		#endregion
	}
}
