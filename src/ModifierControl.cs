/*
 * A composite control with an up button, a down button and two labels. Both buttons feed one
 * handler, which re-raises ModifierChanged with this control as sender. Pointer entry and exit on
 * either button are re-raised as ModifierEnter and ModifierLeave. The Increment property keeps the
 * two buttons stepping in opposite directions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ZalleRo.AppPlatform.Gui;
using Label = ZalleRo.AppPlatform.Gui.Label;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Control that displays two buttons and a label in between with which user can change
	/// the value of one or more modifiers.
	/// </summary>
	public class ModifierControl : TransparentUserControl, IModifierControl
	{
		protected Label labelTop;
		protected Label labelBottom;
		protected ModifierButton buttonUp;
		protected ModifierButton buttonDown;

		private System.ComponentModel.Container components = null;

		public ModifierControl()
		{
			InitializeComponent();

			buttonUp.Increment = 1;
			buttonUp.ModifierChanged += new ModifierChangedEventHandler( button_ModifierChanged );

			buttonDown.Increment = -1;
			buttonDown.ModifierChanged += new ModifierChangedEventHandler( button_ModifierChanged );
		}

		#region Event Handling

		public event ModifierChangedEventHandler ModifierChanged;
		public event EventHandler ModifierEnter;
		public event EventHandler ModifierLeave;

		#endregion

		#region Properties

		/// <summary>
		/// Starts at 1, which matches the DefaultValue attribute and the constructor's +1/-1 pair.
		/// </summary>
		private int _increment = 1;

		[DefaultValue(1)]
		public int Increment
		{
			get { return _increment; }
			// Setting 3 gives buttonUp +3 and buttonDown -3. Setting a negative value such as -2
			// gives buttonUp +2 and buttonDown -2, which swaps the directions.
			set
			{
				_increment = value;
				buttonUp.Increment = _increment;
				buttonDown.Increment = -_increment;
			}
		}

		/// <summary>
		/// Hidden from the designer's property grid, as are the other properties below.
		/// </summary>
		[Browsable(false)]
		public object Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		[Browsable(false)]
		public string LabelTop
		{
			get { return labelTop.Text; }
			set { labelTop.Text = value; }
		}

		[Browsable(false)]
		public string LabelBottom
		{
			get { return labelBottom.Text; }
			set { labelBottom.Text = value; }
		}

		[Browsable(false)]
		public bool TopEnabled
		{
			get { return buttonUp.Enabled; }
			set { buttonUp.Enabled = value; }
		}

		[Browsable(false)]
		public bool BottomEnabled
		{
			get { return buttonDown.Enabled; }
			set { buttonDown.Enabled = value; }
		}

		#endregion

		#region Implementation

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void button_ModifierChanged( object sender, ModifierChangedEventArgs e )
		{
			// The event args pass through unchanged, so subscribers see the pressed button's
			// increment, but the sender is this control rather than the button.
			if( ModifierChanged != null )
				ModifierChanged( this, e );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ModifierControl ) );
			this.labelTop = new Label();
			this.labelBottom = new Label();
			this.buttonUp = new ModifierButton();
			this.buttonDown = new ModifierButton();
			this.SuspendLayout();
			// 
			// labelTop
			// 
			this.labelTop.FontSize = ( (ZalleRo.AppPlatform.Gui.FontSize)( ( -1 ) ) );
			this.labelTop.Location = new System.Drawing.Point( -1, 0 );
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size( 41, 19 );
			this.labelTop.TabIndex = 2;
			this.labelTop.Text = "Label";
			this.labelTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelBottom
			// 
			this.labelBottom.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.labelBottom.FontSize = ( (ZalleRo.AppPlatform.Gui.FontSize)( ( -1 ) ) );
			this.labelBottom.Location = new System.Drawing.Point( -1, 125 );
			this.labelBottom.Name = "labelBottom";
			this.labelBottom.Size = new System.Drawing.Size( 41, 19 );
			this.labelBottom.TabIndex = 3;
			this.labelBottom.Text = "Value";
			this.labelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonUp
			// 
			this.buttonUp.DisabledImage = ( (System.Drawing.Image)( resources.GetObject( "buttonUp.DisabledImage" ) ) );
			this.buttonUp.HoverImage = ( (System.Drawing.Image)( resources.GetObject( "buttonUp.HoverImage" ) ) );
			this.buttonUp.Image = null;
			this.buttonUp.Increment = 1;
			this.buttonUp.Location = new System.Drawing.Point( 1, 19 );
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.NormalImage = ( (System.Drawing.Image)( resources.GetObject( "buttonUp.NormalImage" ) ) );
			this.buttonUp.PressedImage = ( (System.Drawing.Image)( resources.GetObject( "buttonUp.PressedImage" ) ) );
			this.buttonUp.Size = new System.Drawing.Size( 37, 38 );
			this.buttonUp.TabIndex = 4;
			this.buttonUp.MouseEnter += new EventHandler(buttonUp_MouseEnter);
			this.buttonUp.MouseLeave += new EventHandler(buttonUp_MouseLeave);
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.buttonDown.DisabledImage = ( (System.Drawing.Image)( resources.GetObject( "buttonDown.DisabledImage" ) ) );
			this.buttonDown.HoverImage = ( (System.Drawing.Image)( resources.GetObject( "buttonDown.HoverImage" ) ) );
			this.buttonDown.Image = null;
			this.buttonDown.Increment = 1;
			this.buttonDown.Location = new System.Drawing.Point( 1, 87 );
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.NormalImage = ( (System.Drawing.Image)( resources.GetObject( "buttonDown.NormalImage" ) ) );
			this.buttonDown.PressedImage = ( (System.Drawing.Image)( resources.GetObject( "buttonDown.PressedImage" ) ) );
			this.buttonDown.Size = new System.Drawing.Size( 37, 38 );
			this.buttonDown.TabIndex = 5;
			this.buttonDown.MouseEnter += new EventHandler(buttonDown_MouseEnter);
			this.buttonDown.MouseLeave += new EventHandler(buttonDown_MouseLeave);
			// 
			// ModifierControl
			// 
			this.Controls.Add( this.buttonDown );
			this.Controls.Add( this.buttonUp );
			this.Controls.Add( this.labelBottom );
			this.Controls.Add( this.labelTop );
			this.Name = "ModifierControl";
			this.Size = new System.Drawing.Size( 39, 144 );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		/// <summary>
		/// Both buttons raise the same ModifierEnter and ModifierLeave events, so subscribers
		/// cannot tell which button the pointer is over.
		/// </summary>
		private void buttonUp_MouseEnter(object sender, EventArgs e)
		{
			if (ModifierEnter != null)
			{
				ModifierEnter(this, EventArgs.Empty);
			}
		}

		private void buttonUp_MouseLeave(object sender, EventArgs e)
		{
			if (ModifierLeave != null)
			{
				ModifierLeave(this, EventArgs.Empty);
			}
		}

		private void buttonDown_MouseEnter(object sender, EventArgs e)
		{
			if (ModifierEnter != null)
			{
				ModifierEnter(this, EventArgs.Empty);
			}
		}

		private void buttonDown_MouseLeave(object sender, EventArgs e)
		{
			if (ModifierLeave != null)
			{
				ModifierLeave(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
