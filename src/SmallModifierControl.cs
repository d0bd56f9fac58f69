/*
 * Provides a spin control of an up and a down ModifierButton that step a value by +Increment and
 * -Increment and pass each change on through ModifierChanged. While the pointer is over either
 * button, two floating labels appear on screen, the LabelTop text with a Hz suffix above the
 * control and the LabelBottom text below it; leaving the button closes them. Label texts are kept
 * in _labelText and applied whenever labels exist, so they may be set before or during a hover.
 * Entering and leaving the buttons also raises ModifierEnter and ModifierLeave.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Mod-Control mit Auf-Abpfeilbutton zur Modifikation eines
    /// Eingabeelementes.
    /// </summary>
    public class SmallModifierControl : TransparentUserControl, IModifierControl
    {
        System.ComponentModel.IContainer components;

        private ModifierButton buttonUp;
        private ModifierButton buttonDown;

        /// <summary>
        /// Raised with this control as sender; the button's event args are passed through
        /// unchanged.
        /// </summary>
        public event ModifierChangedEventHandler ModifierChanged;
        public event System.EventHandler ModifierEnter;
        public event System.EventHandler ModifierLeave;

        /// <summary>
        /// The up button gets +_increment and the down button -_increment.
        /// </summary>
        private int _increment = 1;

        FloatingLabel[] _label;
        /// <summary>
        /// Index 0 is the top label and 1 the bottom; texts persist while no labels exist and are
        /// shown on the next hover.
        /// </summary>
        string[] _labelText = new string[]{"", ""};

        public SmallModifierControl()
        {
            // Creates buttonUp and buttonDown, which InitButtons then uses, so the order matters.
            InitializeComponent();

            InitDimensions();
            InitButtons();
        }

        [System.ComponentModel.DefaultValue( 1 )]
        public int Increment
        {
            get { return this._increment; }
            set
            {
                // With value 5, up steps by +5 and down by -5.
                this._increment = value;
                this.buttonUp.Increment = this._increment;
                this.buttonDown.Increment = -this._increment;
            }
        }

        [System.ComponentModel.Browsable( false )]
        public new object Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }

        [System.ComponentModel.Browsable( false )]
        public string LabelTop
        {
            get { return this._labelText[0]; }
            set 
            { 
                if( this._labelText[0] != value )
                {
                    this._labelText[0] = value;
                    this.SetFloatingLabelText( 0 );
                }
            }
        }

        [System.ComponentModel.Browsable( false )]
        public string LabelBottom
        {
            get { return this._labelText[1]; }
            set 
            { 
                if( this._labelText[1] != value )
                {
                    this._labelText[1] = value;
                    this.SetFloatingLabelText( 1 );
                } 
            }
        }

        [System.ComponentModel.Browsable( false )]
        public bool TopEnabled
        {
            get { return this.buttonUp.Enabled; }
            set { this.buttonUp.Enabled = value; }
        }

        [System.ComponentModel.Browsable( false )]
        public bool BottomEnabled
        {
            get { return this.buttonDown.Enabled; }
            set { this.buttonDown.Enabled = value; }
        }

        private void InitDimensions()
        {
        }

        private void InitButtons()
        {
            ModifierButton[] buttons = {this.buttonUp, this.buttonDown};

            for( int i = 0; i <= 1; i++ )
            {
                ModifierButton b = buttons[i];

                // Replaces the designer's increment of 1 on both buttons so the down button counts
                // down.
                b.Increment = ( i == 0 ? 1 : -1 );
                b.ModifierChanged += 
                    new ModifierChangedEventHandler( button_ModifierChanged );
                // These run alongside the ModifierEnter and ModifierLeave handlers wired in
                // InitializeComponent.
                b.MouseEnter += new EventHandler( button_MouseEnter );
                b.MouseLeave += new EventHandler( button_MouseLeave );
            }
        }

        private void CreateLabels()
        {
            // Labels are built once per hover; a repeated MouseEnter while they exist does
            // nothing.
            if( this._label == null )
            {
                this._label = new FloatingLabel[2];

                for( int i = 0; i <= 1; i++ )
                {
                    // Each label is owned by this control's window; its text is applied before
                    // ShowFloating displays it.
                    FloatingLabel label = new FloatingLabel( (IWin32Window)this);
                    this._label[i] = label;
                    label.Font = this.Font;
                    label.BackColor = Color.WhiteSmoke;

                    this.SetFloatingLabelText( i );
                    label.ShowFloating();
                }
            }
        }

        private void SetFloatingLabelText( int index )
        {
            if( this._label != null )
            {
                FloatingLabel label = this._label[index];
                // The top label gets a Hz suffix, e.g. "250" becomes "250Hz"; the bottom text is
                // used as is.
                string text = this._labelText[index] + ( index == 0 ? "Hz" : "" );

                if( label.Text != text )
                {
                    label.Text = text;

                    SizeF sizeF;
                    using( Graphics g = this.CreateGraphics() )
                    {
                        sizeF = g.MeasureString( text, label.Font, 0, StringFormat.GenericDefault ); 
                    }
                    // Two pixels of padding are added to the measured size, rounded up.
                    int height = (int)Math.Ceiling( sizeF.Height ) + 2;
                    int width = (int)Math.Ceiling( sizeF.Width ) + 2;
                    // Bounds are in parent coordinates, so converting through Parent gives the
                    // control's screen rectangle; this needs a Parent.
                    Rectangle rect = 
                        this.Parent.RectangleToScreen( this.Bounds );
                    if( index == 0 )
                    {
                        // Centred on the control and 3 pixels above it; e.g. width 11 and label
                        // width 32 give a left offset of (11 - 32) / 2 = -10, as integer division
                        // truncates toward zero.
                        label.SetBounds(
                        rect.Left + ( this.Width - width ) / 2,
                        rect.Top - height - 3,
                        width,
                        height );
                    }
                    else
                    {
                        label.SetBounds(
                            rect.Left + ( this.Width - width ) / 2,
                            rect.Bottom + 3,
                            width,
                            height );
                    }

                    label.Refresh();
                }
            }
        }

        private void DisposeLabels()
        {
            if( this._label != null )
            {
                for( int i = 0; i <= 1; i++ )
                {
                    // Each label is hidden, closed and cleared, then the array is dropped so the
                    // next hover builds fresh labels.
                    this._label[i].Hide();
                    this._label[i].Close();
                    this._label[i] = null;
                }
                this._label = null;
            }
        }

        private void ModifierControl_Resize( object sender, EventArgs e )
        {
            this.InitDimensions();
        }

        private void button_ModifierChanged( object sender, ModifierChangedEventArgs e )
        {
            if( this.ModifierChanged != null )
            {
                this.ModifierChanged( this, e );
            }
        }

        private void button_MouseEnter( object sender, EventArgs e )
        {
            this.CreateLabels();
        }

        private void button_MouseLeave( object sender, EventArgs e )
        {
            this.DisposeLabels();
        }


        /// <summary>
        /// Entering or leaving either button raises ModifierEnter or ModifierLeave with this
        /// control as sender.
        /// </summary>
        private void buttonUp_MouseEnter( object sender, EventArgs e )
        {
            if( this.ModifierEnter != null )
            {
                this.ModifierEnter( this, EventArgs.Empty );
            }
        }

        private void buttonUp_MouseLeave( object sender, EventArgs e )
        {
            if( this.ModifierLeave != null )
            {
                this.ModifierLeave( this, EventArgs.Empty );
            }
        }

        private void buttonDown_MouseEnter( object sender, EventArgs e )
        {
            if( this.ModifierEnter != null )
            {
                this.ModifierEnter( this, EventArgs.Empty );
            }
        }

        private void buttonDown_MouseLeave( object sender, EventArgs e )
        {
            if( this.ModifierLeave != null )
            {
                this.ModifierLeave( this, EventArgs.Empty );
            }
        }

        #region Designer Member

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmallModifierControl));
            this.buttonDown = new ModifierButton();
            this.buttonUp = new ModifierButton();
            this.SuspendLayout();
            // 
            // buttonDown
            // 
            this.buttonDown.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonDown.DisabledImage")));
            this.buttonDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDown.HoverImage = ((System.Drawing.Image)(resources.GetObject("buttonDown.HoverImage")));
            this.buttonDown.Image = null;
            this.buttonDown.Increment = 1;
            this.buttonDown.Location = new System.Drawing.Point(0, 72);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDown.NormalImage")));
            this.buttonDown.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonDown.PressedImage")));
            this.buttonDown.Size = new System.Drawing.Size(11, 42);
            this.buttonDown.TabIndex = 5;
            this.buttonDown.MouseEnter += new System.EventHandler(this.buttonDown_MouseEnter);
            this.buttonDown.MouseLeave += new System.EventHandler(this.buttonDown_MouseLeave);
            // 
            // buttonUp
            // 
            this.buttonUp.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonUp.DisabledImage")));
            this.buttonUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonUp.HoverImage = ((System.Drawing.Image)(resources.GetObject("buttonUp.HoverImage")));
            this.buttonUp.Image = null;
            this.buttonUp.Increment = 1;
            this.buttonUp.Location = new System.Drawing.Point(0, 0);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonUp.NormalImage")));
            this.buttonUp.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonUp.PressedImage")));
            this.buttonUp.Size = new System.Drawing.Size(11, 42);
            this.buttonUp.TabIndex = 4;
            this.buttonUp.MouseEnter += new System.EventHandler(this.buttonUp_MouseEnter);
            this.buttonUp.MouseLeave += new System.EventHandler(this.buttonUp_MouseLeave);
            // 
            // SmallModifierControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Name = "SmallModifierControl";
            this.Size = new System.Drawing.Size(11, 114);
            this.Resize += new System.EventHandler(this.ModifierControl_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

    }

    class FloatingLabel : AppPlatform.Gui.FloatControl
    {
        public FloatingLabel( IWin32Window win ) : base(win){}

        /// <summary>
        /// Closing a label disposes it.
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }
    }
}
