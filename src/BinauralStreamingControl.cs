/*
 * A WinForms user control that lets the user pick the direction-selection-by-toggle value of the
 * binaural streaming feature for a program, and sends the choice back through a facade command.
 * Init decides whether the control is visible, then labels, fills and preselects the combo box.
 * The _controlsInit flag keeps the selection handler from sending commands until Init has
 * finished, and again while Refresh realigns the selection with the feature's current value. Each
 * handler and property finds the feature again from the currently selected program instead of
 * keeping it.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
  public class BinauralStreamingControl : UserControl
  {
    /// <summary>
    /// Starts false, so selection changes made while the control is being built are ignored.
    /// Refresh clears it for a moment so that its own selection changes do not send a command.
    /// </summary>
    private bool _controlsInit;
    private System.ComponentModel.IContainer components;
    private ZalleRo.AppPlatform.Gui.Label label1;
    private ZalleRo.AppPlatform.Gui.ImageComboBox comboBoxA;
    private System.Windows.Forms.ToolTip toolTip1;

    #region constructors

    public BinauralStreamingControl()
    {
      InitializeComponent();
    }

    #endregion

    #region public methods

    /// <summary>
    /// The control is shown only when the program has one of the two streaming features and its ID
    /// is in the user-selected toggle list. With a null program the visibility is left as it was,
    /// but the control is still marked initialised.
    /// </summary>
    public void Init(IProgramNode program)
    {
      bool showDirectTouch = false;
      IProgramManagerNode programManager = FittingUtils.CurrentPatient.ProgramManagerNode;

      if (program != null)
      {
        // The B feature is assigned to an A variable, so either type can be held here. A is tried
        // first.
        IBinauralStreamingManualProgA featureManualStream = (program as IFeatureAccess).GetFeature<IBinauralStreamingManualProgA>();
        if (featureManualStream == null)
        {
          featureManualStream = (program as IFeatureAccess).GetFeature<IBinauralStreamingManualProgB>();
        }

        // A linear search of the toggle list. For example, with the list {3, 5} and a program ID
        // of 5 the flag becomes true.
        foreach (ushort toggleProgram in programManager.ProgToggleUserSelected)
        {
          if (toggleProgram == program.ProgramID)
          {
            showDirectTouch = true;
            break;
          }
        }

        IProgramNode comTel2ProgNode = null;
        IProgramItem progItem = programManager.GetProgramItem(ProgramSelectorID.ComTel);

        if (progItem != null && !progItem.IsNoneProgram)
        {
          comTel2ProgNode = programManager.GetProgram(ProgramSelectorID.ComTel);
          if (comTel2ProgNode != null)
          {
            int id1 = comTel2ProgNode.ProgramID;
            int id2 = program.ProgramID;
          }
        }
       
        if (featureManualStream != null && showDirectTouch != false)
        {
          this.PrepareCombobox(this.comboBoxA, this.label1, program);
          IEnumValueRange range;
          // The preferred range is the dynamic range of the AMST_DIR_TOGGLE parameter on the B
          // feature. The feature's own parameter range is used instead when that lookup does not
          // give an enum range or when the program's base type is None.
          range = (program.GetFeatureParamDynamicRange(typeof(IBinauralStreamingManualProgB), HIModelDefs.EParams.AMST_DIR_TOGGLE.ToString())) as IEnumValueRange;
          if (range == null || program.ProgramItem.BaseType == ProgramTypeBaseType.None)
          {
            range = featureManualStream.DirectionSelectionByToggle.DynamicRange;
          }

          // The range's default value only decides which entry gets the image. The selected entry
          // comes from the parameter's current value.
          this.FillCombobox(this.comboBoxA, featureManualStream.DirectionSelectionByToggle,
                            range.DefaultValue);
          this.Visible = true;
        }
        else
        {
          this.Visible = false;
        }
      }
      _controlsInit = true;
    }

    #endregion

    #region private

    private void PrepareCombobox(ImageComboBox combobox, ZalleRo.AppPlatform.Gui.Label label, IProgramNode program)
    {
      // prepare label
      string strDirectionLabel = GuiStrings.GetString("Text.DirectionSelectionByToggle");
      // A label of 42 characters or more is cut to its first 40 characters, so a 50-character
      // string shows 40 characters. A 41-character string is shown in full.
      if (strDirectionLabel.Length < 42)
      {
        label.Text = strDirectionLabel;
      }
      else
      {
        label.Text = strDirectionLabel.Substring(0, 42 - 2);
      }

      label.Visible = true;

      // prepare combobox
      combobox.Items.Clear();
      combobox.Enabled = true;

      combobox.DisplayMember = "Value";
      combobox.ValueMember = "Key";
      // Holds one image at index 0, which FillCombobox gives only to the default entry.
      ImageList imagelist = new ImageList();
      imagelist.Images.Add(ToolBarImageSet16.GetImage(ToolBarImageSet16.Target));

      combobox.ImageList = imagelist;
    }

    /// <summary>
    /// Each value in the parameter's dynamic range becomes an entry with the localized "Text." +
    /// value text, and the raw value is kept as the tag.
    /// </summary>
    private void FillCombobox(ImageComboBox combobox, IEnumParam param, string defaultValue)
    {
      // Stays at -1 when the current value is not in the list, so the combo box then shows no
      // selection.
      int selectedIndex = -1;
      foreach (string enumValue in param.DynamicRange.Values)
      {
        string description = GuiStrings.GetString("Text." + enumValue);

        ImageComboBoxItem item = new ImageComboBoxItem(description, (defaultValue == enumValue) ? 0 : -1, defaultValue == enumValue, combobox.ForeColor, enumValue);

        int index = combobox.Items.Add(item);

        // If a value occurs twice, the last matching entry is the one selected.
        if (param.Value == enumValue)
        {
          selectedIndex = index;
        }
      }

      combobox.SelectedIndex = selectedIndex;
      combobox.Visible = true;
    }
    
    #endregion
    
    #region events
	  
    private void comboBoxA_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_controlsInit == false || comboBoxA.SelectedItem == null)
      {
        return;
      }

      // The tag holds the raw enum value, and that value is what gets written to the feature.
      ListEntry ent = new ListEntry(((ImageComboBoxItem)comboBoxA.SelectedItem).Tag.ToString(),
                                    ((ImageComboBoxItem)comboBoxA.SelectedItem).Text.ToString());

      // The command caller is disposed when the using block ends, whether or not a feature was
      // found.
      using (ICommandCaller commandCaller = CommonData.FacadeRoot.Command(Command.SetBinauralStreamingManual, FittingTools.Fittings.Sides, false))
      {
        IBinauralStreamingManualProgA feature = null;

        // The program here is the one selected now, which may not be the program that was passed
        // to Init.
        if (CurrentSelectedProgram != null)
        {
          feature = (CurrentSelectedProgram as IFeatureAccess).GetFeature<IBinauralStreamingManualProgA>();
          if (feature == null)
          {
            feature = (CurrentSelectedProgram as IFeatureAccess).GetFeature<IBinauralStreamingManualProgB>();
          }
        }

        if (feature != null)
        {
          feature.SetDirectionSelectionByToggle(Convert.ToString(ent.Key));
          FALogHelper.TraceCommand(this, "SelectedIndexChanged", null, "SetDirectionSelectionByToggle", ent.Key);
        }
      }

      // Runs even when no feature was found and nothing was set.
      FittingTools.NotifyFittingChanged(this);
    }


    #endregion

    #region method refresh, that refreshes the state of the DirectTouch component 

    /// <summary>
    /// Calls Control.Refresh to redraw, and then, if asked, moves the combo box selection to the
    /// feature's current value.
    /// </summary>
    public void Refresh(bool refreshSelectedComboBoxItem)
    {
      base.Refresh();

      if (Enabled)
      {
        comboBoxA.BackColor = System.Drawing.Color.White;  
      }
      
      IBinauralStreamingManualProgA feature = null;

      if (CurrentSelectedProgram != null)
      {
        feature = ( CurrentSelectedProgram as IFeatureAccess).GetFeature<IBinauralStreamingManualProgA>();
        if (feature == null)
        {
          feature = (CurrentSelectedProgram as IFeatureAccess).GetFeature<IBinauralStreamingManualProgB>();
        }
      }

      if (feature != null)
      {
        if (refreshSelectedComboBoxItem)
        {
          IEnumParam directionByToggle = feature.DirectionSelectionByToggle;
          _controlsInit = false;
          // When the control is enabled, the entry whose tag matches the current value is selected
          // and the loop stops. If nothing matches, the selection is left unchanged. When it is
          // disabled, the selection is cleared for each entry with the handler detached, so no
          // event runs.
          foreach (ImageComboBoxItem comboBoxItem in comboBoxA.Items)
          {
            if (Enabled)
            {
              if (comboBoxItem.Tag.ToString() != directionByToggle.Value)
              {
                continue;
              }
              comboBoxA.SelectedItem = comboBoxItem;
              break;
            }
            comboBoxA.SelectedIndexChanged -= comboBoxA_SelectedIndexChanged;
            comboBoxA.SelectedIndex = -1;
            comboBoxA.SelectedIndexChanged += comboBoxA_SelectedIndexChanged;
          }
          _controlsInit = true;

        }
      }
    }

    #endregion

    #region public properties

    /// <summary>
    /// Looked up again on every access from the selected program ID, which is cast to ushort.
    /// </summary>
    private IProgramNode CurrentSelectedProgram
    {
      get
      {
        return FittingUtils.CurrentFitting.GetProgramNode((ushort)FittingTools.SelectedProgramID);
      }
    }

    public bool IsDirectTouchEnabled
    {
      get
      {
        IBinauralStreamingManualProgA feature = null;

        if (CurrentSelectedProgram != null)
        {
          feature = (CurrentSelectedProgram as IFeatureAccess).GetFeature<IBinauralStreamingManualProgA>();
          if (feature == null)
          {
            feature = (CurrentSelectedProgram as IFeatureAccess).GetFeature<IBinauralStreamingManualProgB>();
          }
        }

        // True only when the feature exists and its value is exactly "On", using an ordinal,
        // case-sensitive comparison.
        return feature != null && string.Equals(feature.DirectionSelectionByToggle.Value, "On");
      }
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinauralStreamingControl));
        this.label1 = new ZalleRo.AppPlatform.Gui.Label();
        this.comboBoxA = new ZalleRo.AppPlatform.Gui.ImageComboBox();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxA)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Image = null;
        this.label1.Name = "label1";
        // 
        // comboBoxA
        // 
        resources.ApplyResources(this.comboBoxA, "comboBoxA");
        this.comboBoxA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxA.FormattingEnabled = true;
        this.comboBoxA.Name = "comboBoxA";
        this.comboBoxA.SelectedIndexChanged += new System.EventHandler(this.comboBoxA_SelectedIndexChanged);
        // 
        // BinauralStreamingControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.label1);
        this.Controls.Add(this.comboBoxA);
        this.Name = "BinauralStreamingControl";
        resources.ApplyResources(this, "$this");
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxA)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
  }
}
