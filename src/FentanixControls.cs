/*
 * Shows a vertical, draggable list of program types and tracks which one is selected.
 * ProgramTypeSelector.Init creates one fixed-size ProgramTypeControl for each program item that is
 * not a none program, stacks the controls in a panel and wires each control's selection and drag
 * events back to the selector. The selector holds the single selected ProgramItemInfo, copies it
 * onto the controls' states and raises SelectedProgramItemChanged. UpdateEnable has to run before
 * a disabled-item tooltip can appear, because it fills the check results that GetErrorCode reads.
 * ProgramTypeControl paints itself from its state, and SelectorIDCollection is a typed list of
 * ProgramSelectorID values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiControls;
using ControlPaint = ZalleRo.AppPlatform.Gui.ControlPaint;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Summary description for ProgramTypeControl.
    /// </summary>
    public class ProgramTypeControl : DragControlBase
    {
        #region ProgramTypeProperty
        /// <summary>
        /// Item shown by this control; its Text, CustomText and ProgramImage are painted, and the
        /// selector compares it by reference to mark the selection.
        /// </summary>
        private ProgramItemInfo _progItemInfo = null;

        internal ProgramItemInfo ProgramItemInfo 
        {
            get { return _progItemInfo; }
            set 
            {
                // The comparison is by reference, so assigning the same instance again does not
                // repaint.
                if (value != _progItemInfo) 
                {
                    _progItemInfo = value;
                    Invalidate();
                }
            }
        }

        internal ProgramSelectorID SelectorID
        {
            get { return _selectorID; }
            set
            {
                if (_selectorID != value)
                {
                    _selectorID = value;
                }
            }
        }
        private ProgramSelectorID _selectorID = ProgramSelectorID.Undef;

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Parameterless constructor; the control paints no text or image until ProgramItemInfo is
        /// assigned.
        /// </summary>
        internal ProgramTypeControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent(); 
        }

        internal ProgramTypeControl(ProgramItemInfo progItemInfo)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Assigning through the property rather than the field also invalidates the control.
            ProgramItemInfo = progItemInfo;
        }

        #region GetShape

        /// <summary>
        /// Builds the shape path from ClientSize and RoundEdges; the paint methods below build
        /// their own rounded paths from BorderRectangle instead.
        /// </summary>
        protected override void InitGraphicsPath()
        {
            Rectangle rect = new Rectangle(new Point(0, 0), ClientSize);
            _path = PaintShapes.CreateRoundedRectangle(rect, EdgeSize, RoundEdges);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The DefaultValue attributes in this region match the field initializers, so the designer
        /// serializes a value only when it differs from that default.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(RoundEdgeStyles.All)]
        [Description("Specifies which edges of the controls are draw round")]
        [Category("Appearance")]
        public RoundEdgeStyles RoundEdges
        {
            get { return _roundEdges; }
            set
            {
                if (_roundEdges != value)
                {
                    _roundEdges = value;
                    Invalidate();
                }
            }
        }
        private RoundEdgeStyles _roundEdges = RoundEdgeStyles.All;

        [Description("The size of the control round edges")]
        [Category("Appearance")]
        [DefaultValue(typeof(Size), "5,5")]
        [Browsable(true)]
        public Size EdgeSize
        {
            get { return _edgeSize; }
            set
            {
                if (_edgeSize != value)
                {
                    _edgeSize = value;
                    Invalidate();
                }
            }
        }
        private Size _edgeSize = new Size(5, 5);

        [DefaultValue(typeof(Color), "Gray")]
        [Category("Appearance")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                if (_borderColor != value)
                {
                    _borderColor = value;
                    Invalidate();
                }
            }
        }
        private Color _borderColor = Color.Gray;

        #endregion

        #region RenderingMethods

        /// <summary>
        /// Picks one of four renderings: disabled, the state rendering when the base class's
        /// _masterControl is null, the empty rendering for a none program, or the normal rendering.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            // Smoothing mode and text hint are saved here and restored at the end, so the Graphics
            // is handed back with its original settings.
            SmoothingMode smthMdUS = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            System.Drawing.Text.TextRenderingHint thRdUS = g.TextRenderingHint;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            if (Enabled)
            {
                if (_masterControl == null)
                {
                    OnDrawState(g);
                }
                else if (ProgramItemInfo.ProgramItem.IsNoneProgram)
                {
                    OnDrawEmpty(g);
                }
                else
                {
                    OnDrawNormal(g);
                }
            }
            else
            {
                OnDrawDisabled(g);
            }

            g.TextRenderingHint = thRdUS;
            g.SmoothingMode = smthMdUS;
        }

        private void DrawInactive(Graphics g)
        {
            if (_progItemInfo != null)
            {
                DrawText(g);
                DrawImage(g);
            }
            DrawBorder(g);
        }

        /// <summary>
        /// Draws the flat background with no inner shadows; DrawImage then uses the grayed image
        /// because Enabled is false.
        /// </summary>
        private void OnDrawDisabled(Graphics g)
        {
            DrawBackground(g, BackgroudColor);

            if (_progItemInfo != null)
            {
                DrawText(g);
                DrawImage(g);
            }
            DrawBorder(g);
        }

        /// <summary>
        /// Fills a light-gray vertical gradient; the bottom color turns bluish when the control is
        /// Selected or Marked, so an empty slot still shows selection.
        /// </summary>
        private void OnDrawEmpty(Graphics g)
        {
            Color topColor = Color.FromArgb(225, 225, 225);
            Color bottomColor = GetState(ControlState.Selected) ||
                                GetState(ControlState.Marked) ? Color.FromArgb(187, 196, 205) : Color.FromArgb(205, 205, 205);
            OnDrawEmptyBackground(g, topColor, bottomColor);
            DrawBorder(g);
        }

        /// <summary>
        /// The gradient brush spans BorderRectangle, and the fill is limited to the rounded path
        /// built from the same rectangle and EdgeSize.
        /// </summary>
        private void OnDrawEmptyBackground(Graphics g, Color topColor, Color bottomColor)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(BorderRectangle, topColor, bottomColor, LinearGradientMode.Vertical))
            {
                using (GraphicsPath path = PaintShapes.CreateRoundedRectangle(BorderRectangle, EdgeSize))
                {
                    g.FillPath(brush, path);
                }
            }
        }

        /// <summary>
        /// Base colors for the inner shadow strips; they pass through ApplyState, so they are
        /// grayed unless the control is Selected or Marked.
        /// </summary>
        private Color backgroundNormalLowerColor = Color.FromArgb(240, 240, 234);
        private Color innerShadowNormalTopColor = Color.White;
        private Color innerShadowNormalBottomColor = Color.FromArgb(202, 196, 181);

        private void DrawBackground(Graphics g, Color backColor)
        {
            using (SolidBrush brush = new SolidBrush(backColor))
            {
                using (GraphicsPath path = PaintShapes.CreateRoundedRectangle(BorderRectangle, EdgeSize))
                {
                    g.FillPath(brush, path);
                }
            }
        }

        /// <summary>
        /// Paints in layers: the solid background, then three shadow strips clipped to the rounded
        /// shape, then text and image, then the border after the clip is restored.
        /// </summary>
        private void OnDrawNormal(Graphics g)
        {
            Rectangle rect = BorderRectangle;

            #region Background
            using (SolidBrush brush = new SolidBrush(BackgroudColor))
            {
                using (GraphicsPath path = PaintShapes.CreateRoundedRectangle(rect, EdgeSize))
                {
                    g.FillPath(brush, path);
                }
            }
            #endregion

            #region InnerShadow
            {
                // The existing clip is kept so it can be restored before the border is drawn;
                // otherwise the outline would be cut by the rounded clip.
                Region clip = new Region();
                clip = g.Clip;

                using (GraphicsPath clipPath = PaintShapes.CreateRoundedRectangle(rect, EdgeSize))
                {
                    // The clip is intersected with the rounded path so the rectangular shadow
                    // strips do not paint past the rounded corners.
                    g.SetClip(clipPath, CombineMode.Intersect);

                    #region Bottom Shadow

                    // The brush covers a 4-pixel strip, but only the lowest 3 pixels are filled,
                    // which gives a short fade into the darker bottom color.
                    Rectangle strip = new Rectangle(rect.Left, rect.Bottom - 4, rect.Width, 4);
                    using (LinearGradientBrush brush = new LinearGradientBrush(strip, ApplyState(backgroundNormalLowerColor), ApplyState(innerShadowNormalBottomColor), LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, new Rectangle(rect.Left, rect.Bottom - 3, rect.Width - 1, 3));
                    }
                   
                    #endregion
                   
                    #region Right Shadow
                    // Right-hand strip from one pixel below the top to one pixel above the bottom,
                    // with a diagonal gradient from the background to the shadow color.
                    strip = new Rectangle(rect.Right - 3, rect.Top + 1, 4, rect.Height - 2);
                    using (LinearGradientBrush brush = new LinearGradientBrush(strip, BackgroudColor, ApplyState(innerShadowNormalBottomColor), LinearGradientMode.ForwardDiagonal))
                    {
                        g.FillRectangle(brush, strip);
                    }
                    #endregion
                   
                    #region Top Shadow
                    // The top highlight runs from the state-adjusted top color into the background
                    // color over the first few pixel rows.
                    strip = new Rectangle(rect.Left, rect.Top, rect.Width, 4);
                    using (LinearGradientBrush brush = new LinearGradientBrush(strip, ApplyState(innerShadowNormalTopColor), BackgroudColor, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, new Rectangle(rect.Left, rect.Top + 1, rect.Width, 3));
                    }
                    #endregion

                }
                #region Text
                // Text and image are drawn while the rounded clip is still active, so they cannot
                // spill past the corners.
                if (_progItemInfo != null)
                {
                    DrawText(g);
                    DrawImage(g);
                }
                #endregion

                g.Clip = clip;

                #region Border
                DrawBorder(g);
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Draws the normal look, then a highlight ring when the control is a drop target or the
        /// mouse is over it. The border is drawn again afterwards so it stays on top of the ring.
        /// </summary>
        private void OnDrawState(Graphics g)
        {
            OnDrawNormal(g);

            #region HighlightEdge
            if (GetState(ControlState.DropTarget) || GetState(ControlState.MouseHover))
            {
                // HighlightColor is the bottom color of the ring; the top color is derived from it
                // with ColorCalculator.AdjustLuminance.
                DrawState(g, HighlightColor, ColorCalculator.AdjustLuminance(HighlightColor, 800, ColorCalculator.Mode.RGB));
            }
            #endregion

            #region Border
            DrawBorder(g);
            #endregion

        }

        /// <summary>
        /// Strokes a 3-pixel inset pen along a rounded path that is one pixel larger in size and
        /// corner size than the shape, and clips it to the shape, so only the inner part of the
        /// stroke is visible as a glowing edge.
        /// </summary>
        private void DrawState(Graphics g, Color colorBottom, Color colorTop)
        {
            Region clip = new Region();
            clip = g.Clip;

            Rectangle rect = BorderRectangle;
            // Example: with a 205x38 client, BorderRectangle is 204x37 and rect2 is 205x38; the
            // edge size grows from 5,5 to 6,6.
            Rectangle rect2 = new Rectangle(rect.Left, rect.Top, rect.Width + 1, rect.Height + 1);
            Size edgeSize = new Size(EdgeSize.Width + 1, EdgeSize.Height + 1);

            using (GraphicsPath clipPath = PaintShapes.CreateRoundedRectangle(rect, EdgeSize))
            using (GraphicsPath path = PaintShapes.CreateRoundedRectangle(rect2, edgeSize))
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, colorTop, colorBottom, LinearGradientMode.Vertical))
            using (Pen pen = new Pen(brush, 3))
            {
                g.SetClip(clipPath, CombineMode.Intersect);
                pen.Alignment = PenAlignment.Inset;
                ControlPaint.DrawGraphicsPath(g, pen, path);
            }

            // Restores the caller's clip so later drawing in OnDrawState is not limited to the
            // shape.
            g.Clip = clip;
        }

        private void DrawBorder(Graphics g)
        {
            using (Pen pen = new Pen(BorderColor))
            {
                ControlPaint.DrawRoundedRectangle(g, pen, BorderRectangle, EdgeSize);
            }
        }

        #region Text

        /// <summary>
        /// Draws the main text in the upper band, and the custom text in italics in the lower band.
        /// Custom text appears only when the item's ProgramSelector is not Undef and CustomText is
        /// not null.
        /// </summary>
        private void DrawText(Graphics g)
        {
            if (_progItemInfo != null)
            {
                if (_progItemInfo.Text != null)
                {
                    DrawText(g, _progItemInfo.Text);
                } 
                if (_progItemInfo.ProgramItem.ProgramSelector != ProgramSelectorID.Undef && _progItemInfo.CustomText != null)
                {
                    DrawCustomText(g, _progItemInfo.CustomText);
                }
            }
        }

        private void DrawText(Graphics g, string text)
        {
            using (SolidBrush brush = new SolidBrush(ForeColor))
            using (StringFormat format = ControlPaint.StringFormatForAlignment(ContentAlignment.MiddleLeft))
            {
                g.DrawString(text, Font, brush, TextRectangle, format);
            }
        }

        /// <summary>
        /// The italic font is created here and disposed after drawing; its style keeps the base
        /// Font's style flags and adds Italic.
        /// </summary>
        private void DrawCustomText(Graphics g, string text)
        {
            using (Font font = new Font(Font, Font.Style | FontStyle.Italic))
            using(SolidBrush brush = new SolidBrush(ForeColor))
            using(StringFormat format = ControlPaint.StringFormatForAlignment(ContentAlignment.MiddleLeft))
            {
                g.DrawString(text, font, brush, CustomTextRectangle, format);
            }
        }

        /// <summary>
        /// None programs get no image. Disabled controls draw the image through the platform
        /// ControlPaint alias, not the System.Windows.Forms class.
        /// </summary>
        private void DrawImage(Graphics g)
        {
            if (_progItemInfo != null && !_progItemInfo.ProgramItem.IsNoneProgram)
            {
                Image image = _progItemInfo.ProgramImage;
                if (image != null)
                {
                    Rectangle imageRect = GetImageRectangle(image.Size);
                    if (Enabled)
                    {
                        g.DrawImage(image, imageRect);
                    }
                    else
                    {
                        ControlPaint.DrawImageDisabled(g, image, imageRect);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Leaves the color unchanged when the control is Selected or Marked; otherwise it is
        /// converted with ColorCalculator.ToGrayscale, which mutes the shadows of controls that are
        /// not highlighted.
        /// </summary>
        protected override Color ApplyState(Color color)
        {
            if (GetState(ControlState.Selected) || GetState(ControlState.Marked))
            {
                return color;
            }
            else
            {
                return ColorCalculator.ToGrayscale(color, -80, ColorCalculator.Mode.RGB);
            }
        }
        #endregion

        #region HelperMethods

        /// <summary>
        /// ClientRectangle shrunk by one pixel in width and height, because GDI+ outlines cover one
        /// pixel beyond the right and bottom coordinates. Example: a 205x38 client gives
        /// 0,0,204,37.
        /// </summary>
        private Rectangle BorderRectangle
        {
            get
            {
                Rectangle temp = ClientRectangle;
                temp.Height -= 1;
                temp.Width -= 1;
                return temp;
            }
        }

        /// <summary>
        /// Example: in the 38-pixel-high client, a 32-pixel image gets x = 6 and y = (38 - 32) / 2
        /// = 3; integer division rounds an odd leftover down.
        /// </summary>
        private Rectangle GetImageRectangle(Size imageSize)
        {
            Rectangle temp = ClientRectangle;
            int x = temp.Left + _imageOffset;
            int y = temp.Top + (temp.Height - imageSize.Height) / 2;
            return new Rectangle(new Point(x, y), imageSize);
        }

        /// <summary>
        /// Upper half of the area inside the margins; _textOffset.X is the left margin, and
        /// _textOffset.Y is used for the top, bottom and right margins. For 205x38 this gives x 53,
        /// y 5, height (38 - 10) / 2 = 14 and width 205 - 53 - 5 = 147.
        /// </summary>
        private Rectangle TextRectangle
        {
            get
            {
                Rectangle temp = ClientRectangle;
                int x = temp.Left + _textOffset.X;
                int y = temp.Top + _textOffset.Y;
                int h = temp.Height - 2 * _textOffset.Y;
                h /= 2;
                int w = temp.Width - _textOffset.X - _textOffset.Y;
                return new Rectangle(new Point(x, y), new Size(w, h));
            }
        }
        /// <summary>
        /// Lower counterpart of TextRectangle with the same height, anchored to the bottom margin.
        /// For 205x38, y = 38 - 5 - 14 = 19, so it spans rows 19 to 33.
        /// </summary>
        private Rectangle CustomTextRectangle
        {
            get
            {
                Rectangle temp = ClientRectangle;
                int x = temp.Left + _textOffset.X;
                int h = temp.Height - 2 * _textOffset.Y;
                h /= 2;
                int y = temp.Bottom - _textOffset.Y - h;
                int w = temp.Width - _textOffset.X - _textOffset.Y;
                return new Rectangle(new Point(x, y), new Size(w, h));
            }
        }

        /// <summary>
        /// Name reported to the base class; it includes the item text when an item is assigned.
        /// </summary>
        protected override string ObjectName
        {
            get
            {
                if (ProgramItemInfo != null)
                {
                    return @"ProgramTypeCtrl " + ProgramItemInfo.Text;
                }
                else
                {
                    return "ProgramTypeCtrl";
                }
            }
        }
        #endregion


        /// <summary>
        /// Left inset of the image; the text starts at _textOffset.X = 53, which leaves room for
        /// the image.
        /// </summary>
        private int _imageOffset = 6;
        private Point _textOffset = new Point(53, 5);

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose, before the base
            // class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows.Forms Designer generated code

        /// <summary>
        /// Minimum and maximum sizes equal the size, which fixes every control at 205x38; the
        /// layout and rectangle examples rely on this.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // ProgramTypeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.MaximumSize = new System.Drawing.Size(205, 38);
            this.MinimumSize = new System.Drawing.Size(205, 38);
            this.Name = "ProgramTypeControl";
            this.Size = new System.Drawing.Size(205, 38);
            
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Summary description for ProgramTypeSelector.
    /// </summary>
    public class ProgramTypeSelector : System.Windows.Forms.UserControl
    {
        #region GuiEvents

        /// <summary>
        /// Dictionary containing the results of the checks against the IPM API.
        /// The items are:
        /// IProgramItem we call CheckProgramItems() with (parameter) = Key
        /// ProgramManagerErrorCodes that is the result from CheckProgramitem() = Value
        /// </summary>
        private Dictionary<IProgramItem, ProgramManagerErrorCodes> _checkedItems;

        /// <summary>
        /// Raised by the SelectedProgramItemInfo setter each time the selected item changes,
        /// including when it becomes null.
        /// </summary>
        public event EventHandler SelectedProgramItemChanged;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the ProgramTypeControls; the selector's GetEnumerator walks this panel's children.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.Panel panelProgramItems;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Creates an empty selector; controls appear only after Init.
        /// </summary>
        internal ProgramTypeSelector()
        {
            InitializeComponent();
        }

        #region HelperMethods
        /// <summary>
        /// Adds the controls, lays them out while layout is suspended, and only then subscribes to
        /// their events. SubscribeForGuiEvents enumerates the panel's children at that moment, so
        /// the controls must exist first.
        /// </summary>
        internal void Init(List<IProgramItem> programItems)
        {
            SuspendLayout();
            
            for (int i = 0; i < programItems.Count; i++)
            {
                AddProgramItem(programItems[i]);
            }

            InitPanelLayout();

            ResumeLayout(false);
            
            SubscribeForGuiEvents();
        }

        /// <summary>
        /// Items whose IsNoneProgram is true are skipped, so they get no control in the list.
        /// </summary>
        private void AddProgramItem(IProgramItem progItem)
        {
            if (!progItem.IsNoneProgram)
            {
                ProgramItemInfo progInfo = new ProgramItemInfo(progItem);
                ProgramTypeControl ctrl = new ProgramTypeControl(progInfo);

                panelProgramItems.Controls.Add(ctrl);
            }
        }

        /// <summary>
        /// Clearing the selection raises SelectedProgramItemChanged if something was selected.
        /// UpdateEnable then refreshes the check results and the enabled flags.
        /// </summary>
        internal void ResetSelection()
        {
            SelectedProgramItemInfo = null;
            UpdateEnable();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Item of the selected entry, or null when nothing is selected.
        /// </summary>
        [Browsable(false)]
        internal IProgramItem SelectedProgramItem
        {
            get 
            {  
                if (_selectedProgramItemInfo != null)
                {   return _selectedProgramItemInfo.ProgramItem; }
                return null;
            }
        }
        
        [Browsable(false)]
        ProgramItemInfo SelectedProgramItemInfo
        {
            get { return _selectedProgramItemInfo; }
            set
            {
                // Every control is reset: the one whose ProgramItemInfo matches gets Selected, and
                // all others get Undef, which also clears Marked. With null, every control becomes
                // Undef.
                if (value != _selectedProgramItemInfo)
                {
                    foreach (ProgramTypeControl ctrl in this)
                    {
                        ctrl.ResetState(ctrl.ProgramItemInfo == value ? ControlState.Selected : ControlState.Undef);
                    }
                    _selectedProgramItemInfo = value;
                    DoSelectedProgramItemChanged(new EventArgs());
                }
            }
        }
        private ProgramItemInfo _selectedProgramItemInfo = null;
        #endregion

        #region Size

        /// <summary>
        /// Undocks the panel so its Size can be set, fits it to the stacked controls and centers it
        /// horizontally. Example: 205-wide controls in a 205-wide selector give Left = 0.
        /// </summary>
        private void InitPanelLayout()
        {
            panelProgramItems.Dock = DockStyle.None;
            Size size = InitControlsLayout();
            panelProgramItems.Size = size;
            panelProgramItems.Left = (Width - panelProgramItems.Width) / 2;
        }

        /// <summary>
        /// Vertical gap in pixels between stacked controls.
        /// </summary>
        private int _yGap = 5;

        /// <summary>
        /// Stacks the controls top to bottom and returns the size they fill. Example: three
        /// 38-pixel controls sit at y 0, 43 and 86; y ends at 129, and the trailing gap is removed
        /// to give a height of 124. With no controls the result is 0x0.
        /// </summary>
        private Size InitControlsLayout()
        {
            int y = 0;
            int w = 0;

            foreach (ProgramTypeControl ctrl in this)
            {
                ctrl.Top = y;
                ctrl.Left = 0;
                y += ctrl.Height + _yGap;

                if (ctrl.Width > w)
                {
                    w = ctrl.Width;
                }
            }

            if (y > 0)
            {
                y -= _yGap;
            }

            return new Size(w, y);
        }
        #endregion

        #region Gui Checks

        /// <summary>
        /// Queries the current patient's program manager node, which must be an
        /// IProgramManagerNodeA, for fresh check results. Each control found in them is then
        /// enabled or disabled; controls missing from the results keep their Enabled value.
        /// </summary>
        internal void UpdateEnable()
        {
            IProgramManagerNodeA pmNode = FittingUtils.CurrentPatient.ProgramManagerNode as IProgramManagerNodeA;
            _checkedItems = pmNode.CheckProgramItems();

            ProgramManagerErrorCodes code;

            foreach (ProgramTypeControl ctrl in this)
            {
                if (GetErrorCode(ctrl.ProgramItemInfo.ProgramItem, out code))
                {
                    // Inside FormNewProgramManagerNairobiD every checked control stays enabled
                    // whatever its code; elsewhere only NO_ERROR enables it.
                    if (ParentForm is FormNewProgramManagerNairobiD)
                    {
                        ctrl.Enabled = true;
                    }
                    else
                    {
                        ctrl.Enabled = code == ProgramManagerErrorCodes.NO_ERROR;
                    }
                }
            }
        }

        /// <summary>
        /// Searches linearly with EqualsBasic rather than a dictionary key lookup, so an item
        /// matches a checked item that is basically equal, not only the same key. On no match it
        /// returns false with INVALID_PROG_ITEM. _checkedItems must already be set by UpdateEnable.
        /// </summary>
        private bool GetErrorCode(IProgramItem programItem, out ProgramManagerErrorCodes err)
        {
            foreach (KeyValuePair<IProgramItem, ProgramManagerErrorCodes> kvp in _checkedItems)
            {
                IProgramItem testedProgItem = kvp.Key;
                if (testedProgItem.EqualsBasic(programItem))
                {
                    err = kvp.Value;
                    return true;
                }
            }

            err = ProgramManagerErrorCodes.INVALID_PROG_ITEM;
            return false;
        }        
        #endregion

        #region ProgramTypeSelection
        /// <summary>
        /// Marks each control whose program the selector may source, and sets all others to Undef.
        /// The selection field is cleared directly, so no SelectedProgramItemChanged event is
        /// raised here.
        /// </summary>
        public void MarkDragSource(ProgramSelectorID selector)
        {
            foreach (ProgramTypeControl ctrl in this)
            {
                //GuiCheck: Is this program allowed to be sourced by the selector ?
                if (ProgramManagerTools.IsProgramItemAllowed(selector, ctrl.ProgramItemInfo.ProgramItem, true))
                {
                    ctrl.ResetState(ControlState.Marked);
                }
                else
                {
                    ctrl.ResetState(ControlState.Undef);
                }
            }
            _selectedProgramItemInfo = null;
        }
        #endregion

        #region EventHandling
        /// <summary>
        /// Connects each current child control to the selector; UnsubscribeFromGuiEvents removes
        /// the same handlers during Dispose.
        /// </summary>
        private void SubscribeForGuiEvents()
        {
            foreach (ProgramTypeControl ctrl in this)
            {
                ctrl.SelectionChanged       += new EventHandler(SelectionChangedNotification);
                ctrl.DragStart              += new DragStartEventHandler(DragStartNotification);
                ctrl.QueryContinueDrag      += new QueryContinueDragEventHandler(ContinueDragNotification);
            }
        }

        /// <summary>
        /// Removing new delegate instances works because delegate equality compares the target and
        /// the method.
        /// </summary>
        private void UnsubscribeFromGuiEvents()
        {
            foreach (ProgramTypeControl ctrl in this)
            {
                ctrl.SelectionChanged       -= new EventHandler(SelectionChangedNotification);
                ctrl.DragStart              -= new DragStartEventHandler(DragStartNotification);
                ctrl.QueryContinueDrag      -= new QueryContinueDragEventHandler(ContinueDragNotification);
            }
        }

        /// <summary>
        /// Yields only the ProgramTypeControl children of the panel. The foreach loops over this
        /// use it through C#'s GetEnumerator pattern, without an IEnumerable interface.
        /// </summary>
        [Browsable(false)]
        public IEnumerator<ProgramTypeControl> GetEnumerator()
        {
            foreach (Control ctrl in panelProgramItems.Controls)
            {
                ProgramTypeControl progTypeCtrl = ctrl as ProgramTypeControl;
                if (progTypeCtrl != null)
                {
                    yield return progTypeCtrl;
                }
            }
        }

        #region Drag & Drop

        /// <summary>
        /// Drag image window; it must be assigned before any drag starts, because the drag handlers
        /// use it without a null check.
        /// </summary>
        [Browsable(false)]
        internal DragForm DragForm
        {
            get { return _df; }
            set { _df = value; }
        }
        private DragForm _df = null;

        /// <summary>
        /// Ignores a new drag start while the drag form is still visible. Otherwise it selects the
        /// dragged item, shows the drag image and starts the drag with the ProgramItemInfo as Copy
        /// data.
        /// </summary>
        private void DragStartNotification(object sender, DragStartEventArgs e)
        {
            if (!DragForm.Visible)
            {
                ProgramTypeControl ctrl = sender as ProgramTypeControl;
                if (ctrl != null)
                {
                    SelectedProgramItemInfo = ctrl.ProgramItemInfo;

                    DragForm.Init(e.Image, e.Region, e.Offset);
                    DragForm.ShowForm();

                    // DoDragDrop does not return until the drop or cancel, and QueryContinueDrag
                    // keeps calling ContinueDragNotification meanwhile.
                    ctrl.DoDragDrop(SelectedProgramItemInfo, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Moves the drag image with the cursor while the drag continues; on drop or cancel it
        /// clears the selection and hides the image.
        /// </summary>
        private void ContinueDragNotification(object sender, QueryContinueDragEventArgs e)
        {
            ProgramTypeControl ctrl = sender as ProgramTypeControl;
            if (ctrl != null)
            {
                if (e.Action == DragAction.Cancel || e.Action == DragAction.Drop)
                {
                    SelectedProgramItemInfo = null;
                    DragForm.Hide();
                }
                else
                {
                    DragForm.UpdateLocation(Cursor.Position);
                }
            }
        }
        #endregion

        /// <summary>
        /// Mirrors the sender's IsSelected flag: its item becomes the selection, or the selection
        /// is cleared.
        /// </summary>
        private void SelectionChangedNotification(object sender, EventArgs e)
        {
            ProgramTypeControl ctrl = sender as ProgramTypeControl;
            if (ctrl != null)
            {
                SelectedProgramItemInfo = ctrl.IsSelected ? ctrl.ProgramItemInfo : null;
            }
        }

        /// <summary>
        /// The null check skips raising the event when nothing is subscribed.
        /// </summary>
        private void DoSelectedProgramItemChanged(EventArgs e)
        {
            if (SelectedProgramItemChanged != null)
            {   SelectedProgramItemChanged(this, e); }
        }    
    
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Handlers are detached from the child controls only on an explicit Dispose, before
            // the container and the base class are disposed.
            if (disposing)
            {
                UnsubscribeFromGuiEvents();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer

        /// <summary>
        /// The panel starts docked to fill the selector until InitPanelLayout undocks and resizes
        /// it. Its MouseMove and the selector's MouseLeave drive the tooltip.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.panelProgramItems = new ZalleRo.AppPlatform.Gui.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(components);
            this.SuspendLayout();
            // 
            // panelProgramItems
            // 
            this.panelProgramItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProgramItems.Location = new System.Drawing.Point(0, 0);
            this.panelProgramItems.Name = "panelProgramItems";
            this.panelProgramItems.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.panelProgramItems.Size = new System.Drawing.Size(205, 522);
            this.panelProgramItems.TabIndex = 0;
            this.panelProgramItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelProgramItems_MouseMove);
            // 
            // ProgramTypeSelector
            // 
            this.Controls.Add(this.panelProgramItems);
            this.Name = "ProgramTypeSelector";
            this.Size = new System.Drawing.Size(205, 522);
            this.MouseLeave += new System.EventHandler(this.ProgramTypeSelector_MouseLeave);
            this.ResumeLayout(false);

        }
        #endregion

        #region ToolTip
        /// <summary>
        /// Control whose tooltip is currently shown. Changing it hides the old tooltip before the
        /// new one is shown, and assigning the same control again does nothing, so moving within
        /// one control does not show the tooltip again.
        /// </summary>
        private ProgramTypeControl ToolTipControl
        {
            get { return _toolTipControl; }
            set
            {
                if (_toolTipControl != value)
                {
                    // hide previous tooltip
                    if (_toolTipControl != null)
                    {
                        toolTip.Hide(_toolTipControl);
                    }
                   _toolTipControl = value;

                    // show tooltip
                   if (_toolTipControl != null)
                   {
                       ShowDisabledToolTipText(_toolTipControl);
                   }
                }
            }
        }

        /// <summary>
        /// Only NO_PROG_SPACE_AVAILABLE shows text; any other code hides the tooltip. Items without
        /// a check result are left untouched.
        /// </summary>
        private void ShowDisabledToolTipText(ProgramTypeControl toolTipControl)
        {
            ProgramManagerErrorCodes errCode;
            
            if (GetErrorCode(toolTipControl.ProgramItemInfo.ProgramItem, out errCode))
            {
                if (errCode == ProgramManagerErrorCodes.NO_PROG_SPACE_AVAILABLE)
                {
                    // Places the tooltip 10 pixels right of the cursor, clamped to the control.
                    // Example: a cursor at 200,30 in a 205x38 control becomes 210,30, which clamps
                    // to 205,22.
                    Point pos = toolTipControl.PointToClient(Cursor.Position);
                    pos.Offset(10, 0);
                    pos.X = Math.Max(Math.Min(pos.X, toolTipControl.Width), 0);
                    pos.Y = Math.Max(Math.Min(pos.Y, toolTipControl.Height - 16), 0);

                    toolTip.Show(GuiStrings.GetString("ProgramManager.Tooltip.NoMoreProgramSpaceAvailable"), toolTipControl, pos);
                }
                else
                {
                    toolTip.Hide(toolTipControl);
                }
            }
        }

        /// <summary>
        /// Mouse coordinates are relative to the panel, which is what GetChildAtPoint expects. Only
        /// a disabled control becomes the tooltip target; an enabled one or empty space clears it.
        /// </summary>
        private void panelProgramItems_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point mousPst = new Point(e.X, e.Y);
            Control ctrl = panelProgramItems.GetChildAtPoint(mousPst);
            if (ctrl != null && ctrl is ProgramTypeControl)
            {
                ProgramTypeControl progTypeCtrl = ctrl as ProgramTypeControl;
                ToolTipControl = progTypeCtrl.Enabled ? null : progTypeCtrl;
            }
            else
            {
                ToolTipControl = null;
            }
        }

        /// <summary>
        /// Leaving the selector hides any tooltip that is showing.
        /// </summary>
        private void ProgramTypeSelector_MouseLeave(object sender, System.EventArgs e)
        {
            ToolTipControl = null;
        }

        private ProgramTypeControl _toolTipControl = null;

        #endregion
        #endregion
    }

    /// <summary>
    /// Typed wrapper over the base collection's List, holding ProgramSelectorID values.
    /// </summary>
    public class SelectorIDCollection : CollectionWithEvents
    {
        public int Add(ProgramSelectorID value)
        {
            return List.Add(value);
        }

        public void Remove(ProgramSelectorID value)
        {
            List.Remove(value);
        }

        public void Insert(int index, ProgramSelectorID value)
        {
            List.Insert(index, value);
        }

        public bool Contains(ProgramSelectorID value)
        {
            return (List.Contains(value));
        }

        public int IndexOf(ProgramSelectorID value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Get the Element with the specified index
        /// </summary>
        public ProgramSelectorID this[int index]
        {
            // Get-only indexer; the stored value is unboxed back to ProgramSelectorID.
            get { return (ProgramSelectorID)List[index]; }
        }

        public ProgramSelectorID[] AsArray
        {
            // ToArray is given the element type, so the result can be cast straight to a
            // ProgramSelectorID array.
            get { return (ProgramSelectorID[])InnerList.ToArray(typeof(ProgramSelectorID)); }
        }
    }
}
