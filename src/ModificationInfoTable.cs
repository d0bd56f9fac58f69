using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
  /// <summary>
  /// Control that displays modification info by displaying parameter and values.
  /// This is a sequence of <see cref="ModificationInfo"/> controls plus a header row.
  /// Only one instance of this table will exist in the main app GUI and multiple
  /// modification info controls are added to it. (<see cref="AddModificationInfo"/>)
  /// </summary>
  /// <seealso cref="ModificationInfo"/>
  public class ModificationInfoTable : UserControl
  {
    private System.ComponentModel.Container components;
    /// <summary>
    /// Big header info with name and values. usually only has a name.
    /// </summary>
    private ModificationInfo _bigHeader;
    /// <summary>
    /// Small header info with name and values
    /// </summary>
    private ModificationInfo _smallHeader;
    /// <summary>
    /// parameter description (underneath the table).
    /// </summary>
    private Label _description;
    private string[] _headerkHz;

    /// <summary>
    /// If true, layout is recalculated when the control is drawn.
    /// </summary>
    private bool _layoutDirty = true;


    /// <summary>
    /// Maps name to control.
    /// </summary>
    private Hashtable _table = new Hashtable();

    /// <summary>
    /// Header text for frequency range.
    /// </summary>
    private string[] _headerFrequencyRange = new string[] { GuiStrings.GetString("ModificationInfo.HeaderFrequencyRange") };

    /// <summary>
    /// Header text when there is no frequency range: from-to.
    /// </summary>
    private string[] _headerFromTo = new string[] { GuiStrings.GetString("ModificationInfo.HeaderFrom"), GuiStrings.GetString("ModificationInfo.HeaderTo") };

    /// <summary>
    /// Header text for the parameter column
    /// </summary>
    private string _headerParameters = GuiStrings.GetString("ModificationInfo.HeaderParameters");


    /// <summary>
    /// New instance of the table
    /// </summary>
    public ModificationInfoTable()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);


    }

    /// <summary>
    /// Removes all modification info rows from the table and
    /// removes all related controls.
    /// </summary>
    public void ClearModifications()
    {
      // Rows are removed and disposed first so that only the header controls are still left to
      // take out of the control collection.
      CleanUp();

      // removing headers from control
      if ( _smallHeader != null )
      {
        this.Controls.Remove(_smallHeader);
      }
      if ( _bigHeader != null )
      {
        this.Controls.Remove(_bigHeader);
      }
      if ( _description != null )
      {
        // The description label is kept as a child but emptied; CenterInParent still reads its
        // height, so it must not be removed.
        _description.Text = "";
      }
    }

    /// <summary>
    /// Empties modification values and parameter description.
    /// All modification controls will be kept, only values and texts will be emptied.
    /// </summary>
    public void EmptyModifications()
    {
      // Rows stay in the table and as child controls, so a later AddModificationInfo with the same
      // name updates them in place instead of creating new ones.
      foreach ( ModificationInfo modificationInfo in _table.Values )
      {
        modificationInfo.EmptyValues();
        modificationInfo.EmptyName();
      }

      // removing the small header from control
      if ( _smallHeader != null )
      {
        this.Controls.Remove(_smallHeader);
      }
      if ( _description != null )
      {
        // A single space rather than an empty string is written here, unlike ClearModifications.
        _description.Text = " ";
      }
    }


    /// <summary>
    /// Removes all related controls
    /// </summary>
    private void CleanUp()
    {
      // Each row is taken out of Controls before it is disposed, and the table is cleared only
      // after the loop because it is being enumerated.
      foreach ( ModificationInfo modificationInfo in _table.Values )
      {
        this.Controls.Remove(modificationInfo);
        modificationInfo.Dispose();
      }

      _table.Clear();
    }

    /// <summary>
    /// Shows the modifications of one side: one row per parameter (key: parameter name, value:
    /// its values per frequency band) under headers naming the bands in kHz; the description
    /// label below the table is the one given.
    /// </summary>
    public void SetModifications(Hashtable modifications, int[][] frequencyRange, Label description)
    {
      _description = description;

      // One kHz header per band, e.g. 500-1000 Hz gives "0.5-1.0"; without bands the from/to
      // headers are shown.
      if ( frequencyRange != null && frequencyRange.Length > 0 )
      {
        _headerkHz = new string[frequencyRange.Length];
        for ( int i = 0; i < frequencyRange.Length; i++ )
        {
          _headerkHz[i] = (frequencyRange[i][0] / 1000.0).ToString("0.0") + "-" + (frequencyRange[i][frequencyRange[i].Length - 1] / 1000.0).ToString("0.0");
        }
        AddBigHeader(_headerParameters, _headerFrequencyRange);
      }
      else
      {
        _headerkHz = _headerFromTo;
        AddBigHeader(_headerParameters, null);
      }
      AddSmallHeader();
      _smallHeader.Values = _headerkHz;

      if ( modifications != null )
      {
        foreach ( DictionaryEntry entry in modifications )
        {
          AddModificationInfo((string)entry.Key, (string[])entry.Value);
        }
      }
      _layoutDirty = true;
      Invalidate(true);
    }

    /// <summary>
    /// Adds a row to the list of modification infos used for output of the modification values
    /// of a fitting parameter.
    /// </summary>
    /// <param name="param"></param>
    /// <param name="values"></param>
    public void AddModificationInfo(string param, string[] values)
    {
      // Update values if row with parameter name exists
      if ( _table.ContainsKey(param) )
      {
        // The key is the parameter name, so a duplicate name replaces the values of the existing
        // row and adds no second row.
        ModificationInfo updateInfo = _table[param] as ModificationInfo;
        updateInfo.ParamName = param;
        updateInfo.Values = values;
      }

      // Add new row
      else
      {
        ModificationInfo modificationInfo = new ModificationInfo();
        modificationInfo.Parent = this;
        modificationInfo.ParamName = param;
        modificationInfo.Values = values;

        // Rows are laid out in the order of the control collection, so the order of the calls here
        // is the order they are displayed in.
        this.Controls.Add(modificationInfo);
        _table.Add(param, modificationInfo);

        // Only a new row changes the layout; an update keeps the row count and leaves the dirty
        // flag alone.
        _layoutDirty = true;
      }

    }

    /// <summary>
    /// Adds the header below the big header. It is nothing more than
    /// in line with the modifier row.
    /// The header has an empty name and the kHz values.
    /// </summary>
    public void AddSmallHeader()
    {
      // The small header is created once and reused; after ClearModifications or
      // EmptyModifications it is only added back to Controls.
      if ( _smallHeader == null )
      {
        _smallHeader = new ModificationInfo();
        _smallHeader.Parent = this;
        _smallHeader.BackColor = Color.Transparent;
        _smallHeader.Font = new Font(_smallHeader.Font.FontFamily, _smallHeader.Font.Size - 1);

        // header with empty name and 'header kHz'-values
        _smallHeader.ParamName = "";
        // This takes the header values as they are when it is first created; later changes are not
        // picked up by an existing header.
        _smallHeader.Values = _headerkHz;
      }

      // make sure the header is displayed
      if ( !this.Controls.Contains(_smallHeader) )
      {
        this.Controls.Add(_smallHeader);
      }
    }

    /// <summary>
    /// Adds the header on top of the table to describe the 'small' header.
    /// This header sits exactly above the kHz values and does not fill the
    /// whole width. this header is designed for the etimed modifier.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="values"></param>
    public void AddBigHeader(string name, string[] values)
    {
      // this is the first header - create the object
      if ( _bigHeader == null )
      {
        _bigHeader = new ModificationInfo();
        _bigHeader.Parent = this;
        _bigHeader.BackColor = Color.Transparent;
        // The font keeps its family and size and only adds bold to whatever style it already had.
        _bigHeader.Font = new Font(_bigHeader.Font, _bigHeader.Font.Style | FontStyle.Bold);
      }

      _bigHeader.ParamName = name;
      _bigHeader.Values = values;

      if ( !this.Controls.Contains(_bigHeader) )
      {
        this.Controls.Add(_bigHeader);
      }
    }


    /// <summary>
    /// Updates the layout if it is dirty.
    /// </summary>
    private void UpdateLayout()
    {
      if ( _layoutDirty )
      {
        RecalcLayout();
      }
    }


    /// <summary>
    /// Arranges all rows from top to bottom, recalcs the height of the table.
    /// And centered in parent control.
    /// </summary>
    private void RecalcLayout()
    {
      // The count includes the headers, so a table with only headers is still laid out.
      int nFBs = this.Controls.Count;
      if ( nFBs > 0 )
      {
        int top = 2;
        int left = 2;

        // proceed vertically and align all rows
        if ( _bigHeader != null )
        {
          _bigHeader.Left = left;
          _bigHeader.Top = top;
          _bigHeader.Width = this.Width - 2 * left;
          // The big header adds no gap below itself, unlike the data rows, which each add 4
          // pixels.
          top += _bigHeader.Height;
          _bigHeader.RecalcLayout();
        }

        // The big header is positioned even when it is not a child any more, but the small header
        // is skipped when it is hidden.
        if ( _smallHeader != null && _smallHeader.Visible )
        {
          _smallHeader.Left = left;
          _smallHeader.Top = top;
          _smallHeader.Width = this.Width - 2 * left;
          top += _smallHeader.Height;
          _smallHeader.RecalcLayout();
        }

        for ( int i = 0; i < nFBs; i++ )
        {
          ModificationInfo modInfo = this.Controls[i] as ModificationInfo;
          // Headers are excluded here because they were already placed above; without this they
          // would be placed a second time below them.
          if ( modInfo != null && !modInfo.Equals(_smallHeader) && !modInfo.Equals(_bigHeader) )
          {
            modInfo.Left = left;
            modInfo.Top = top;
            modInfo.Width = this.Width - 2 * left;
            top += modInfo.Height + 4;
            modInfo.RecalcLayout();
          }
        }

        // The height is the end of the last row including its 4-pixel gap, e.g. two rows of height
        // 20 under a 20-pixel header give 2+20+24+24 = 70.
        this.Height = top;

        // centered in parent, as the size has been calculated.
        CenterInParent();
      }

      // This runs even when there are no controls, so the dirty flag is always reset after a
      // recalculation.
      Invalidate(true);
      _layoutDirty = false;
    }


    /// <summary>
    /// Table is centered in the parent, that is in the modification info workarea.
    /// </summary>
    private void CenterInParent()
    {
      Size parentSize = this.Parent.Size;

      // The table and the description with a 4-pixel gap are centred together vertically, e.g.
      // parent 300, table 70, description 20 gives Top = (300-70-20-4)/2 = 103.
      this.Top = (parentSize.Height - this.Height - _description.Height - 4) / 2;
      this.Left = (parentSize.Width - this.Width) / 2;

      // The description is placed below the table, with its width 6 pixels narrower and inset by 2
      // pixels.
      _description.Left = this.Left + 2;
      _description.Width = this.Width - 6;
      _description.Top = this.Bottom + 4;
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
      // 
      // ModificationInfoTable
      // 
      this.Name = "ModificationInfoTable";
      this.Size = new System.Drawing.Size(304, 176);
      this.Resize += new System.EventHandler(this.OnResize);
    }
    #endregion
    /// <summary>
    /// Every resize forces a full relayout, so the width of each row follows the width of the
    /// table.
    /// </summary>
    public void OnResize(object sender, EventArgs e)
    {
      _layoutDirty = true;
      UpdateLayout();
      Invalidate();
    }

  }
  /// <summary>
  /// Holder of a key and its values (modifiers)
  /// </summary>
  class ModificationEntry
  {
    private string _key;
    private string[] _values;

    public ModificationEntry(string key, string[] values)
    {
      _key = key;
      _values = values;
    }

    public string Key
    {
      get
      {
        return _key;
      }
    }

    public string[] Values
    {
      get
      {
        return _values;
      }
    }
  }
}
