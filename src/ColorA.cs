using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// A colour with its own opacity, as a CustomToolTipPanel paints its background; a change
	/// repaints the panel it belongs to.
	/// </summary>
	public class ColorA
	{
		#region Fields

		private Color _color = Color.White;
		private int _alpha = 255;
		private Control _parent;

		#endregion

		#region Properties

		public Color Color
		{
			get { return _color; }
			set
			{
				_color = value;
				InvalidateParent();
			}
		}

		/// <summary>Opacity, 0 (transparent) to 255 (opaque).</summary>
		public int Alpha
		{
			get { return _alpha; }
			set
			{
				_alpha = Math.Max(0, Math.Min(255, value));
				InvalidateParent();
			}
		}

		public Control Parent
		{
			get { return _parent; }
			set
			{
				_parent = value;
				InvalidateParent();
			}
		}

		/// <summary>The colour with the alpha applied.</summary>
		public Color Value
		{
			get { return Color.FromArgb(_alpha, _color); }
		}

		#endregion

		private void InvalidateParent()
		{
			if (_parent != null)
				_parent.Invalidate();
		}
	}
}
