/*
 * A toggle-style button that stays pressed once clicked, draws its checked state with the pressed
 * look and a white background, and paints data-point symbols for up to two graph lines. Setting
 * Checked, by code or by mouse-up, raises CheckChanged only on a real change, after recolouring
 * and invalidating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    public class AudiogramRadioButton : ZalleRo.AppPlatform.Gui.Button
    {
        public AudiogramRadioButton()
        {
            UpdateColors();
        }

        public event EventHandler CheckChanged;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                // This guard keeps repeated assignments of the same value from raising
                // CheckChanged.
                if ( _checked != value)
                {
                    _checked = value;
                    OnCheckedChanged( EventArgs.Empty );
                }
            }
        }

        [Browsable(false)]
        public GraphLine GraphLineLeft
        {
            get { return _graphLines[0]; }
            set { _graphLines[0] = value; }
        }

        [Browsable(false)]
        public GraphLine GraphLineRight
        {
            get { return _graphLines[1]; }
            set { _graphLines[1] = value; }
        }

        public AudiogramControl.GraphTypes GraphType
        {
            get { return _graphType; }
            set { _graphType = value; }
        }

        /// <summary>
        /// glines must hold at least two entries; only the first two are copied, into the left and
        /// right slots.
        /// </summary>
        public void Init(AudiogramControl.GraphTypes graphType, GraphLine[] glines )
        {
            _graphType = graphType;
            _graphLines[0] = glines[0];
            _graphLines[1] = glines[1];
        }

        protected virtual void OnCheckedChanged( EventArgs e )
        {
                UpdateColors();
			Invalidate();
            if ( CheckChanged != null )
            {
                CheckChanged(this, e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp (e);
            // A click can only set Checked, never clear it, so unchecking has to be done by code.
            if ( Enabled )
                Checked = true;
        }

		protected override void OnDrawNormalDefault( Graphics g, bool drawFocus )
		{
			if ( Checked )
				base.OnDrawPressed( g );
			else
				base.OnDrawNormal( g );
		}
		
		protected override void OnDrawNormal( Graphics g )
        {
            if ( Checked )
                base.OnDrawPressed( g );
            else
                base.OnDrawNormal( g );
        }

        protected override void OnDrawHover( Graphics g, bool drawHoverBorder )
        {
            if ( Checked )
                base.OnDrawPressed( g );
            else
                base.OnDrawHover( g, true );
        }

        private void DrawDataPointSymbol(Graphics g, int side)
        {
            GraphLine gl = _graphLines[side];
            if ( gl != null )
            {
                // Index 1 is drawn 20 pixels from the left edge and index 0 20 pixels from the
                // right; with Width 100, x is 20 and 80, both at mid-height.
                int x = (side == 1) ? 20 : Width - 20;

                GraphControl.DrawDataPointSymbols(g, gl,
                    new Point[] { new Point(x, Height / 2) });
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Symbols go on top of the base painting, and a null line is skipped.
            for (int i = 0; i <= 1; ++i)
            {
                DrawDataPointSymbol(e.Graphics, i);
            }
        }

        /// <summary>
        /// Also called from the constructor, so an unchecked button starts light grey.
        /// </summary>
        private void UpdateColors()
        {
            BackColor = ( Checked ) ? Color.FromArgb(255, 255, 255) : Color.FromArgb(236, 236, 236);
        }

        private bool _checked = false;

        private AudiogramControl.GraphTypes _graphType;
        private GraphLine[] _graphLines = new GraphLine[2];
    }
}
