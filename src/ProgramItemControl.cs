/*
 * A Windows Forms control that shows one program item in a selector slot: a child type control for
 * the item and a bitmap button for its link state, with drag-and-drop on top of DragControlBase.
 * After construction, Init must be called. It assigns the selector and item, forwards drag events
 * from the child controls to this control's own handlers, and turns on event firing. DropCheck
 * sets the drag effect and drop highlight while a drag passes over. OnDragDrop raises
 * DropProgramItem with a DragDropEventArgs that records the slot, whether it was empty and which
 * half was hit. UpdateIndependentFlag rewrites the button with _fireEvents off so
 * ChangeProgramDependency is not raised meanwhile.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;

using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{

    /// <summary>
    /// Summary description for CFUPRC2_ProgramItemControl.
    /// </summary>
    public class ProgramItemControl : DragControlBase
    {
        /// <summary>
        /// Callback that decides whether an item may be inserted into a selector;
        /// CheckForDropTarget passes insertBefore as true when the mouse is in the upper half of
        /// the control.
        /// </summary>
        public delegate bool IsInsertItemAllowed( IProgramItem programItem, ProgramSelectorID selectorTo, bool insertBefore );
        /// <summary>
        /// Which edge of the control gets the drop indicator bar; none means the normal hover/drop
        /// border painting applies.
        /// </summary>
        public enum MoveTargetSide { none, before, after }
        private int _borderSize = 2;

        /// <summary>
        /// Stays None until Init; used for permission checks and compared with a dragged item's
        /// selector so an item cannot be dropped onto its own slot.
        /// </summary>
        ProgramSelectorID _selectorID = ProgramSelectorID.None;
        /// <summary>
        /// May be null, in which case CheckForDropTarget always returns false and only empty slots
        /// can accept palette items.
        /// </summary>
        IsInsertItemAllowed _isInsertItemAllowed;
        MoveTargetSide _moveTarget;

        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.BitmapButton bitmapButton;
        private System.Windows.Forms.ToolTip toolTip;
        private ProgramTypeControl programTypeControl;

        #region Construction /destruction

		/// <summary>
		/// Init must still be called before drops can be evaluated against a selector or button
		/// clicks raise events, since _fireEvents starts false.
		/// </summary>
		public ProgramItemControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Remove default 'Hand' cursor for the button
			this.bitmapButton.Cursor = Cursors.Default;
		}


        /*----------------------------------------------------------------------------
        %%Function: Init
        %%Qualified: Fentanix.ProgramItemControl.Init
        %%Notes:     
        ----------------------------------------------------------------------------*/
        internal void Init( ProgramSelectorID selector, IProgramItem programItem, IsInsertItemAllowed isInsertAllowed ) 
        {

            // Calling Init a second time would wire the child drag handlers again, so each drag
            // event would then be handled twice.
            _selectorID = selector;
            _isInsertItemAllowed = isInsertAllowed;
            programTypeControl.SelectorID = selector;
            programTypeControl.ProgramItemInfo = new ProgramItemInfo( programItem );
            programTypeControl.InitMasterControl( this );

            AddEventHandlers();
            // Set last so that no ChangeProgramDependency is raised from button clicks before the
            // control is fully set up.
            _fireEvents = true;
        }

        /*----------------------------------------------------------------------------
        %%Function: ProgramItem
        %%Qualified: Fentanix.ProgramItemControl.ProgramItem
        ----------------------------------------------------------------------------*/
        internal IProgramItem ProgramItem 
        {
            get
            {
                return programTypeControl.ProgramItemInfo.ProgramItem;
            }
            set
            {
                // The wrapper and button are only rebuilt when a different item reference arrives;
                // assigning the same item refreshes nothing, and Init does not call
                // UpdateIndependentFlag itself.
                if ( programTypeControl.ProgramItemInfo.ProgramItem != value )
                {
                    programTypeControl.ProgramItemInfo = new ProgramItemInfo( value );
                    UpdateIndependentFlag();
                }
            }
        }

        /// <summary>
        /// Derives the link button's images, pushed state and enabled state from the current item;
        /// the button is enabled only when ProgramManagerTools accepts a counterpart item built for
        /// the opposite link state in this selector.
        /// </summary>
        internal void UpdateIndependentFlag()
        {
            // Disables bitmapButton_Click while the button state is being rewritten, so any click
            // raised meanwhile does not fire ChangeProgramDependency; restored at the end.
            _fireEvents = false;

            ProgramSelectorID baseProgram = programTypeControl.ProgramItemInfo.BaseProgramSelector;
            // Only items derived from a base program get a visible link button; all others hide
            // it.
            if ( baseProgram != ProgramSelectorID.None ) 
            {
                // A SoundType item counts as independent of its base program, so its button is
                // shown pushed. When it also has a nonzero ProgramId, saveNecessary disables the
                // button whatever the permission check returns.
                bool isIndependent = programTypeControl.ProgramItemInfo.ProgramItem.Type == ProgramTypeBaseType.SoundType;
                // Check if this is a Sound Type from a Master Program/Control and this Master hasn't been saved yet. Then a link cannot exist
                bool saveNecessary = isIndependent && ProgramItem.ProgramId != 0;
                ProgramItem programItem;
                if ( isIndependent ) 
                    programItem = new ProgramItem( programTypeControl.ProgramItemInfo.ProgramItem.BaseType, ProgramTypeBaseType.None );
                else 
                    programItem = new ProgramItem( ProgramTypeBaseType.SoundType, programTypeControl.ProgramItemInfo.ProgramItem.Type );


                // The normal image shows the linked state and the pressed image the unlinked one,
                // so Pushed = isIndependent displays the unlinked icon for independent items.
                bitmapButton.NormalImage  = ProgramManagerTools.GetImageLinked( baseProgram );
                bitmapButton.PressedImage = ProgramManagerTools.GetImageUnlinked( baseProgram );
                bitmapButton.Pushed = isIndependent;
                // A SoundType counterpart based on a zoom control has its own permission check;
                // every other counterpart goes through IsProgramItemAllowed.
                if ( programItem.Type == ProgramTypeBaseType.SoundType && 
                    programItem.BaseType == ProgramTypeBaseType.ZoomControl)
                    this.bitmapButton.Enabled = !saveNecessary && ProgramManagerTools.CanMakeZoomControlProgramItemIndependent( _selectorID, programItem );
                else
                    this.bitmapButton.Enabled = !saveNecessary && ProgramManagerTools.IsProgramItemAllowed( _selectorID, programItem, false );
                bitmapButton.Show();
            }
            else 
            {
                // Hidden, disabled and unpushed together so the tooltip logic, which looks at
                // Visible, Enabled and Pushed, cannot show stale text for a slot without a base
                // program.
                bitmapButton.Hide();
                bitmapButton.Enabled = false;
                bitmapButton.Pushed = false;
            }

            _fireEvents = true;
        } // UpdateIndependentFlag



        /// <summary>
        /// The setter repaints only on a real change, so repeated drag-over updates naming the same
        /// side cause no extra invalidation.
        /// </summary>
        internal MoveTargetSide MoveTarget 
        {
            get 
            {
                return _moveTarget;
            }
            set 
            {
                if ( value != _moveTarget ) 
                {
                    _moveTarget = value;
                    Invalidate( false );
                }
            }
        }


        /// <summary>
        /// True only for a real item with a nonzero selector that is neither a none nor a mute
        /// program and whose selector is not one of the excluded ones.
        /// </summary>
        bool ShowBitmapButton 
        {
            get 
            {
                return  programTypeControl.ProgramItemInfo.ProgramItem != null && 
                        ! programTypeControl.ProgramItemInfo.ProgramItem.IsNoneProgram && 
                        ! programTypeControl.ProgramItemInfo.ProgramItem.IsMuteProgram && 
                        (int) programTypeControl.ProgramItemInfo.ProgramItem.ProgramSelector != 0 &&
                        programTypeControl.ProgramItemInfo.ProgramItem.ProgramSelector != ProgramSelectorID.ControlC &&
                        programTypeControl.ProgramItemInfo.ProgramItem.ProgramSelector != ProgramSelectorID.AppControl &&
                        programTypeControl.ProgramItemInfo.ProgramItem.ProgramSelector != ProgramSelectorID.Headphone &&
                        programTypeControl.ProgramItemInfo.ProgramItem.ProgramSelector != ProgramSelectorID.ControlC;
            }
        }


        /*----------------------------------------------------------------------------
        %%Function: OnPaint
        %%Qualified: Fentanix.CFUPRC2_ProgramItemControl.OnPaint
        %%Notes: Override - paint border according to state
        ----------------------------------------------------------------------------*/
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // A disabled control gets its background reset and no border or indicator.
            if ( ! Enabled ) 
            {
                this.BackColor = BackgroudColor;
                return;
            }

            // The move indicator takes precedence over the hover and drop-target border.
            if ( MoveTarget != MoveTargetSide.none) 
            {
                DrawMoveTarget( e.Graphics );
            }
            else 
            {
                this.BackColor = BackgroudColor;

                // The border appears while the mouse hovers or while DropCheck has flagged this
                // control as a drop target.
                if ( GetState( ControlState.MouseHover ) || GetState( ControlState.DropTarget ) ) 
                {
                    DrawBorder( e.Graphics );
                }
            }

        }


        int BorderSize 
        {
            get 
            {
                return _borderSize;
            }
        }

        
        /// <summary>
        /// Shrunk by one pixel in each direction so the right and bottom edges of the outline fall
        /// inside the client area; for the designed 285x48 size this gives 284x47.
        /// </summary>
        Rectangle BorderRectangle 
        {
            get 
            {
                Rectangle brdr = ClientRectangle;
                brdr.Height -= 1;
                brdr.Width -= 1;
                return brdr;
            }
        }


        /*----------------------------------------------------------------------------
        %%Function: DrawBorder
        %%Qualified: Fentanix.CFUPRC2_ProgramItemControl.DrawBorder
        %%Notes: Draw default border around the control
        ----------------------------------------------------------------------------*/
        private void DrawBorder(Graphics g)
        {
            // The smoothing mode is restored afterwards so the shared Graphics object is left as
            // it was found.
            SmoothingMode prevMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if ( Enabled ) 
            {
                // The border runs from a much lighter tint at the top down to HighlightColor at
                // the bottom.
                DrawBorder( g, HighlightColor, ZalleRo.AppPlatform.Gui.ColorCalculator.AdjustLuminance( HighlightColor, 800, ZalleRo.AppPlatform.Gui.ColorCalculator.Mode.lighten ) );
            }
            g.SmoothingMode = prevMode;
        }

        /// <summary>
        /// The 3-pixel pen uses Inset alignment, so the stroke stays inside BorderRectangle instead
        /// of straddling its edge.
        /// </summary>
        void DrawBorder( Graphics g, Color colorBottom, Color colorTop ) 
        {

            Rectangle brdr = BorderRectangle;
            using( LinearGradientBrush brush = new LinearGradientBrush( brdr, colorTop, colorBottom, LinearGradientMode.Vertical ) ) 
            {
                using( Pen borderPen = new Pen( brush, 3 ) ) 
                {
                    using( GraphicsPath path = new GraphicsPath() ) 
                    {
                        path.AddRectangle( BorderRectangle );
                        borderPen.Alignment = PenAlignment.Inset;
                        ZalleRo.AppPlatform.Gui.ControlPaint.DrawGraphicsPath( g, borderPen, path );
                    }
                }
            }
        }

        /// <summary>
        /// Paints a 3-pixel bar across the top edge for before or the bottom edge for after. The
        /// bar is darkest toward the outer edge. For a 48-pixel-high control, the after bar is
        /// offset to y=44 and then shifted one more pixel, so it covers rows 45 to 47.
        /// </summary>
        private void DrawMoveTarget( Graphics g)  
        {
            Rectangle rc = ClientRectangle;
            Rectangle moveTargetBox = new Rectangle( rc.Location, new Size( ClientRectangle.Width, 3) );
            Color colorFrom = Color.Empty;
            Color colorTo = Color.Empty;

            // Set Target colors according to MoveTarget

            if ( MoveTarget == MoveTargetSide.before ) 
            {
                // Before: full colour at the top edge, fading lighter downward.
                colorFrom = dropTargetItemColor;
                colorTo = ZalleRo.AppPlatform.Gui.ColorCalculator.AdjustLuminance( dropTargetItemColor, 800, ZalleRo.AppPlatform.Gui.ColorCalculator.Mode.lighten );
            }
            else 
            {
                // After: moved to the bottom, with the gradient reversed so the full colour sits
                // at the bottom edge.
                moveTargetBox.Offset(0, this.ClientRectangle.Height - moveTargetBox.Height - 1);
                colorFrom = ZalleRo.AppPlatform.Gui.ColorCalculator.AdjustLuminance( dropTargetItemColor, 800, ZalleRo.AppPlatform.Gui.ColorCalculator.Mode.lighten );
                colorTo = dropTargetItemColor;
            }

            // Draw move target box

            using( LinearGradientBrush brush = new LinearGradientBrush( moveTargetBox, colorFrom, colorTo, LinearGradientMode.Vertical ) ) 
            {
                using( GraphicsPath path = new GraphicsPath() ) 
                {
                    if ( MoveTarget == MoveTargetSide.after ) 
                    {
                        moveTargetBox.Offset( 0, 1 );
                    }

                    path.AddRectangle( moveTargetBox );
                    g.FillPath( brush, path );
                }
            }

        }
        #endregion


		#region Drag and Drop

        internal ProgramSelectorID SelectorID 
        {
            get 
            {
                return _selectorID;
            }
        }


        /// <summary>
        /// Sets the control to Marked when the item may be inserted here and resets it to Undef
        /// otherwise. Null or none items never mark. The last argument is true only when the
        /// control sits in a FormNewProgramManagerNairobiD.
        /// </summary>
        internal void MarkDropPossible( IProgramItem progItem ) 
        {
            // Mark dependent box (all boxes) only if not dragging item from dependent or indepenedent to the same box)
            if ( progItem == null || progItem.IsNoneProgram ||
                 ! ProgramManagerTools.IsInsertItemAllowed( progItem, _selectorID, true, (this.ParentForm is FormNewProgramManagerNairobiD) ) )
            {
                ResetState( ControlState.Undef );
            }
            else 
            {
                ResetState( ControlState.Marked );
            }
        }

		private void AddEventHandlers()
		{
			AddDragAndDropEvents();
		}
		private void RemoveEventHandlers()
		{
			RemoveDragAndDropEvents();
		}

        /// <summary>
        /// None programs and auto-pilot programs cannot be dragged out of a slot.
        /// </summary>
        protected override bool IsDragPossible
        {
            get
            {
                return ProgramItem != null && ! ProgramItem.IsNoneProgram && ! ProgramItem.IsAutoPilotProgram;
            }
        }

		/// <summary>
		/// The child controls cover most of the surface, so their drag events are forwarded here;
		/// only children present at the time of the call are wired.
		/// </summary>
		private void AddDragAndDropEvents()
		{
			foreach (Control _child in Controls)
			{
				_child.DragEnter += new DragEventHandler(DragEnterNotification);
				_child.DragDrop  += new DragEventHandler(DragDropNotification);
				_child.DragOver += new DragEventHandler(DragOverNotification);
			}
		}

		/// <summary>
		/// New delegate instances remove the earlier ones because delegates compare equal by target
		/// and method.
		/// </summary>
		private void RemoveDragAndDropEvents()
		{
			foreach (Control _child in Controls)
			{
				_child.DragEnter -= new DragEventHandler(DragEnterNotification);
				_child.DragDrop  -= new DragEventHandler(DragDropNotification);
				_child.DragOver -= new DragEventHandler(DragOverNotification);
			}
		}

        protected override void OnDragLeave(EventArgs e) 
        {
            base.OnDragLeave( e );

            // Clears the drop highlight when the drag leaves without dropping.
            SetState( ControlState.DropTarget, false, false );
        }


        /*----------------------------------------------------------------------------
        %%Function: OnDragEnter
        %%Qualified: Fentanix.ProgramItemControl.OnDragEnter
        %%Notes: Perform look-child on who the sender of the drag is
        ----------------------------------------------------------------------------*/
		protected override void OnDragEnter(DragEventArgs e)
		{
            base.OnDragEnter(e);

            // Both enter and over run DropCheck, since the mouse half and therefore the verdict
            // can change as the drag moves.
            DropCheck( e );
		}

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver (e);

            DropCheck( e );
        }

        /// <summary>
        /// Data without a ProgramItemInfo leaves the effect untouched. For an empty slot, a palette
        /// item (selector None) is accepted as Copy if allowed, and an item from another slot as
        /// Move if CheckForDropTarget agrees; the drop highlight follows that verdict. For an
        /// occupied slot, only the effect is set and the highlight is left alone.
        /// </summary>
        private void DropCheck( DragEventArgs e )
        {
            if ( e.Data.GetDataPresent( typeof( ProgramItemInfo ) ) ) 
            {
                ProgramItemInfo dropInfo = e.Data.GetData( typeof( ProgramItemInfo ) ) as ProgramItemInfo;

                if ( ProgramItem.IsNoneProgram ) 
                {
                    if ( ( dropInfo.ProgramItem.ProgramSelector == ProgramSelectorID.None && ProgramManagerTools.IsProgramItemAllowed( _selectorID, dropInfo.ProgramItem, true ) ) ||
                         ( dropInfo.ProgramItem.ProgramSelector != ProgramSelectorID.None && CheckForDropTarget( dropInfo.ProgramItem ) ) )
                    {
                        SetState( ControlState.DropTarget, true, false );
                        e.Effect = ( dropInfo.ProgramItem.ProgramSelector == ProgramSelectorID.None ) ? DragDropEffects.Copy : DragDropEffects.Move;
                    }
                    else 
                    {
                        SetState( ControlState.DropTarget, false, false );
                        e.Effect = DragDropEffects.None;
                    }
                    return;
                }

                if ( CheckForDropTarget( dropInfo.ProgramItem ) )
                {
                    e.Effect = ( dropInfo.ProgramItem.ProgramSelector != ProgramSelectorID.None ) ? DragDropEffects.Move : DragDropEffects.Copy;
                }
                else 
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Rejects items from this same selector, a missing callback and a mouse outside the
        /// control. With Height 48, a mouse at y=20 gives 20 &lt; 24, so insertBefore is true; y=24
        /// asks for insert after.
        /// </summary>
        private bool CheckForDropTarget( IProgramItem progItem ) 
        {
            if ( progItem.ProgramSelector != _selectorID && _isInsertItemAllowed != null && MouseInside ) 
            {
                Point p = PointToClient( Control.MousePosition );
                if ( _isInsertItemAllowed( progItem, _selectorID, ( p.Y < Height / 2 ) ) ) 
                {
                    return true;
                }
            }

            return false;
        }


		///<summary>Fires an Event, that a Program Item has been dropped in a master box</summary>      
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop (e);

            if ( e.Data.GetDataPresent( typeof( ProgramItemInfo ) ) ) 
            {
                ProgramItemInfo dropInfo = e.Data.GetData( typeof( ProgramItemInfo ) ) as ProgramItemInfo;

                // Uses the same upper-half rule as CheckForDropTarget, and IsEmpty reflects
                // whether this slot held a none item at drop time.
                Point p = PointToClient( Control.MousePosition );
                DoDropProgramItem( new DragDropEventArgs( dropInfo, SelectorID, ProgramItem.IsNoneProgram, ( p.Y < Height / 2 ) ) );
            }
        }


        /// <summary>
        /// Forwarders for child events; the sender is ignored, and the drop position is read from
        /// Control.MousePosition anyway.
        /// </summary>
        private void DragEnterNotification(object sender, DragEventArgs e)
        {
            OnDragEnter(e);
        }

        private void DragDropNotification(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
        }
        private void DragOverNotification(object sender, DragEventArgs e)
        {
            OnDragOver(e);
        }


    	public event DragDropEventHandler DropProgramItem;
        /// <summary>
        /// With no subscribers the drop is silently ignored.
        /// </summary>
        private void DoDropProgramItem( DragDropEventArgs e )
        {
            if ( DropProgramItem != null )
            {
                DropProgramItem( this, e );
            }
        }
        #endregion


		#region Cleanup
		protected override void Dispose( bool disposing )
		{
            if ( disposing )
            {
			    // Child drag handlers are unhooked before the designer components are disposed.
			    RemoveEventHandlers();

			    // Clean up any components being used.
			    if( components != null )
				    components.Dispose();
            }

			base.Dispose( disposing );
		}
		#endregion


		#region Fire events for program changes
        /// <summary>
        /// False until Init and during UpdateIndependentFlag; bitmapButton_Click does nothing while
        /// it is false.
        /// </summary>
        bool    _fireEvents;

        public event EventHandler ChangeProgramDependency;

		/// <summary>
		/// Raises ChangeProgramDependency, refreshes the tooltip for the new pushed state, then
		/// marks this control Selected with notification.
		/// </summary>
		private void bitmapButton_Click(object sender, EventArgs e)
		{
            if ( _fireEvents )
            {
                if ( ChangeProgramDependency != null ) 
                {
                    ChangeProgramDependency( this, new EventArgs() );
                }
            
                // Show ToolTipText instead of the disabled ToolTip
                ShowToolTipText();

                // Tell DragDropContext that the Program Item Control has been clicked.
                // Show the Seletion State of the control in the GUI.
                SetState( ControlState.Selected, true, true );
            }
        }

        private void bitmapButton_MouseDown(object sender, MouseEventArgs e)
        {
			if ( e.Button == MouseButtons.Left )
			{
				// MouseDown happens before Click, so the toggled Pushed value is already in place
				// when bitmapButton_Click and ShowToolTipText read it.
				bitmapButton.Pushed = ! bitmapButton.Pushed;
			}
        }

        private void bitmapButton_MouseHover(object sender, EventArgs e)
        {
            ShowToolTipText();
        }

        /// <summary>
        /// Pushed means the item is independent, so it offers making it dependent, and the reverse
        /// otherwise; a disabled button keeps whatever tooltip text it had.
        /// </summary>
        private void ShowToolTipText()
        {
            // Show Tooltip text only if the button is enabled
            if ( bitmapButton.Enabled == false )
            {
            }
            else if ( bitmapButton.Pushed )
            {
                toolTip.SetToolTip( bitmapButton, GuiStrings.GetString( "ProgramManager.Tooltip.MakeDependent" )  );
            }
            else
            {
                toolTip.SetToolTip( bitmapButton, GuiStrings.GetString( "ProgramManager.Tooltip.MakeIndependent" ) );
            }
        }

        /// <summary>
        /// pt is relative to the button and is moved down by 20 pixels less the cursor hotspot
        /// height; with a hotspot Y of 0 the tip appears 20 pixels below the pointer. The message
        /// depends on Pushed and on whether the item has a ProgramId.
        /// </summary>
        private void ShowDisabledToolTipText( Point pt )
        {
            // Show Tooltip ("No more space...") in non-editable cursor position
            pt.Offset( 0, 20 - Cursor.Current.HotSpot.Y );

            if ( bitmapButton.Pushed )
            {
                if ( this.ProgramItem.ProgramId != 0 )
                {
                        toolTip.Show( GuiStrings.GetString( "ProgramManager.Tooltip.ProgCanNoLongerBeLinked" ), bitmapButton, pt );
                }
                else
                {
                        toolTip.Show( GuiStrings.GetString( "ProgramManager.Tooltip.LinkedProgramAlreadyExists" ), bitmapButton, pt );
                }
            }
            else
            {
                    toolTip.Show( GuiStrings.GetString( "ProgramManager.Tooltip.NoMoreProgramSpaceAvailable" ), bitmapButton, pt );
            }
        }

        private void HideDisabledToolTip()
        {
            toolTip.Hide( bitmapButton );
            // Resetting the flag lets the tip be shown again on the next entry into the button
            // area.
            _isShown = false;
        }

        /// <summary>
        /// Hides the tip as soon as the base state reports that the mouse is no longer hovering.
        /// </summary>
        protected override void OnStateChanged(ControlState state, bool value)
        {
            // Hide DisabledToolTip once the mouse has left the control area
            if ( _isShown && ! GetState( ControlState.MouseHover) )
            {
                HideDisabledToolTip();
            }

            base.OnStateChanged (state, value);
        }

        /// <summary>
        /// Keeps the tip from being re-shown on every mouse move while the pointer stays over the
        /// button.
        /// </summary>
        private bool _isShown;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Controlbutton is only visible for all but the none type programs

            if ( bitmapButton.Visible )
            {
                // Converts control coordinates to button coordinates: with the button at (219,13),
                // a mouse at (230,20) becomes (11,7), inside the 54x22 button.
                Point localP = new Point( (e.X - bitmapButton.Left), (e.Y - bitmapButton.Top) );
                if ( bitmapButton.ClientRectangle.Contains( localP ) )
                {
                    if ( ! _isShown )
                    {
                        ShowDisabledToolTipText( localP );
                        _isShown = true;
                    }
                }
                else // mouse has left button area
                {
                    // Hide DisabledToolTip, if mouse leaves button area
                    HideDisabledToolTip();
                }
            }

            base.OnMouseMove (e);
        }

        protected override void OnDragStart(DragStartEventArgs e)
        {
            base.OnDragStart (e);

            // Close DisabledToolTip when dragdrop is performed
            if ( _isShown )
            {
                // A tip left open during a drag would stay on screen, so it is closed when
                // dragging starts.
                HideDisabledToolTip();
            }
        }

        #endregion


		#region Logging support
        protected override string ObjectName 
        {
            get 
            {
                // Identifies the control in log output by its selector, such as "ProgramItemCtrl "
                // followed by the selector name.
                return "ProgramItemCtrl " + SelectorID.ToString();
            }
        }
		#endregion


		#region Customize event handling

		/// <summary>
		/// Raised when the item's type control is double-clicked.
		/// </summary>
		internal event EventHandler Customize;

		private void OnCustomize(EventArgs e)
		{
			if (this.Customize != null)
				Customize(this, e);
		}

        private void programTypeControl_DoubleClick(object sender, EventArgs e)
        {
            OnCustomize(e);
        }
		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Minimum and maximum sizes equal the size, so the control and its type control keep fixed
		/// dimensions; AllowDrop is set here so drags reach the control.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramItemControl));
			this.programTypeControl = new ProgramTypeControl();
			this.bitmapButton = new ZalleRo.AppPlatform.Gui.BitmapButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// programTypeControl
			// 
			this.programTypeControl.Location = new System.Drawing.Point(4, 5);
			this.programTypeControl.MaximumSize = new System.Drawing.Size(205, 38);
			this.programTypeControl.MinimumSize = new System.Drawing.Size(205, 38);
			this.programTypeControl.Name = "programTypeControl";
			this.programTypeControl.Size = new System.Drawing.Size(205, 38);
			this.programTypeControl.TabIndex = 5;
			this.programTypeControl.DoubleClick += new System.EventHandler(this.programTypeControl_DoubleClick);
			// 
			// bitmapButton
			// 
			this.bitmapButton.Image = null;
			this.bitmapButton.Location = new System.Drawing.Point(219, 13);
			this.bitmapButton.Name = "bitmapButton";
			this.bitmapButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("bitmapButton.NormalImage")));
			this.bitmapButton.PressedImage = ((System.Drawing.Image)(resources.GetObject("bitmapButton.PressedImage")));
			this.bitmapButton.Size = new System.Drawing.Size(54, 22);
			this.bitmapButton.TabIndex = 4;
			this.toolTip.SetToolTip(this.bitmapButton, "Press Icon to decouple program");
			this.bitmapButton.UseVisualStyleBackColor = true;
			this.bitmapButton.Click += new System.EventHandler(this.bitmapButton_Click);
			this.bitmapButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bitmapButton_MouseDown);
			this.bitmapButton.MouseHover += new System.EventHandler(this.bitmapButton_MouseHover);
			// 
			// toolTip
			// 
			this.toolTip.ShowAlways = true;
			// 
			// ProgramItemControl
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.programTypeControl);
			this.Controls.Add(this.bitmapButton);
			this.MaximumSize = new System.Drawing.Size(285, 48);
			this.MinimumSize = new System.Drawing.Size(285, 48);
			this.Name = "ProgramItemControl";
			this.Size = new System.Drawing.Size(285, 48);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}



    /// <summary>
    /// Extension of EventArgs that stores the target program selector id 
    /// </summary>
    /// <overview>
    /// Event is fired by ProgramItemControl objects through a DragDropEventHandler.
    /// </overview>
	public class DragDropEventArgs : EventArgs 
    {
        /// <summary>
        /// Fields are set once in the constructor and only exposed through getters.
        /// </summary>
        ProgramItemInfo         _programItemInfo;
        ProgramSelectorID       _selectorID = ProgramSelectorID.None;
        /// <summary>
        /// True when the target slot held a none program at the moment of the drop.
        /// </summary>
        bool                    _isEmpty;
        /// <summary>
        /// True when the drop landed in the upper half of the target control.
        /// </summary>
        bool                    _insertBefore;


        public DragDropEventArgs( ProgramItemInfo dropItem, ProgramSelectorID selectorTo, bool isEmpty, bool insertBefore ) 
        {
            _programItemInfo = dropItem;
            _selectorID = selectorTo;
            _isEmpty = isEmpty;
            _insertBefore = insertBefore;
        } 

        public ProgramItemInfo ProgramItemInfo 
        {
            get 
            {
                return _programItemInfo;
            }
        } 

        public ProgramSelectorID SelectorID 
        {
            get 
            {
                return _selectorID;
            }
        }

        public bool IsEmpty 
        {
            get 
            {
                return _isEmpty;
            }
        }

        public bool InsertBefore 
        {
            get 
            {
                return _insertBefore;
            }
        }
    }
}
