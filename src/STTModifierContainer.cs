/*
 * Hosts four STTModifierControl children stacked vertically and republishes their ModifierChanged,
 * ModifierEnter and ModifierLeave events as the container's own events, passing the child as
 * sender. The constructor first builds the children through InitializeComponent and only then
 * subscribes to them, because the child fields stay null until that call. A ChinookBaseException
 * thrown by a ModifierChanged subscriber is turned into a localized message box, and every other
 * exception from those subscribers is dropped. LayoutVisibleControls recenters whichever children
 * are visible and must be called again after visibility or the container's height changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using AppFramework = ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix 
{	
  /// <summary>
  /// A user control whose whole content is the four modifier children; their size, location, images
  /// and texts come from the localized resources of this type rather than from code.
  /// </summary>
  public class STTModifierContainer : UserControl
  {
    /// <summary>
    /// The four children are created and configured in InitializeComponent, and STTModifierControls
    /// returns them in declaration order, which is also the top-to-bottom order used by
    /// LayoutVisibleControls.
    /// </summary>
    private STTModifierControl sttModifierLoudness;
    private STTModifierControl sttModifierBalance;
    private STTModifierControl sttModifierCompression;
    private STTModifierControl sttModifierNoiseSuppression;
    
    #region Constructor, Destructor

    /// <summary>
    /// Subscribes to every child once, so each child event reaches this container's handlers
    /// exactly once per raise.
    /// </summary>
    public STTModifierContainer ()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent ();

      // STTModifierControls reads the fields, so this loop must stay after InitializeComponent;
      // moving it earlier would hand null elements to the loop and fail on the first subscription.
      foreach (STTModifierControl sttModifier in this.STTModifierControls)
      {
        // ModifierChanged and ModifierEnter share one handler type and argument type, while
        // ModifierLeave carries plain EventArgs.
        sttModifier.ModifierChanged += new ModifierChangedEventHandler (this.control_ModifierChanged);
        sttModifier.ModifierEnter += new ModifierChangedEventHandler (this.control_ModifierEnter);
        sttModifier.ModifierLeave += new EventHandler (this.control_ModifierLeave);
      }
    }

    /// <summary>
    /// Never assigned in the code shown, so Dispose finds it null and skips it unless designer code
    /// later creates components here.
    /// </summary>
    private Container components = null;

    #endregion // Constructor, Destructor
    #region Events

    /// <summary>
    /// Raised with the originating child as sender, so subscribers can tell which of the four
    /// modifiers changed by comparing sender with STTModifierControls elements.
    /// </summary>
    public event ModifierChangedEventHandler ModifierChanged;
    public event ModifierChangedEventHandler ModifierEnter;
    public event EventHandler ModifierLeave;

    #endregion // Events
    #region Interface
    
    /// <summary>
    /// Builds a fresh array on every call in the order loudness, balance, compression, noise
    /// suppression, so callers may reorder or overwrite its elements without affecting the fields
    /// or later calls.
    /// </summary>
    public STTModifierControl[] STTModifierControls
    {
      get { return new STTModifierControl[] {this.sttModifierLoudness, this.sttModifierBalance, this.sttModifierCompression, this.sttModifierNoiseSuppression}; }
    }
    
    /// <summary>
    /// Centers the visible children vertically as one gap-free block inside the container, keeping
    /// array order; hidden children are neither counted nor moved.
    /// </summary>
    public void LayoutVisibleControls()
    {
      // Both values are gathered in one pass over all four children before any child is moved.
      int visibleControlsCount = 0;
      int controlHeight = 0;

      foreach (STTModifierControl control in this.STTModifierControls)
      {
        // Overwritten on every pass regardless of visibility, so it ends as the height of the last
        // array element, the noise suppression child, and every child is spaced by that one
        // height.
        controlHeight = control.Height;

        // Control.Visible reads false while this container or one of its parents is hidden, so a
        // call made before the container is shown counts nothing and moves no child.
        if (control.Visible)
          visibleControlsCount++;
      }
        
      // For a container height of 200, a child height of 40 and three visible children, the block
      // is 120 high and newTop is (200 - 120) / 2 = 40; with none visible the value is unused.
      int newTop = (this.Height - controlHeight * visibleControlsCount) / 2;
        
      // Second pass places the visible children one under another starting at the computed top.
      foreach (STTModifierControl control in this.STTModifierControls)
      {
        if (control.Visible)
        {
            // Continuing the example, the three visible children get Top 40, 80 and 120; when the
            // block is taller than the container newTop is negative and the block overflows both
            // edges equally, integer division truncating toward zero.
            control.Top = newTop;
            newTop += controlHeight;
        }
      }        
    }
    
    #endregion // Interface
    #region Event Handling

    /// <summary>
    /// Forwards a child's change to this container's subscribers and keeps their exceptions from
    /// reaching the child that raised the event.
    /// </summary>
    private void control_ModifierChanged(object sender, ModifierChangedEventArgs e)
    {
      // With no subscribers the event field is null and the change is simply not forwarded.
      if (this.ModifierChanged != null)
      {
        try
        {
          // All subscribers run in subscription order within one multicast call, so once one
          // throws, the subscribers after it do not run for this change.
          this.ModifierChanged (sender, e);
        }
        catch (AppFramework.ChinookBaseException ex)
        {
            // The exception is mapped to a string key by the facade root, which must implement
            // IExceptionProcessing because of the direct cast, and the key is resolved by
            // GuiStrings; the dialog uses a fixed title and an information icon.
            MsgBox.Show(GuiStrings.GetString(((IExceptionProcessing)CommonData.FacadeRoot).GetExceptionString(ex)),
                "Calculation error", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch { }
      }      
    }

    /// <summary>
    /// Forwards focus entering a child; unlike control_ModifierChanged there is no try block, so a
    /// subscriber's exception propagates back into the raising child.
    /// </summary>
    private void control_ModifierEnter(object sender, ModifierChangedEventArgs e)
    {
      if (this.ModifierEnter != null)
        this.ModifierEnter (sender, e);
    }
    
    /// <summary>
    /// Forwards focus leaving a child, again without catching subscriber exceptions.
    /// </summary>
    private void control_ModifierLeave(object sender, EventArgs e)
    {
      if (this.ModifierLeave != null)
        this.ModifierLeave (sender, e);     
    }
    
    #endregion // Event Handling

    #region Infrastructure

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only the explicit Dispose path, where disposing is true, touches other managed objects;
      // the finalizer path skips them.
      if( disposing )
      {
        if(components != null)
          components.Dispose();
      }

      // The base UserControl disposal also disposes the controls in Controls, which includes the
      // four children added in InitializeComponent.
      base.Dispose (disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent ()
    {
            // Reads the localized resources of this container type; each key is a child name, an
            // optional sub-control property and a property name, such as the key for the left
            // button's size.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalleRo.FittingApp.Fentanix.STTModifierContainer));
            // Children are created before SuspendLayout and before any property is set, because
            // the later statements dereference ButtonLeft, LabelLeft and the other sub-controls of
            // each child.
            this.sttModifierNoiseSuppression = new ZalleRo.FittingApp.Fentanix.STTModifierControl();
            this.sttModifierLoudness = new ZalleRo.FittingApp.Fentanix.STTModifierControl();
            this.sttModifierBalance = new ZalleRo.FittingApp.Fentanix.STTModifierControl();
            this.sttModifierCompression = new ZalleRo.FittingApp.Fentanix.STTModifierControl();
            // Defers layout while dozens of properties are set; it is balanced by the ResumeLayout
            // call at the end of this method.
            this.SuspendLayout();
            // 
            // sttModifierNoiseSuppression
            // 
            this.sttModifierNoiseSuppression.ButtonLeft.AutoIncrement = false;
            // GetObject returns null for a missing key; the Image casts accept that, but the
            // Point, Size, int and enum casts would throw on a missing key, so those entries must
            // exist for every child.
            this.sttModifierNoiseSuppression.ButtonLeft.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.DisabledImage")));
            this.sttModifierNoiseSuppression.ButtonLeft.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.HoverImage")));
            // The plain Image property is cleared explicitly, leaving the button's picture to the
            // Normal, Hover, Pressed and Disabled images loaded from resources.
            this.sttModifierNoiseSuppression.ButtonLeft.Image = null;
            this.sttModifierNoiseSuppression.ButtonLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.ImeMode")));
            // The left button of each child steps by -1 and the right button by +1, with
            // AutoIncrement off on both.
            this.sttModifierNoiseSuppression.ButtonLeft.Increment = -1;
            this.sttModifierNoiseSuppression.ButtonLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.Location")));
            // The same sub-control names are reused in all four children; names only need to be
            // unique inside one child.
            this.sttModifierNoiseSuppression.ButtonLeft.Name = "buttonLeft";
            this.sttModifierNoiseSuppression.ButtonLeft.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.NormalImage")));
            this.sttModifierNoiseSuppression.ButtonLeft.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.PressedImage")));
            this.sttModifierNoiseSuppression.ButtonLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.Size")));
            this.sttModifierNoiseSuppression.ButtonLeft.TabIndex = ((int)(resources.GetObject("sttModifierNoiseSuppression.ButtonLeft.TabIndex")));
            this.sttModifierNoiseSuppression.ButtonRight.AutoIncrement = false;
            this.sttModifierNoiseSuppression.ButtonRight.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.DisabledImage")));
            this.sttModifierNoiseSuppression.ButtonRight.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.HoverImage")));
            this.sttModifierNoiseSuppression.ButtonRight.Image = null;
            this.sttModifierNoiseSuppression.ButtonRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.ImeMode")));
            this.sttModifierNoiseSuppression.ButtonRight.Increment = 1;
            this.sttModifierNoiseSuppression.ButtonRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.Location")));
            this.sttModifierNoiseSuppression.ButtonRight.Name = "buttonRight";
            this.sttModifierNoiseSuppression.ButtonRight.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.NormalImage")));
            this.sttModifierNoiseSuppression.ButtonRight.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.PressedImage")));
            this.sttModifierNoiseSuppression.ButtonRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.Size")));
            this.sttModifierNoiseSuppression.ButtonRight.TabIndex = ((int)(resources.GetObject("sttModifierNoiseSuppression.ButtonRight.TabIndex")));
            // Applies every resource entry named after this child directly to the child, which is
            // where its own size and location come from, after its sub-controls are configured.
            resources.ApplyResources(this.sttModifierNoiseSuppression, "sttModifierNoiseSuppression");
            // Labels are transparent so the container background shows through behind the label
            // texts.
            this.sttModifierNoiseSuppression.LabelLeft.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierNoiseSuppression.LabelLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierNoiseSuppression.LabelLeft.Dock")));
            this.sttModifierNoiseSuppression.LabelLeft.Image = null;
            this.sttModifierNoiseSuppression.LabelLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierNoiseSuppression.LabelLeft.ImeMode")));
            this.sttModifierNoiseSuppression.LabelLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierNoiseSuppression.LabelLeft.Location")));
            this.sttModifierNoiseSuppression.LabelLeft.Name = "labelLeft";
            this.sttModifierNoiseSuppression.LabelLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierNoiseSuppression.LabelLeft.Size")));
            this.sttModifierNoiseSuppression.LabelLeft.TabIndex = ((int)(resources.GetObject("sttModifierNoiseSuppression.LabelLeft.TabIndex")));
            // Label captions come from the resources, so changing the displayed text means editing
            // the localized resources, not this method.
            this.sttModifierNoiseSuppression.LabelLeft.Text = resources.GetString("sttModifierNoiseSuppression.LabelLeft.Text");
            this.sttModifierNoiseSuppression.LabelLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierNoiseSuppression.LabelLeft.TextAlign")));
            this.sttModifierNoiseSuppression.LabelRight.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierNoiseSuppression.LabelRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierNoiseSuppression.LabelRight.Dock")));
            this.sttModifierNoiseSuppression.LabelRight.Image = null;
            this.sttModifierNoiseSuppression.LabelRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierNoiseSuppression.LabelRight.ImeMode")));
            this.sttModifierNoiseSuppression.LabelRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierNoiseSuppression.LabelRight.Location")));
            this.sttModifierNoiseSuppression.LabelRight.Name = "labelRight";
            this.sttModifierNoiseSuppression.LabelRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierNoiseSuppression.LabelRight.Size")));
            this.sttModifierNoiseSuppression.LabelRight.TabIndex = ((int)(resources.GetObject("sttModifierNoiseSuppression.LabelRight.TabIndex")));
            this.sttModifierNoiseSuppression.LabelRight.Text = resources.GetString("sttModifierNoiseSuppression.LabelRight.Text");
            this.sttModifierNoiseSuppression.LabelRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierNoiseSuppression.LabelRight.TextAlign")));
            // Named after the field, matching the resource prefix used in the lines above.
            this.sttModifierNoiseSuppression.Name = "sttModifierNoiseSuppression";
            // 
            // sttModifierLoudness
            // 
            this.sttModifierLoudness.ButtonLeft.AutoIncrement = false;
            // The loudness child repeats the noise suppression setup with its own resource keys; a
            // missing key for it fails the same way.
            this.sttModifierLoudness.ButtonLeft.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonLeft.DisabledImage")));
            this.sttModifierLoudness.ButtonLeft.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonLeft.HoverImage")));
            this.sttModifierLoudness.ButtonLeft.Image = null;
            this.sttModifierLoudness.ButtonLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierLoudness.ButtonLeft.ImeMode")));
            // Same step direction as the other children: -1 on the left button, +1 on the right.
            this.sttModifierLoudness.ButtonLeft.Increment = -1;
            this.sttModifierLoudness.ButtonLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierLoudness.ButtonLeft.Location")));
            this.sttModifierLoudness.ButtonLeft.Name = "buttonLeft";
            this.sttModifierLoudness.ButtonLeft.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonLeft.NormalImage")));
            this.sttModifierLoudness.ButtonLeft.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonLeft.PressedImage")));
            this.sttModifierLoudness.ButtonLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierLoudness.ButtonLeft.Size")));
            this.sttModifierLoudness.ButtonLeft.TabIndex = ((int)(resources.GetObject("sttModifierLoudness.ButtonLeft.TabIndex")));
            this.sttModifierLoudness.ButtonRight.AutoIncrement = false;
            this.sttModifierLoudness.ButtonRight.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonRight.DisabledImage")));
            this.sttModifierLoudness.ButtonRight.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonRight.HoverImage")));
            this.sttModifierLoudness.ButtonRight.Image = null;
            this.sttModifierLoudness.ButtonRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierLoudness.ButtonRight.ImeMode")));
            this.sttModifierLoudness.ButtonRight.Increment = 1;
            this.sttModifierLoudness.ButtonRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierLoudness.ButtonRight.Location")));
            this.sttModifierLoudness.ButtonRight.Name = "buttonRight";
            this.sttModifierLoudness.ButtonRight.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonRight.NormalImage")));
            this.sttModifierLoudness.ButtonRight.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierLoudness.ButtonRight.PressedImage")));
            this.sttModifierLoudness.ButtonRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierLoudness.ButtonRight.Size")));
            this.sttModifierLoudness.ButtonRight.TabIndex = ((int)(resources.GetObject("sttModifierLoudness.ButtonRight.TabIndex")));
            // Places and sizes the loudness child from resources; its position is overwritten by
            // LayoutVisibleControls when that is called.
            resources.ApplyResources(this.sttModifierLoudness, "sttModifierLoudness");
            this.sttModifierLoudness.LabelLeft.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierLoudness.LabelLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierLoudness.LabelLeft.Dock")));
            this.sttModifierLoudness.LabelLeft.Image = null;
            this.sttModifierLoudness.LabelLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierLoudness.LabelLeft.ImeMode")));
            this.sttModifierLoudness.LabelLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierLoudness.LabelLeft.Location")));
            this.sttModifierLoudness.LabelLeft.Name = "labelLeft";
            this.sttModifierLoudness.LabelLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierLoudness.LabelLeft.Size")));
            this.sttModifierLoudness.LabelLeft.TabIndex = ((int)(resources.GetObject("sttModifierLoudness.LabelLeft.TabIndex")));
            this.sttModifierLoudness.LabelLeft.Text = resources.GetString("sttModifierLoudness.LabelLeft.Text");
            this.sttModifierLoudness.LabelLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierLoudness.LabelLeft.TextAlign")));
            this.sttModifierLoudness.LabelRight.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierLoudness.LabelRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierLoudness.LabelRight.Dock")));
            this.sttModifierLoudness.LabelRight.Image = null;
            this.sttModifierLoudness.LabelRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierLoudness.LabelRight.ImeMode")));
            this.sttModifierLoudness.LabelRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierLoudness.LabelRight.Location")));
            this.sttModifierLoudness.LabelRight.Name = "labelRight";
            this.sttModifierLoudness.LabelRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierLoudness.LabelRight.Size")));
            this.sttModifierLoudness.LabelRight.TabIndex = ((int)(resources.GetObject("sttModifierLoudness.LabelRight.TabIndex")));
            this.sttModifierLoudness.LabelRight.Text = resources.GetString("sttModifierLoudness.LabelRight.Text");
            this.sttModifierLoudness.LabelRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierLoudness.LabelRight.TextAlign")));
            // The field name, resource prefix and Name agree for each child, which ApplyResources
            // relies on.
            this.sttModifierLoudness.Name = "sttModifierLoudness";
            // 
            // sttModifierBalance
            // 
            this.sttModifierBalance.ButtonLeft.AutoIncrement = false;
            // The balance child again repeats the same block under its own resource prefix.
            this.sttModifierBalance.ButtonLeft.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonLeft.DisabledImage")));
            this.sttModifierBalance.ButtonLeft.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonLeft.HoverImage")));
            this.sttModifierBalance.ButtonLeft.Image = null;
            this.sttModifierBalance.ButtonLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierBalance.ButtonLeft.ImeMode")));
            // Left button decrements by one, mirrored by the +1 right button below.
            this.sttModifierBalance.ButtonLeft.Increment = -1;
            this.sttModifierBalance.ButtonLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierBalance.ButtonLeft.Location")));
            this.sttModifierBalance.ButtonLeft.Name = "buttonLeft";
            this.sttModifierBalance.ButtonLeft.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonLeft.NormalImage")));
            this.sttModifierBalance.ButtonLeft.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonLeft.PressedImage")));
            this.sttModifierBalance.ButtonLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierBalance.ButtonLeft.Size")));
            this.sttModifierBalance.ButtonLeft.TabIndex = ((int)(resources.GetObject("sttModifierBalance.ButtonLeft.TabIndex")));
            this.sttModifierBalance.ButtonRight.AutoIncrement = false;
            this.sttModifierBalance.ButtonRight.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonRight.DisabledImage")));
            this.sttModifierBalance.ButtonRight.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonRight.HoverImage")));
            this.sttModifierBalance.ButtonRight.Image = null;
            this.sttModifierBalance.ButtonRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierBalance.ButtonRight.ImeMode")));
            this.sttModifierBalance.ButtonRight.Increment = 1;
            this.sttModifierBalance.ButtonRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierBalance.ButtonRight.Location")));
            this.sttModifierBalance.ButtonRight.Name = "buttonRight";
            this.sttModifierBalance.ButtonRight.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonRight.NormalImage")));
            this.sttModifierBalance.ButtonRight.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierBalance.ButtonRight.PressedImage")));
            this.sttModifierBalance.ButtonRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierBalance.ButtonRight.Size")));
            this.sttModifierBalance.ButtonRight.TabIndex = ((int)(resources.GetObject("sttModifierBalance.ButtonRight.TabIndex")));
            // Applies the balance child's own resource entries, including its size and location.
            resources.ApplyResources(this.sttModifierBalance, "sttModifierBalance");
            this.sttModifierBalance.LabelLeft.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierBalance.LabelLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierBalance.LabelLeft.Dock")));
            this.sttModifierBalance.LabelLeft.Image = null;
            this.sttModifierBalance.LabelLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierBalance.LabelLeft.ImeMode")));
            this.sttModifierBalance.LabelLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierBalance.LabelLeft.Location")));
            this.sttModifierBalance.LabelLeft.Name = "labelLeft";
            this.sttModifierBalance.LabelLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierBalance.LabelLeft.Size")));
            this.sttModifierBalance.LabelLeft.TabIndex = ((int)(resources.GetObject("sttModifierBalance.LabelLeft.TabIndex")));
            this.sttModifierBalance.LabelLeft.Text = resources.GetString("sttModifierBalance.LabelLeft.Text");
            this.sttModifierBalance.LabelLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierBalance.LabelLeft.TextAlign")));
            this.sttModifierBalance.LabelRight.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierBalance.LabelRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierBalance.LabelRight.Dock")));
            this.sttModifierBalance.LabelRight.Image = null;
            this.sttModifierBalance.LabelRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierBalance.LabelRight.ImeMode")));
            this.sttModifierBalance.LabelRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierBalance.LabelRight.Location")));
            this.sttModifierBalance.LabelRight.Name = "labelRight";
            this.sttModifierBalance.LabelRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierBalance.LabelRight.Size")));
            this.sttModifierBalance.LabelRight.TabIndex = ((int)(resources.GetObject("sttModifierBalance.LabelRight.TabIndex")));
            this.sttModifierBalance.LabelRight.Text = resources.GetString("sttModifierBalance.LabelRight.Text");
            this.sttModifierBalance.LabelRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierBalance.LabelRight.TextAlign")));
            this.sttModifierBalance.Name = "sttModifierBalance";
            // 
            // sttModifierCompression
            // 
            this.sttModifierCompression.ButtonLeft.AutoIncrement = false;
            // The compression child is configured last and follows the identical pattern under its
            // own prefix.
            this.sttModifierCompression.ButtonLeft.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonLeft.DisabledImage")));
            this.sttModifierCompression.ButtonLeft.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonLeft.HoverImage")));
            this.sttModifierCompression.ButtonLeft.Image = null;
            this.sttModifierCompression.ButtonLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierCompression.ButtonLeft.ImeMode")));
            // Same -1 and +1 pairing as the other three children.
            this.sttModifierCompression.ButtonLeft.Increment = -1;
            this.sttModifierCompression.ButtonLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierCompression.ButtonLeft.Location")));
            this.sttModifierCompression.ButtonLeft.Name = "buttonLeft";
            this.sttModifierCompression.ButtonLeft.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonLeft.NormalImage")));
            this.sttModifierCompression.ButtonLeft.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonLeft.PressedImage")));
            this.sttModifierCompression.ButtonLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierCompression.ButtonLeft.Size")));
            this.sttModifierCompression.ButtonLeft.TabIndex = ((int)(resources.GetObject("sttModifierCompression.ButtonLeft.TabIndex")));
            this.sttModifierCompression.ButtonRight.AutoIncrement = false;
            this.sttModifierCompression.ButtonRight.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonRight.DisabledImage")));
            this.sttModifierCompression.ButtonRight.HoverImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonRight.HoverImage")));
            this.sttModifierCompression.ButtonRight.Image = null;
            this.sttModifierCompression.ButtonRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierCompression.ButtonRight.ImeMode")));
            this.sttModifierCompression.ButtonRight.Increment = 1;
            this.sttModifierCompression.ButtonRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierCompression.ButtonRight.Location")));
            this.sttModifierCompression.ButtonRight.Name = "buttonRight";
            this.sttModifierCompression.ButtonRight.NormalImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonRight.NormalImage")));
            this.sttModifierCompression.ButtonRight.PressedImage = ((System.Drawing.Image)(resources.GetObject("sttModifierCompression.ButtonRight.PressedImage")));
            this.sttModifierCompression.ButtonRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierCompression.ButtonRight.Size")));
            this.sttModifierCompression.ButtonRight.TabIndex = ((int)(resources.GetObject("sttModifierCompression.ButtonRight.TabIndex")));
            // Applies the compression child's own resource entries from the resource file.
            resources.ApplyResources(this.sttModifierCompression, "sttModifierCompression");
            this.sttModifierCompression.LabelLeft.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierCompression.LabelLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierCompression.LabelLeft.Dock")));
            this.sttModifierCompression.LabelLeft.Image = null;
            this.sttModifierCompression.LabelLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierCompression.LabelLeft.ImeMode")));
            this.sttModifierCompression.LabelLeft.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierCompression.LabelLeft.Location")));
            this.sttModifierCompression.LabelLeft.Name = "labelLeft";
            this.sttModifierCompression.LabelLeft.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierCompression.LabelLeft.Size")));
            this.sttModifierCompression.LabelLeft.TabIndex = ((int)(resources.GetObject("sttModifierCompression.LabelLeft.TabIndex")));
            this.sttModifierCompression.LabelLeft.Text = resources.GetString("sttModifierCompression.LabelLeft.Text");
            this.sttModifierCompression.LabelLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierCompression.LabelLeft.TextAlign")));
            this.sttModifierCompression.LabelRight.BackColor = System.Drawing.Color.Transparent;
            this.sttModifierCompression.LabelRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sttModifierCompression.LabelRight.Dock")));
            this.sttModifierCompression.LabelRight.Image = null;
            this.sttModifierCompression.LabelRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sttModifierCompression.LabelRight.ImeMode")));
            this.sttModifierCompression.LabelRight.Location = ((System.Drawing.Point)(resources.GetObject("sttModifierCompression.LabelRight.Location")));
            this.sttModifierCompression.LabelRight.Name = "labelRight";
            this.sttModifierCompression.LabelRight.Size = ((System.Drawing.Size)(resources.GetObject("sttModifierCompression.LabelRight.Size")));
            this.sttModifierCompression.LabelRight.TabIndex = ((int)(resources.GetObject("sttModifierCompression.LabelRight.TabIndex")));
            this.sttModifierCompression.LabelRight.Text = resources.GetString("sttModifierCompression.LabelRight.Text");
            this.sttModifierCompression.LabelRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sttModifierCompression.LabelRight.TextAlign")));
            // Last child configured; the container itself is set up next.
            this.sttModifierCompression.Name = "sttModifierCompression";
            // 
            // STTModifierContainer
            // 
            this.Controls.Add(this.sttModifierNoiseSuppression);
            this.Controls.Add(this.sttModifierCompression);
            this.Controls.Add(this.sttModifierBalance);
            this.Controls.Add(this.sttModifierLoudness);
            // Gives the root control its designer name before its own resources are applied.
            this.Name = "STTModifierContainer";
            // The special resource name for the root applies the container's own resource entries,
            // such as its size, after all children are in place.
            resources.ApplyResources(this, "$this");
            // Resumes layout without forcing an immediate layout pass; positions from the
            // resources stand until LayoutVisibleControls or a later layout changes them.
            this.ResumeLayout(false);

    }
    #endregion

    #endregion // Infrastructure
  }
}
