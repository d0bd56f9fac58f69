/*
 * A dialog that lets the user switch the active fitting mode kept in the preferences node, and
 * explains why a switch is being proposed. It can also preview the preferences of the mode being
 * chosen. The combo box lists every mode except the active one, and its selection drives the
 * preference preview, the switch-to label and the layout. UpdateLayout stacks the visible controls
 * from the top and resizes the client area to fit them. On OK the mode is switched inside a
 * FittingModeChanged command and existing fittings are recalculated when ForceRecalculate is set.
 * The proposal is then remembered and the change is logged, with any logging failure swallowed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Gui = ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
  public class FormChangeFittingMode:FormDialogBase
  {
    private IPreferencesNode _prefNode;
    private Gui.Button buttonCancel;
    private Gui.Button buttonOK;
    private IContainer components;
    /// <summary>
    /// While false, the combo box is hidden and the bold _labelSwitchToMode shows the selected mode
    /// instead; change it through ModeIsProposed so both controls are refreshed.
    /// </summary>
    private bool _modeIsProposed;
    private Gui.Label labelSwitchReason;
    private Gui.Panel panelSelection;
    private Gui.Label labelWarning;
    private Gui.ComboBox comboBoxFittingMode;
    /// <summary>
    /// Starts true; together with existing fittings it decides both whether labelWarning is shown
    /// and whether OK recalculates.
    /// </summary>
    private bool _forceRecalculate = true;
    private Gui.Label labelFittingMode;
    private Gui.Button buttonShowHidePrefs;
    private FittingPreferencesControl fittingPreferencesControl1;
    private Gui.CheckBox checkBoxProposeFittingMode;
    /// <summary>
    /// Built in code, not by the designer, and given the combo box's parent and bounds so the two
    /// can swap visibility in the same place.
    /// </summary>
    private Gui.Label _labelSwitchToMode;
    private bool _showOnlyAgeBasedModesInDropDown;
    private ModeSwitchReason _switchReason;
    private Gui.Label labelJuniorModeHelp;
    /// <summary>
    /// Starts false, so the preferences control stays hidden and unloaded until buttonShowHidePrefs
    /// is first clicked.
    /// </summary>
    private bool _showPreferences;
    public FormChangeFittingMode(bool showOnlyAgeBasedModesInDropDown)
    {
      InitializeComponent();
      _prefNode = CommonData.FacadeRoot.GetPreferencesNode();
      // Must be assigned before InitControls, which reads it while filling the list; the
      // parameterless constructor leaves it false.
      _showOnlyAgeBasedModesInDropDown = showOnlyAgeBasedModesInDropDown;
      InitControls();
    }

    public FormChangeFittingMode()
    {
      InitializeComponent();
      _prefNode = CommonData.FacadeRoot.GetPreferencesNode();
      InitControls();
    }

    private void InitControls()
    {
      comboBoxFittingMode.Hide();
      var items = new List<ListEntry>();
      var currFitMode = _prefNode.ActiveFittingMode;
      // Skips the active mode, and skips Custom when only age-based modes are wanted. For example,
      // with four modes, one of them active and filtering on, two or three entries remain,
      // depending on whether Custom is the active one.
      foreach (var fitMode in FittingMode.GetValues()) {
        if (fitMode != currFitMode)
          if (fitMode != FittingMode.Custom || !_showOnlyAgeBasedModesInDropDown)
            items.Add(new ListEntry(GuiStrings.GetString(fitMode), fitMode));
      }
      // Each ListEntry shows its localized name through Key and carries the FittingMode through
      // Value, which SelectedMode casts back.
      comboBoxFittingMode.DisplayMember = "Key";
      comboBoxFittingMode.ValueMember = "Value";
      comboBoxFittingMode.DataSource = items;
      // The handler is attached only after this, so selecting the first entry here does not
      // trigger the refresh chain; InitControls calls the updates itself below.
      comboBoxFittingMode.SelectedIndex = 0;
      comboBoxFittingMode.SelectedValueChanged += comboBoxFittingMode_SelectedValueChanged;

      _labelSwitchToMode = new Gui.Label();
      _labelSwitchToMode.Hide();
      comboBoxFittingMode.Parent.Controls.Add(_labelSwitchToMode);
      _labelSwitchToMode.AutoSize = false;
      _labelSwitchToMode.Bounds = comboBoxFittingMode.Bounds;
      _labelSwitchToMode.TextAlign = ContentAlignment.MiddleLeft;
      _labelSwitchToMode.FontStyle = FontStyle.Bold;

      UpdateControlSwitchToMode();
      UpdateLabelFittingMode();
      UpdateLabelSwitchReason();
      UpdateFittingPreferences();
      UpdateHideJuniorModeLabels();
      UpdateLayout();
    }

    private void UpdateHideJuniorModeLabels()
    {
    }

    private void UpdateLabelFittingMode()
    {
    }

    private void UpdateControlSwitchToMode()
    {
      if (ModeIsProposed)
      {
        _labelSwitchToMode.Hide();
        comboBoxFittingMode.Show();
      }
      else
      {
        comboBoxFittingMode.Hide();
        // SelectedMode still reads the hidden combo box, so the label always names the current
        // selection.
        _labelSwitchToMode.Text = GuiStrings.GetString(SelectedMode);
        _labelSwitchToMode.Show();
      }
    }

    private void UpdateLabelSwitchReason()
    {
      // Any reason other than the two listed leaves the text empty, which UpdateLayout treats as
      // having no reason: the reason label and the checkbox are both hidden.
      switch (_switchReason) {
        default:
          labelSwitchReason.Text = "";
          break;
        case ModeSwitchReason.AgeChanged:
          labelSwitchReason.Text = GuiStrings.GetString("FittingMode.SwitchBasedOnPatientAge");
          break;
        case ModeSwitchReason.FittingChanged:
          labelSwitchReason.Text = GuiStrings.GetString("FittingMode.SwitchBasedOnSelectedInstrument");
          break;
      }
    }

    private void UpdateFittingPreferences()
    {
      if (_showPreferences) {
        // Loading only happens while preferences are visible, so changing the mode while they are
        // hidden defers the load until the toggle button calls this again.
        using (AppCursor.Wait()) {
          fittingPreferencesControl1.InitPreferenceValues(SelectedMode, false);
          fittingPreferencesControl1.ExpandAll();
        }
      }
    }

    private void UpdateLayout()
    {
      // currTop collects the height used so far, with 8 pixels of padding per block. For example,
      // with no reason shown, preferences hidden and a 23-pixel toggle button, the panel is 31
      // high and currTop is 39 after it.
      var juniorMode = GuiOption.IsModeJunior(SelectedMode);
      var vPadding = 8;
      var currTop = 0;

      // JuniorMode SwitchReason
      if (labelSwitchReason.Text == "" || !juniorMode) {
        labelSwitchReason.Hide();
        panelSelection.Top = 0;
      }
      else {
        labelSwitchReason.Show();
        panelSelection.Top = labelSwitchReason.Bottom;
        currTop += labelSwitchReason.Height + vPadding;
      }

      // Preferences
      if (_showPreferences) {
        fittingPreferencesControl1.Show();
        panelSelection.Height = buttonShowHidePrefs.Height + fittingPreferencesControl1.Height + 2 * vPadding;
        buttonShowHidePrefs.Text = GuiStrings.GetString("FittingMode.HidePreferences");
      }
      else {
        fittingPreferencesControl1.Hide();
        panelSelection.Height = buttonShowHidePrefs.Height + vPadding;
        buttonShowHidePrefs.Text = GuiStrings.GetString("FittingMode.ShowPreferences");
      }
      currTop += panelSelection.Height + vPadding;

      // Uses the same condition under which OK recalculates, so the warning appears exactly when a
      // recalculation will follow.
      if (FittingTools.Fittings.Count == 0 || !_forceRecalculate)
        labelWarning.Hide();
      else {
        labelWarning.Top = currTop;
        labelWarning.Show();
        currTop += labelWarning.Height + vPadding;
      }

      // JuniorMode ...
      if (!juniorMode)
        labelJuniorModeHelp.Hide();
      else {
        labelJuniorModeHelp.Top = currTop;
        labelJuniorModeHelp.Show();
        currTop += labelJuniorModeHelp.Height + vPadding;
      }

      if (labelSwitchReason.Text != "") {
        checkBoxProposeFittingMode.Show();
        currTop += checkBoxProposeFittingMode.Height;
      }
      else
        checkBoxProposeFittingMode.Hide();

      // Alle zusammen setzen
      ClientSize = new Size(ClientSize.Width, currTop + panelDialogButtons.Height);
      CenterToParent();
    }

    public bool ModeIsProposed
    {
      get { return _modeIsProposed; }
      set {
        // Refreshes only on a real change, so assigning the current value does nothing.
        if (_modeIsProposed != value) {
          _modeIsProposed = value;
          UpdateControlSwitchToMode();
          UpdateLabelFittingMode();
        }
      }
    }

    [DefaultValue(true)]
    public bool ForceRecalculate
    {
      get { return _forceRecalculate; }
      set {
        if (_forceRecalculate != value) {
          _forceRecalculate = value;
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FittingMode SelectedMode
    {
      get { return (FittingMode)comboBoxFittingMode.SelectedValue; }
      set
      {
        // The active mode is never in the list, so assigning it is ignored; any other value moves
        // the selection and fires the change handler.
        if (value!=_prefNode.ActiveFittingMode) 
          comboBoxFittingMode.SelectedValue = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ModeSwitchReason SwitchReason
    {
      get { return _switchReason; }
      // Only the label text is updated here; the layout picks it up in OnLoad or on the next
      // selection change.
      set { 
        _switchReason = value; 
        UpdateLabelSwitchReason(); 
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      // Layout runs again here so that properties set after construction, such as SwitchReason and
      // ForceRecalculate, are reflected before the dialog appears.
      UpdateLayout();
      base.OnLoad(e);
    }

    private void comboBoxFittingMode_SelectedValueChanged(object sender, EventArgs e)
    {
      UpdateFittingPreferences();
      UpdateControlSwitchToMode();
      UpdateHideJuniorModeLabels();
      UpdateLayout();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      if (_prefNode.ActiveFittingMode != SelectedMode) {
        using (CommonData.FacadeRoot.Command(Command.FittingModeChanged, Side.Both, false))
          _prefNode.SwitchActiveFittingMode((FittingMode) comboBoxFittingMode.SelectedValue);
        if (FittingTools.Fittings.Count != 0 && _forceRecalculate) {
          // I/O types are reset only when the switch was prompted by a fitting change, not by the
          // patient's age.
          bool resetIoTypes = _switchReason == ModeSwitchReason.FittingChanged;
          FittingTools.RecalculateFromScratch(resetIoTypes);
        }
      }

      // wurde OK gedrückt, so wird die Frage, ob man in Zukunft gefragt werden will, immer verneint
      using (CommonData.FacadeRoot.Command(Command.DoNotShowFittingModeWarningAnymore, Side.Both, false))
        _prefNode.RememberFittingModeChangeProposed();

      // Log the Change
      try {
        // Logs the active mode as read back from the preferences after the switch.
        if (GuiConfig.LogAllFittingActions) {
          FALogHelper.TraceCommand(TraceAction.FittingModeChanged, this,
            new TraceParam("SelectedMode", _prefNode.ActiveFittingMode.Name));
        }
      } catch {
        // do not allow crashes because of logging only!
      }
    }


    private void buttonShowHidePrefs_Click(object sender, EventArgs e)
    {
      // Preferences are loaded before the layout is recomputed, so the shown control already holds
      // the selected mode's values.
      _showPreferences = !_showPreferences;
      UpdateFittingPreferences();
      UpdateLayout();
    }

    private void checkBoxProposeFittingMode_CheckedChanged(object sender, EventArgs e)
    {
      // Inverted: a checked box means the junior mode should no longer be proposed.
      GuiConfig.ProposeJuniorMode = !checkBoxProposeFittingMode.Checked;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeFittingMode));
      this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
      this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
      this.labelSwitchReason = new ZalleRo.AppPlatform.Gui.Label();
      this.panelSelection = new ZalleRo.AppPlatform.Gui.Panel();
      this.fittingPreferencesControl1 = new ZalleRo.FittingApp.Fentanix.FittingPreferencesControl();
      this.buttonShowHidePrefs = new ZalleRo.AppPlatform.Gui.Button();
      this.comboBoxFittingMode = new ZalleRo.AppPlatform.Gui.ComboBox();
      this.labelFittingMode = new ZalleRo.AppPlatform.Gui.Label();
      this.labelWarning = new ZalleRo.AppPlatform.Gui.Label();
      this.checkBoxProposeFittingMode = new ZalleRo.AppPlatform.Gui.CheckBox();
      this.labelJuniorModeHelp = new ZalleRo.AppPlatform.Gui.Label();
      this.panelDialogButtons.SuspendLayout();
      this.panelSelection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fittingPreferencesControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxFittingMode)).BeginInit();
      this.SuspendLayout();
      // 
      // panelDialogButtons
      // 
      this.panelDialogButtons.Controls.Add(this.buttonCancel);
      this.panelDialogButtons.Controls.Add(this.buttonOK);
      resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
      this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
      this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Border3DColor = System.Drawing.Color.White;
      this.buttonCancel.BorderSize = 3;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.Name = "buttonCancel";
      // 
      // buttonOK
      // 
      this.buttonOK.Border3DColor = System.Drawing.Color.White;
      this.buttonOK.BorderSize = 3;
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // labelSwitchReason
      // 
      resources.ApplyResources(this.labelSwitchReason, "labelSwitchReason");
      this.labelSwitchReason.Name = "labelSwitchReason";
      // 
      // panelSelection
      // 
      this.panelSelection.Controls.Add(this.fittingPreferencesControl1);
      this.panelSelection.Controls.Add(this.buttonShowHidePrefs);
      this.panelSelection.Controls.Add(this.comboBoxFittingMode);
      this.panelSelection.Controls.Add(this.labelFittingMode);
      resources.ApplyResources(this.panelSelection, "panelSelection");
      this.panelSelection.Name = "panelSelection";
      // 
      // fittingPreferencesControl1
      // 
      resources.ApplyResources(this.fittingPreferencesControl1, "fittingPreferencesControl1");
      this.fittingPreferencesControl1.Name = "fittingPreferencesControl1";
      this.fittingPreferencesControl1.ShowInstructionLabels = false;
      // 
      // buttonShowHidePrefs
      // 
      resources.ApplyResources(this.buttonShowHidePrefs, "buttonShowHidePrefs");
      this.buttonShowHidePrefs.Name = "buttonShowHidePrefs";
      this.buttonShowHidePrefs.UseVisualStyleBackColor = true;
      this.buttonShowHidePrefs.Click += new System.EventHandler(this.buttonShowHidePrefs_Click);
      // 
      // comboBoxFittingMode
      // 
      this.comboBoxFittingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxFittingMode.FormattingEnabled = true;
      resources.ApplyResources(this.comboBoxFittingMode, "comboBoxFittingMode");
      this.comboBoxFittingMode.Name = "comboBoxFittingMode";
      // 
      // labelFittingMode
      // 
      this.labelFittingMode.FontStyle = System.Drawing.FontStyle.Bold;
      resources.ApplyResources(this.labelFittingMode, "labelFittingMode");
      this.labelFittingMode.Name = "labelFittingMode";
      // 
      // labelWarning
      // 
      resources.ApplyResources(this.labelWarning, "labelWarning");
      this.labelWarning.BackColor = System.Drawing.Color.LightGray;
      this.labelWarning.BorderSize = 1;
      this.labelWarning.Name = "labelWarning";
      // 
      // checkBoxProposeFittingMode
      // 
      resources.ApplyResources(this.checkBoxProposeFittingMode, "checkBoxProposeFittingMode");
      this.checkBoxProposeFittingMode.Name = "checkBoxProposeFittingMode";
      this.checkBoxProposeFittingMode.UseVisualStyleBackColor = true;
      this.checkBoxProposeFittingMode.CheckedChanged += new System.EventHandler(this.checkBoxProposeFittingMode_CheckedChanged);
      // 
      // labelJuniorModeHelp
      // 
      resources.ApplyResources(this.labelJuniorModeHelp, "labelJuniorModeHelp");
      this.labelJuniorModeHelp.Name = "labelJuniorModeHelp";
      // 
      // FormChangeFittingMode
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.CancelButton = this.buttonCancel;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.labelJuniorModeHelp);
      this.Controls.Add(this.checkBoxProposeFittingMode);
      this.Controls.Add(this.panelSelection);
      this.Controls.Add(this.labelWarning);
      this.Controls.Add(this.labelSwitchReason);
      this.Name = "FormChangeFittingMode";
      this.Controls.SetChildIndex(this.labelSwitchReason, 0);
      this.Controls.SetChildIndex(this.labelWarning, 0);
      this.Controls.SetChildIndex(this.panelSelection, 0);
      this.Controls.SetChildIndex(this.panelDialogButtons, 0);
      this.Controls.SetChildIndex(this.checkBoxProposeFittingMode, 0);
      this.Controls.SetChildIndex(this.labelJuniorModeHelp, 0);
      this.panelDialogButtons.ResumeLayout(false);
      this.panelSelection.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fittingPreferencesControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboBoxFittingMode)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
