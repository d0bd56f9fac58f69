/*
 * Hosts a row of modifier controls, centred horizontally and vertically, over a rounded silver
 * band that carries ModifierText. ModifierControlCollection is a list view of the container's own
 * Controls, so every add goes through OnControlAdded. That handler scales the new control by the
 * last scale factor, lays out the row again and forwards the control's ModifierChanged,
 * ModifierEnter and ModifierLeave events. CreateModifiers clears the row, picks a gap and a
 * control type from the count and modifier type, and builds the controls while text drawing is
 * held back. LayoutControls runs again whenever item size, gap, container size, scaling or the set
 * of children changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ControlPaint = ZalleRo.AppPlatform.Gui.ControlPaint;

namespace ZalleRo.FittingApp.Fentanix
{
  public class ModifierContainer : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private Container components;
    /// <summary>
    /// While true, OnPaintBackground draws the band but not the text.
    /// </summary>
    private bool _animationEnabled;
    /// <summary>
    /// Holds the latest factor passed to ScaleControl, replaced each time rather than multiplied;
    /// it scales controls added later and the gap chosen in CreateModifiers.
    /// </summary>
    private SizeF _scale = new SizeF( 1f, 1f );
    private ModifierControlCollection _modifierControls;
    private string _modifierText;
    /// <summary>
    /// -1, or any value not above zero, leaves each control's own width or height unchanged in
    /// LayoutControls.
    /// </summary>
    private int _itemWidth = -1;
    private int _itemHeight = -1;
    private int _itemGap = 8;

    public ModifierContainer()
    {
      InitializeComponent();

      SetStyle( ControlStyles.UserPaint, true );
      SetStyle( ControlStyles.AllPaintingInWmPaint, true );
      SetStyle( ControlStyles.DoubleBuffer, true );
    }

    [Editor( typeof( System.ComponentModel.Design.CollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    [DefaultValue( null )]
    public ModifierControlCollection ModifierControls
    {
      get
      {
        if ( _modifierControls == null )
        {
          _modifierControls = new ModifierControlCollection( this );
        }

        return _modifierControls;
      }
    }

    [DefaultValue( -1 )]
    public int ItemWidth
    {
      get
      {
        return _itemWidth;
      }
      set
      {
        if ( _itemWidth != value )
        {
          _itemWidth = value;
          LayoutControls();
        }
      }
    }

    [DefaultValue( -1 )]
    public int ItemHeight
    {
      get
      {
        return _itemHeight;
      }
      set
      {
        if ( _itemHeight != value )
        {
          _itemHeight = value;
          LayoutControls();
        }
      }
    }

    [DefaultValue( 8 )]
    public int ItemGap
    {
      get
      {
        return _itemGap;
      }
      set
      {
        if ( _itemGap != value )
        {
          _itemGap = value;
          LayoutControls();
        }
      }
    }

    [Localizable( true )]
    [DefaultValue( null )]
    public string ModifierText
    {
      get
      {
        // An unset text falls back to the control's Name, which is why ShouldSerializeModifierText
        // tests the field and not the property.
        return _modifierText == null ? Name : _modifierText;
      }
      set
      {
        if ( _modifierText != value )
        {
          _modifierText = value;
          Invalidate( true );
        }
      }
    }

    /// <summary>
    /// ShouldSerialize and Reset methods named after a property follow the WinForms designer
    /// convention, so the designer stores ModifierText only when it was set explicitly.
    /// </summary>
    private bool ShouldSerializeModifierText()
    {
      return _modifierText != null;
    }

    public void ResetModifierText()
    {
      _modifierText = null;
      Invalidate();
    }

    private bool AnimationEnabled
    {
      get
      {
        return _animationEnabled;
      }
      set
      {
        _animationEnabled = value;
      }
    }

    /// <summary>
    /// Clear disposes the existing children before the new ones are created; each Add goes through
    /// OnControlAdded, so the row is laid out and repainted once per control.
    /// </summary>
    public void CreateModifiers( int numModifiers, Type modType )
    {
      AnimationEnabled = true;

      Clear();

      if ( numModifiers <= 3 )
      {
        ItemGap = 8;
      }
      else if ( numModifiers <= 6 )
      {
        ItemGap = 4;
      }
      else
      {
        ItemGap = 2;
      }

      // Scales the base gap by the stored width factor. For 5 modifiers at factor 1.5 the gap goes
      // from 4 to 6; at factor 1.25 a gap of 2 becomes Math.Round(2.5), which rounds to the even
      // 2.
      ItemGap = (int)Math.Round( ItemGap * _scale.Width );

      for ( int i = 0; i < numModifiers; ++i )
      {
        IModifierControl control;

        // The modifier type is checked before the count, so frequency and global compression
        // modifiers keep their own control type at any count; other types get the small control
        // only above six.
        if ( modType == typeof( IMFTFrequencyCompressionModifier ) )
        {
          control = new ModifierControlFrC();
        }
        else if ( modType == typeof(IMFTGlobalCompressionModifier) )
        {
          control = new ModifierControlWithIcon();
        }
        else if ( numModifiers <= 6 )
        {
          control = new ModifierControl();
        }
        else
        {
          control = new SmallModifierControl();
        }

        ModifierControls.Add( control );
      }

      // Refresh repaints at once with text drawing enabled again.
      AnimationEnabled = false;
      Refresh();
    }

    private Rectangle GetModifierTextRectangle( Graphics g )
    {
      int margin = 4;
      System.Drawing.StringFormat format = (System.Drawing.StringFormat)System.Drawing.StringFormat.GenericDefault.Clone();
      format.Alignment = System.Drawing.StringAlignment.Center;
      format.LineAlignment = System.Drawing.StringAlignment.Center;

      // Width 0 in MeasureString sets no wrapping limit; the measured text gets a 4-pixel margin
      // on each side.
      int textWidth = (int)Math.Ceiling( g.MeasureString( ModifierText, Font, 0, format ).Width ) + 2 * margin;

      // The span runs from the first child's left edge to the last child's right edge, which
      // relies on LayoutControls having placed the children left to right in collection order.
      int modWidth = Controls.Count > 0 ? Controls[Controls.Count - 1].Right - Controls[0].Left : 0;

      int width = Math.Max( textWidth, modWidth );

      int height = (int)Math.Ceiling( Font.GetHeight( g ) + 2 * 2 );

      // Example: in a 216×128 container with text 68 wide, children spanning 200 and a font 13
      // high, the band is 200 wide and 17 high at x 8, y 55; the returned rectangle is one pixel
      // narrower than the computed width.
      return new Rectangle( ( Width - width ) / 2, ( Height - height ) / 2, width - 1, height );
    }

    public void Clear()
    {
      ModifierControls.Clear();
    }

    protected override void OnPaintBackground( System.Windows.Forms.PaintEventArgs e )
    {
      base.OnPaintBackground( e );

      // Make sure, that in case of a fitting environment that doesn't support
      // cascading of compressors, no border around the modifier container is drawn.
      foreach ( var control in ModifierControls )
      {
        if ( control is ModifierControlFrC )
        {
          return;
        }
      }


      Graphics g = e.Graphics;

      Rectangle rect = GetModifierTextRectangle( g );

      Size radii = new Size( 6, 6 );

      using ( Brush background = new SolidBrush( Color.Silver ) )
      {
        using ( Pen pen = new Pen( Color.DarkGray ) )
        {
          using ( GraphicsPath gp = PaintShapes.CreateRoundedRectangle( rect, radii ) )
          {
            // The outline is drawn before the fill, and only the fill switches anti-aliasing on
            // and back off.
            ControlPaint.DrawRoundedRectangle( g, pen, rect, radii, SmoothingMode.Default, SmoothingMode.AntiAlias );
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            ControlPaint.FillGraphicsPath( g, background, gp );
            e.Graphics.SmoothingMode = SmoothingMode.Default;
          }
        }
      }

      // 'animation'
      if ( _animationEnabled )
      {
        return;
      }

      // The text is centred in the whole client area, which puts it at the band's centre because
      // the band is centred too.
      using ( Brush foreground = new SolidBrush( ForeColor ) )
      {
        g.DrawString( ModifierText, Font, foreground, ClientRectangle, new System.Drawing.StringFormat( System.Drawing.StringFormat.GenericDefault ) { Alignment = System.Drawing.StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center } );
      }
    }

    /// <summary>
    /// Positions and sizes the modifier buttons.
    /// </summary>
    private void LayoutControls()
    {
      SuspendLayout();

      if ( Controls.Count == 0 )
      {
        ResumeLayout();
        return;
      }

      // totalWidth counts a gap only between neighbours. Example: three 60-pixel controls with gap
      // 8 give 196; in a 216-wide container they start at 10, 78 and 146. A row wider than the
      // container gets a negative start and overflows both sides equally.
      int totalWidth = 0;
      int i;

      for ( i = 0; i < Controls.Count; i++ )
      {
        Control control = Controls[i];

        // Widths are applied in this first pass because the total depends on them; heights only
        // matter for the vertical centring in the second pass.
        if ( _itemWidth > 0 )
        {
          control.Width = _itemWidth;
        }

        totalWidth += control.Width + ( ( i < Controls.Count - 1 ) ? _itemGap : 0 );
      }

      int left = ( Width - totalWidth ) / 2;

      foreach ( Control control in Controls )
      {
        if ( _itemHeight > 0 )
        {
          control.Height = _itemHeight;
        }

        control.Left = left;
        control.Top = ( Height - control.Height ) / 2;

        left += control.Width + _itemGap;
      }

      ResumeLayout();
    }

    protected override void OnSizeChanged( EventArgs e )
    {
      base.OnSizeChanged( e );
      LayoutControls();
    }

    /// <summary>
    /// Does not call the base implementation. It scales its own bounds, item sizes and gap, then
    /// scales existing children itself, because ScaleChildren returns false so that the framework
    /// does not scale them.
    /// </summary>
    protected override void ScaleControl( SizeF factor, BoundsSpecified specified )
    {
      float dx = factor.Width;
      float dy = factor.Height;

      _scale = new SizeF( dx, dy );

      if ( _itemHeight > 0 )
      {
        _itemHeight = (int)Math.Round( _itemHeight * dy );
      }

      if ( _itemWidth > 0 )
      {
        _itemWidth = (int)Math.Round( _itemWidth * dx );
      }

      // The gap is scaled even at its default, unlike item sizes, which stay -1 when unset.
      _itemGap = (int)Math.Round( _itemGap * dx );

      SetBounds( (int)Math.Round( Location.X * dx ), (int)Math.Round( Location.Y * dy ),
        (int)Math.Round( Width * dx ), (int)Math.Round( Height * dy ) );

      ScaleModifiers( dx, dy );
      LayoutControls();
    }

    protected override bool ScaleChildren
    {
      get
      {
        return false;
      }
    }

    public void ScaleModifiers( float dx, float dy )
    {
      foreach ( Control modifier in ModifierControls )
      {
        modifier.Scale( new SizeF( dx, dy ) );
      }
    }

    private void Animate()
    {
      // Update paints any pending invalid area immediately, so each control added during
      // CreateModifiers shows up before the next is created.
      Update();
    }

    protected override void OnControlAdded( ControlEventArgs e )
    {
      base.OnControlAdded( e );

      // Controls added after scaling get the same factor as the existing ones; the default factor
      // of 1 by 1 leaves them unchanged.
      e.Control.Scale( _scale );

      LayoutControls();
      Animate();

      IModifierControl item = e.Control as IModifierControl;

      if ( item != null )
      {
        item.ModifierChanged += mc_ModifierChanged;
        item.ModifierEnter += mc_ModifierEnter;
        item.ModifierLeave += mc_ModifierLeave;
      }
    }

    protected override void OnControlRemoved( ControlEventArgs e )
    {
      base.OnControlRemoved( e );

      LayoutControls();
      Animate();

      IModifierControl item = e.Control as IModifierControl;

      if ( item != null )
      {
        // Unhooking here matches the hookup in OnControlAdded, so a removed or disposed control no
        // longer reaches the container's subscribers.
        item.ModifierChanged -= mc_ModifierChanged;
        item.ModifierEnter -= mc_ModifierEnter;
        item.ModifierLeave -= mc_ModifierLeave;
      }
    }

    public event ModifierChangedEventHandler ModifierChanged;

    public event EventHandler ModifierEnter;
    public event EventHandler ModifierLeave;

    /// <summary>
    /// The forwarders pass the original modifier as sender, so subscribers see which control
    /// changed, not the container.
    /// </summary>
    private void mc_ModifierChanged( object sender, ModifierChangedEventArgs e )
    {
      if ( ModifierChanged != null )
      {
        ModifierChanged( sender, e );
      }
    }

    private void mc_ModifierEnter( object sender, EventArgs e )
    {
      if ( ModifierEnter != null )
      {
        ModifierEnter( sender, e );
      }
    }

    private void mc_ModifierLeave( object sender, EventArgs e )
    {
      if ( ModifierLeave != null )
      {
        ModifierLeave( sender, e );
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if ( components != null )
        {
          components.Dispose();
        }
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
      this.Name = "ModifierContainer";
      this.Size = new System.Drawing.Size( 216, 128 );
    }
    #endregion
  }

  /// <summary>
  /// An IList view over the owner's Controls: every member reads or writes that collection, so
  /// Count and enumeration include any child, modifier or not.
  /// </summary>
  public class ModifierControlCollection : IList
  {
    private Control _owner;

    public ModifierControlCollection( Control owner )
    {
      _owner = owner;
    }

    /// <summary>
    /// IList property, collection indexer property.
    /// </summary>
    public IModifierControl this[int index]
    {
      get
      {
        // A child that is not an IModifierControl comes back as null rather than throwing.
        return _owner.Controls[index] as IModifierControl;
      }
    }

    /// <summary>
    /// Add a ModifierControl item to the end of the collection.
    /// </summary>
    public void Add( IModifierControl item )
    {
      _owner.Controls.Add( item as Control );
    }

    /// <summary>
    /// Remove all ModifierControl items from the collection.
    /// </summary>
    public void Clear()
    {
      // This removes and disposes every child control of the owner, not only the modifier controls.
      Control[] removed = new Control[_owner.Controls.Count];
      // References are copied out first because Controls.Clear empties the collection, and they
      // are still needed to dispose each control afterwards.
      _owner.Controls.CopyTo( removed, 0 );
      _owner.Controls.Clear();
      foreach ( Control control in removed )
      {
        control.Dispose();
      }
    }

    #region ICollection Membership

    /// <summary>
    /// Synchronized acsess to the collection class.
    /// </summary>
    public bool IsSynchronized
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// ICollection property, count of items returned as an integer.
    /// </summary>
    public int Count
    {
      get
      {
        return _owner.Controls.Count;
      }
    }

    /// <summary>
    /// IList member telling whether the owner's control collection is readonly.
    /// </summary>
    public bool IsReadOnly
    {
      get
      {

        return _owner.Controls.IsReadOnly;
      }
    }

    /// <summary>
    /// Copying collection to an array passed by ref.
    /// </summary>
    public void CopyTo( Array array, int index )
    {
      _owner.Controls.CopyTo( array, index );
    }

    /// <summary>
    /// Synchronization root; none is provided.
    /// </summary>
    public object SyncRoot
    {
      get
      {
        // No synchronisation object is offered, matching IsSynchronized returning false.
        return null;
      }
    }
    #endregion

    #region IEnumerable Membership
    /// <summary>
    /// IEnumerable methods.  Returns a temporary enumerator.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return _owner.Controls.GetEnumerator();
    }
    #endregion

    #region IList Membership
    object IList.this[int index]
    {
      get
      {
        return ( (IList)_owner.Controls )[index];
      }
      set
      {
        ( (IList)_owner.Controls )[index] = value;
      }
    }

    /// <summary>
    /// IList method. Removes the item at the given index.
    /// </summary>
    public void RemoveAt( int index )
    {
      ( (IList)_owner.Controls ).RemoveAt( index );
    }

    /// <summary>
    /// IList method. Inserts an item at the given index.
    /// </summary>
    public void Insert( int index, Object value )
    {
      ( (IList)_owner.Controls ).Insert( index, value );
    }

    /// <summary>
    /// IList method. Removes the given item.
    /// </summary>
    public void Remove( Object value )
    {
      ( (IList)_owner.Controls ).Remove( value );
    }

    /// <summary>
    /// IList method.  Seek for control exsisting within collection.
    /// </summary>
    public bool Contains( Object value )
    {
      return ( (IList)_owner.Controls ).Contains( value );
    }

    /// <summary>
    /// IList method.  Searches for the item, returns int.
    /// </summary>
    public int IndexOf( Object value )
    {
      return ( (IList)_owner.Controls ).IndexOf( value );
    }

    int IList.Add( object value )
    {
      return ( (IList)_owner.Controls ).Add( value );
    }

    public bool IsFixedSize
    {
      get
      {
        return ( (IList)_owner.Controls ).IsFixedSize;
      }
    }
    #endregion
  }
}
