namespace ZalleRo.FittingApp.Fentanix
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using AppPlatform = ZalleRo.AppPlatform; 

	/// <summary>
	/// assembles the modifier button control components for hearing aid streamer: a label, 
	/// incremental and decremental buttons with respective hilite functionality
	/// </summary>
	public class STTModifierControl : System.Windows.Forms.UserControl
	{
		private AppPlatform.Gui.Label labelLeft;
		private AppPlatform.Gui.Label labelRight;
		private ModifierButton       buttonLeft;
		private ModifierButton       buttonRight;
		private ToolTip modifierToolTip;
		private System.ComponentModel.IContainer components;
		private string toolTipLeft;
		private string toolTipRight;

		/// <summary>
		/// Private backing events let the public events re-raise with this control as sender
		/// instead of the inner button.
		/// </summary>
		private event ModifierChangedEventHandler ModifierChangedHndlr;
		private event ModifierChangedEventHandler ModifierEnterHndlr;
		private event System.EventHandler ModifierLeaveHndlr;

		/// <summary>
		/// handles the message when single button value is changed
		/// </summary>
		public event ModifierChangedEventHandler ModifierChanged
		{
			add	{ ModifierChangedHndlr += value; }	
			remove { ModifierChangedHndlr -= value; }
		}
		/// <summary>
		/// handles the message when cursor moves over single button
		/// </summary>
		public event ModifierChangedEventHandler ModifierEnter
		{
			add	{ ModifierEnterHndlr += value; }	
			remove { ModifierEnterHndlr -= value; }
		}
		/// <summary>
		/// handles the message when cursor moves away from single button
		/// </summary>
		public event EventHandler ModifierLeave
		{
			add	{ ModifierLeaveHndlr += value; }	
			remove { ModifierLeaveHndlr -= value; }
		}

		private Size edgeSize = new Size( 8, 8 );

		/// <summary>
		/// Constructor
		/// </summary>
		public STTModifierControl()
		{
			InitializeComponent();
			// Both buttons report changes through one handler; the event args coming from each
			// button are passed on unchanged.
			buttonLeft.ModifierChanged += new ModifierChangedEventHandler(button_ModifierChanged);
			buttonLeft.ModifierEnter += new EventHandler(button_ModifierEnterLeft);
			buttonLeft.ModifierLeave += new EventHandler(button_ModifierLeave);
			// Set after InitializeComponent so it overrides the designer value of 1; the left
			// button steps down by one and the right button steps up by one.
			buttonLeft.Increment = -1;
			buttonRight.ModifierChanged += new ModifierChangedEventHandler(button_ModifierChanged);
			buttonRight.ModifierEnter += new EventHandler(button_ModifierEnterRight);
			buttonRight.ModifierLeave += new EventHandler(button_ModifierLeave);
			buttonRight.Increment = 1;
		}

		/// <summary>
		/// gets the left label
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppPlatform.Gui.Label LabelLeft
		{
			get { return labelLeft; }
		}
		/// <summary>
		/// gets the right label
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppPlatform.Gui.Label LabelRight
		{
			get { return labelRight; }
		}
		/// <summary>
		/// gets the left button
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ModifierButton ButtonLeft
		{
			get { return buttonLeft; }
		}
		/// <summary>
		/// gets the right button
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ModifierButton ButtonRight
		{
			get { return buttonRight; }
		}
		/// <summary>
		/// gets or sets tool tip text for left button
		/// </summary>
		[Localizable(true)]
		public string ToolTipLeft
		{
			get { return toolTipLeft; }
			set 
			{
				if (toolTipLeft != value)
				{
					toolTipLeft = value; 
					modifierToolTip.SetToolTip(buttonLeft, toolTipLeft);
				}
			}
		}
		/// <summary>
		/// gets or sets tool tip text for right button
		/// </summary>
		[Localizable(true)]
		public string ToolTipRight
		{
			get { return toolTipRight; }
			set 
			{
				if (toolTipRight != value)
				{
					toolTipRight = value; 
					modifierToolTip.SetToolTip(buttonRight, toolTipRight);
				}
			}
		}
		/// <summary>
		/// gets or sets whether tool tips are shown for the modifier buttons
		/// </summary>
		public bool ToolTipsEnabled
		{
			set 
			{
				if (value)
				{
					modifierToolTip.SetToolTip(buttonLeft, toolTipLeft);
					modifierToolTip.SetToolTip(buttonRight, toolTipRight);
				}
				else
				{
					modifierToolTip.SetToolTip(buttonLeft, "");
					modifierToolTip.SetToolTip(buttonRight, "");
				}
			}
		}

		/// <summary>
		/// shows rectangular shape behind buttons (highlights only its transparent part not the whole button
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			// With the designer layout, buttonLeft.Right is 224 and Height is 56, so the left
			// backdrop is 221 by 51 starting at (0, 2).
			Rectangle rect = new Rectangle(0, 2, buttonLeft.Right - 3, this.Height - 5);

			using (Brush br = new SolidBrush( Color.White ))
			{
				using (Pen pen = new Pen( Color.White ))
				{
					// Each path is disposed right after use; the brush and pen are shared by both
					// shapes.
					using (System.Drawing.Drawing2D.GraphicsPath path = AppPlatform.Gui.PaintShapes.CreateRoundedRectangle(rect, edgeSize))
					{
						e.Graphics.FillPath(br, path);
						e.Graphics.DrawPath(pen, path);
					}
					// With the designer layout this gives 242, 2, 464 - 240 - 3 = 221 wide,
					// matching the left backdrop's width.
					rect = new Rectangle(buttonRight.Left+2, 2, this.Width - buttonRight.Left - 3, this.Height - 5);
					using (System.Drawing.Drawing2D.GraphicsPath path = AppPlatform.Gui.PaintShapes.CreateRoundedRectangle(rect, edgeSize))
					{
						e.Graphics.FillPath(br, path);
						e.Graphics.DrawPath(pen, path);
					}
				}
			}
		}

		private void STTModifierControl_Resize(object sender, System.EventArgs e)
		{
			// The labels are docked, so the buttons follow the labels' inner edges rather than the
			// reverse.
			buttonLeft.Left = labelLeft.Right;
			buttonRight.Left = labelRight.Left - buttonRight.Width;
			// Buttons always span the full control height.
			buttonLeft.Height = buttonRight.Height = this.Height;
		}
		private void button_ModifierChanged(object sender, ModifierChangedEventArgs e)
		{
			// Re-raised with this control as sender.
			if (ModifierChangedHndlr != null)
				ModifierChangedHndlr(this, e);
		}
		private void button_ModifierEnterLeft(object sender, System.EventArgs e)
		{
			if (ModifierEnterHndlr != null)
				ModifierEnterHndlr(this, new ModifierChangedEventArgs(-1));
		}
		private void button_ModifierEnterRight(object sender, System.EventArgs e)
		{
			if (ModifierEnterHndlr != null)
				ModifierEnterHndlr(this, new ModifierChangedEventArgs(1));
		}
		private void button_ModifierLeave(object sender, System.EventArgs e)
		{
			if (ModifierLeaveHndlr != null)
				ModifierLeaveHndlr(this, e);
		}
		/// <summary>
		/// Overriden to synchronize the control sizing def. 
		/// </summary>
		/// <param name="factor"></param>
		/// <param name="specified"></param>
		protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
		{
			// Captured before base scaling so the aspect ratio below uses the unscaled button
			// size.
			Size originalButtonSize = buttonLeft.Size;
			base.ScaleControl (factor, specified);
			// Children are scaled here because ScaleChildren returns false, so each child is
			// scaled exactly once.
			foreach (Control control in Controls)
			{
				control.Scale(factor);
			}
			int scaledButtonWidth = buttonRight.Width;
			buttonLeft.Height = buttonRight.Height = this.Height;
			// Keeps the button aspect ratio: 96x56 scaled to height 84 gives 96 * 84 / 56 = 144
			// wide. Integer division truncates.
			buttonLeft.Width = buttonRight.Width = originalButtonSize.Width * this.Height / originalButtonSize.Height;
			// Shifts the right button by its width change, e.g. 96 - 144 = -48.
			buttonRight.Left += scaledButtonWidth - buttonRight.Width;
		}
		/// <summary>
		/// Overriden property to synchronize the control sizing def. 
		/// </summary>
		protected override bool ScaleChildren
		{
			get { return false; /*we'll handle the scaling in ScaleControl */ }	
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.modifierToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.labelRight = new AppPlatform.Gui.Label();
			this.labelLeft = new AppPlatform.Gui.Label();
			this.buttonRight = new ModifierButton();
			this.buttonLeft = new ModifierButton();
			this.SuspendLayout();
			// 
			// labelRight
			// 
			this.labelRight.BackColor = System.Drawing.Color.Transparent;
			this.labelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelRight.Image = null;
			this.labelRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelRight.Location = new System.Drawing.Point(346, 0);
			this.labelRight.Name = "labelRight";
			this.labelRight.Size = new System.Drawing.Size(118, 56);
			this.labelRight.TabIndex = 1;
			this.labelRight.Text = "right label";
			this.labelRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelLeft
			// 
			this.labelLeft.BackColor = System.Drawing.Color.Transparent;
			this.labelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelLeft.Image = null;
			this.labelLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelLeft.Location = new System.Drawing.Point(0, 0);
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size(118, 56);
			this.labelLeft.TabIndex = 0;
			this.labelLeft.Text = "left label";
			this.labelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonRight
			// 
			this.buttonRight.AutoIncrement = false;
			this.buttonRight.Image = null;
			this.buttonRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonRight.Increment = 1;
			this.buttonRight.Location = new System.Drawing.Point(240, 0);
			this.buttonRight.Name = "buttonRight";
			this.buttonRight.Size = new System.Drawing.Size(96, 56);
			this.buttonRight.TabIndex = 3;
			// 
			// buttonLeft
			// 
			this.buttonLeft.AutoIncrement = false;
			this.buttonLeft.Image = null;
			this.buttonLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonLeft.Increment = 1;
			this.buttonLeft.Location = new System.Drawing.Point(128, 0);
			this.buttonLeft.Name = "buttonLeft";
			this.buttonLeft.Size = new System.Drawing.Size(96, 56);
			this.buttonLeft.TabIndex = 2;
			// 
			// STTModifierControl
			// 
			this.Controls.Add(this.buttonRight);
			this.Controls.Add(this.buttonLeft);
			this.Controls.Add(this.labelRight);
			this.Controls.Add(this.labelLeft);
			this.Name = "STTModifierControl";
			this.Size = new System.Drawing.Size(464, 56);
			this.Resize += new System.EventHandler(this.STTModifierControl_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// gets or sets text shown when a disabled button is hilited by tooltip
		/// </summary>
		[Localizable(true)]
		public string DisabledButtonText
		{
			get { return disabledButtonText; }
			set 
			{
				if (disabledButtonText != value)
				{
					// Handlers are attached only on the change between empty and non-empty text,
					// so each mouse handler is subscribed at most once.
					if (disabledButtonText.Length > 0 && value.Length == 0)
					{
						this.MouseMove -= new MouseEventHandler(this.STTModifierControl_MouseMove);
						this.MouseLeave -= new EventHandler(this.STTModifierControl_MouseLeave);
					}
					else if (disabledButtonText.Length == 0 && value.Length > 0)
					{
						this.MouseMove += new MouseEventHandler(this.STTModifierControl_MouseMove);
						this.MouseLeave += new EventHandler(this.STTModifierControl_MouseLeave);
					}
					// Assigned after the comparison because the branches above test the previous
					// value.
					disabledButtonText = value;
				}
			}
		}

		private string disabledButtonText = "";
		private ModifierButton _ttPrevButton;
		/// <summary>
		/// A disabled child gets no mouse input, so its hint is driven from the parent's mouse
		/// moves and the button bounds are hit-tested here.
		/// </summary>
		private void STTModifierControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ModifierButton ttCurrentButton = null;
			foreach (Control control in this.Controls)
			{
				ModifierButton mb = control as ModifierButton;
				// Only disabled buttons qualify, and the test is strict, so a point exactly on a
				// button's edge does not count.
				if (mb != null 
					&& ! mb.Enabled
					&& e.X > mb.Location.X && e.X < mb.Location.X + mb.Width
					&& e.Y > mb.Location.Y && e.Y < mb.Location.Y + mb.Height)
				{
					ttCurrentButton = mb;
					break;
				}
			}
			if (ttCurrentButton != null)
			{
				// The message is shown once per entry into a button, not on every mouse move over
				// it.
				if (ttCurrentButton != _ttPrevButton)
				{
					// Anchored just right of the cursor and at the button's vertical centre, in
					// screen coordinates.
					Point loc = ((Control)sender).PointToScreen(new Point(e.X + Cursor.Current.Size.Width / 2,
						ttCurrentButton.Top + ttCurrentButton.Height / 2));
					Rectangle rcExclude = new Rectangle(loc.X, loc.Y, 2 * ttCurrentButton.Width, ttCurrentButton.Height);
					AppPlatform.Gui.FloatingMessage.Show(disabledButtonText, rcExclude, 
						MessageBoxIcon.Information, AnchorStyles.Top, false);
					_ttPrevButton = ttCurrentButton;
				}
			}
			else	// mouse is not over a disabled modifier button
			{
				// Clearing the previous button lets the message reappear when the mouse next
				// enters the same disabled button.
				AppPlatform.Gui.FloatingMessage.Close();
				_ttPrevButton = null;
			}
		}

		private void STTModifierControl_MouseLeave(object sender, System.EventArgs e)
		{
			// Leaving the control also resets the tracked button so the next entry shows the
			// message again.
			AppPlatform.Gui.FloatingMessage.Close();
			_ttPrevButton = null;
		}
	}
}
