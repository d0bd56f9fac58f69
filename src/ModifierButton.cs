/*
 * Turns a bitmap button into a step modifier: a left press starts a step count, and a click
 * reports that count through ModifierChanged. OnMouseDown sets _steps to Increment. When
 * AutoIncrement is on, it also starts a 500 ms timer whose ticks raise the count and show it in a
 * floating message beside the cursor. StopTimer closes that message and unhooks the tick handler.
 * It runs before each new press, on leave, on a left release outside the button, before
 * ModifierChanged is raised and on disposal. ModifierEnter and ModifierLeave report the pointer
 * entering and leaving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
  public class ModifierButton : BitmapButton
  {
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// _steps is the value the next click reports; _ticks counts timer ticks since the last press.
    /// </summary>
    private int _steps;
    private int _ticks;
    private System.Windows.Forms.Timer _stepTimer = new System.Windows.Forms.Timer();
    private int _increment = 1;
    private bool _autoIncrement = true;

    public ModifierButton()
    {
      InitializeComponent();
    }

    public event ModifierChangedEventHandler ModifierChanged;

    public event EventHandler ModifierEnter;
    public event EventHandler ModifierLeave;


    public int Increment
    {
      get
      {
        return _increment;
      }
      set
      {
        _increment = value;
      }
    }

    [DefaultValue(true)]
    public bool AutoIncrement
    {
      get
      {
        return _autoIncrement;
      }
      set
      {
        if ( _autoIncrement != value )
        {
          _autoIncrement = value;
        }
      }
    }

    /// <summary>
    /// Each call subscribes the tick handler again, so it must be paired with StopTimer;
    /// OnMouseDown calls StopTimer first to keep a single subscription.
    /// </summary>
    private void StartTimer( int startValue )
    {
      _steps = startValue;

      if ( _autoIncrement )
      {
        _ticks = 0;
        _stepTimer.Interval = 500;
        _stepTimer.Tick += new EventHandler( _stepTimer_Tick );
        _stepTimer.Start();
      }
    }

    /// <summary>
    /// The count is recomputed, not added to: with Increment 2 the ticks at 0.5 s, 1 s and 1.5 s
    /// give 2, 4 and 6, so the first tick repeats the value set on press.
    /// </summary>
    private void _stepTimer_Tick( object sender, EventArgs e )
    {
      _ticks++;
      _steps = _ticks * _increment;

      ShowSteps();
    }

    private void StopTimer()
    {
      if ( _autoIncrement )
      {
        FloatingMessage.Close();
        _stepTimer.Stop();
        _stepTimer.Tick -= new EventHandler( _stepTimer_Tick );
      }
    }

    private void ShowSteps()
    {
      // Only positive counts get an explicit plus; a negative Increment already prints its minus,
      // e.g. -3, and zero prints 0.
      string text = _steps > 0 ? "+" : "";
      text += _steps.ToString();
      FloatingMessage.Show( text, new Rectangle( Control.MousePosition + new Size( 15, 15 ), Size.Empty ), false );
    }


    private void CheckMouseUp( object sender, MouseEventArgs e )
    {
      Control control = (Control)sender;

      // The release point is in the sender's coordinates, so a point outside its client area means
      // the press ended away from the control.
      if ( !control.ClientRectangle.Contains( e.X, e.Y ) )
      {
        StopTimer();
      }
    }

    protected override void OnClick( EventArgs e )
    {
      base.OnClick( e );
      // Reports whatever _steps holds at click time; with AutoIncrement off no timer runs, so that
      // is the Increment set on press.
      OnModifierChanged( new ModifierChangedEventArgs( _steps ) );
    }

    protected override void OnMouseDown( MouseEventArgs e )
    {
      base.OnMouseDown( e );

      StopTimer();

      if ( e.Button == MouseButtons.Left )
      {
        StartTimer( _increment );
      }
    }

    protected override void OnMouseEnter( EventArgs e )
    {
      base.OnMouseEnter( e );

      OnModifierEnter();
    }

    protected override void OnMouseLeave( EventArgs e )
    {
      base.OnMouseLeave( e );

      StopTimer();
      OnModifierLeave();
    }

    protected override void OnMouseUp( MouseEventArgs e )
    {
      base.OnMouseUp( e );

      if ( e.Button == MouseButtons.Left )
      {
        // A left release outside the button stops counting here without raising ModifierChanged.
        if ( !ClientRectangle.Contains( e.X, e.Y ) )
        {
          StopTimer();
        }
      }
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if ( _stepTimer != null )
        {
          // Stopping first also closes the floating message and removes the tick handler before
          // the timer is disposed.
          StopTimer();
          _stepTimer.Dispose();
        }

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
      this.components = new System.ComponentModel.Container();
    }
    #endregion

    protected virtual void OnModifierChanged( ModifierChangedEventArgs e )
    {
      StopTimer();

      if ( ModifierChanged != null )
      {
        ModifierChanged(this, e);
      }
    }


    protected virtual void OnModifierEnter()
    {
      if ( ModifierEnter != null )
      {
        ModifierEnter(this, EventArgs.Empty);
      }
    }

    protected virtual void OnModifierLeave()
    {
      if ( ModifierLeave != null )
      {
        ModifierLeave(this, EventArgs.Empty);
      }
    }
  }

  /// <summary>
  /// Carries the step count of one click, signed as Increment makes it.
  /// </summary>
  public class ModifierChangedEventArgs : EventArgs
  {
    private int _steps;

    public ModifierChangedEventArgs( int steps )
    {
      _steps = steps;
    }

    public int Steps
    {
      get
      {
        return _steps;
      }
    }
  }
}
