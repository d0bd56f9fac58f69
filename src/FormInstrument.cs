/*
 * Edits a patient's COSI hearing-aid experience and former signal-processing strategy, and shows
 * the hearing instruments that are currently selected, with commands to select or detect them.
 * Opening and Reloading call InitCosi, which loads the first COSI session of the patient's
 * assessment into the two combo boxes. Each user change goes through UpdateCosi, which writes the
 * values back to the session. It then goes to OnExperienceChange or OnStrategyChange, which
 * compare the new values with stored baseline indexes and may ask whether to adjust the patient's
 * experience level or each side's global degree of compression. RefreshSelection swaps the content
 * of columnControl2 between SelectedInstruments and a NoInstruments panel. Event subscriptions are
 * paired: SelectedHIChanged between Opening and Closed, and ProgramChanged and the detect triggers
 * between the constructor and Dispose.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using Ipfg = ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using DevExpress.Utils;
using ZalleRo.AppPlatform.Assessment;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;

namespace ZalleRo.FittingApp.Fentanix
{
  [WizardVariationAttribute(true)]
  public class FormInstrument : FormBase
  {
    /// <summary>
    /// Builds the localized combo contents, hides the strategy controls in wizard mode, registers
    /// command triggers and stores this form as the static instance.
    /// </summary>
    public FormInstrument()
    {
      InitializeComponent();

      // For CSS reasons, a textual representation in the listbox is expected, while the combobox only return the index, 
      // we add the localized elements here into the combo boxes.

      string[] comboContent;

      // default
      comboContent = new string[] {
          GuiStrings.GetString( "Assessment.COSI.Undefined" ),
          GuiStrings.GetString( "Assessment.COSI.Experience.ZeroToSixMonths" ),
          GuiStrings.GetString( "Assessment.COSI.Experience.SixMonthsToThreeYears" ),
          GuiStrings.GetString( "Assessment.COSI.Experience.ThreeYearsToSixYears" ),
          GuiStrings.GetString( "Assessment.COSI.Experience.MoreThanSixYears" )
        };
      // Clearing replaces the designer's resource items. SelectedIndex is cast straight to and
      // from HIExperience elsewhere, so this item order must match the enum values 0 to 4.
      cbExperience.Items.Clear();
      cbExperience.Items.AddRange( comboContent );

      // default
      comboContent = new string[] {
          GuiStrings.GetString( "Assessment.COSI.Undefined" ),
          GuiStrings.GetString( "Assessment.COSI.Strategy.Linear" ),
          GuiStrings.GetString( "Assessment.COSI.Strategy.Compressive" )
        };
      // As with experience, the item order must match SignalProcessingType values 0 to 2.
      cbStrategy.Items.Clear();
      cbStrategy.Items.AddRange( comboContent );

      if ( CommonData.IsWizard )
      {
        cbStrategy.Hide();
        labelStrategy.Hide();

        // Center experience combo-box.
        cbExperience.Top = ( panelPreviousHI.Height - cbExperience.Height ) / 2;
        // Keeps the label level with the re-centred combo. For example, a panel 60 high and a
        // combo 20 high give a top of 20.
        labelExperience.Top = cbExperience.Top;
      }

      AddTriggerItems();

      // Each new form overwrites this static reference, so Instance returns the most recently
      // constructed form.
      instance = this;

      // The drop-down menu is attached only when at least one link is configured. Which of its
      // items are visible is decided in FormInstrument_Opening.
      if ( 0 < ChinookConfig.CommunicationAvailableLinks.Length )
      {
        this.buttonDetectHI.DropDownMenu = this.detectPopupMenu;
      }
    }



    #region --- Properties ---

    private static FormInstrument Instance
    {
      get
      {
        return instance;
      }
    }

    #endregion



    #region --- Methods ---

    /// <summary>
    /// The handlers are detached while SelectedIndex is set from code, so loading the session does
    /// not run the change logic or prompts. The initialized flag gives the same guard inside
    /// OnExperienceChange and OnStrategyChange.
    /// </summary>
    private void InitCosi()
    {
      this.cbExperience.SelectedValueChanged -= new System.EventHandler( this.cbExperience_SelectedValueChanged );
      this.cbStrategy.SelectedValueChanged -= new System.EventHandler( this.cbStrategy_SelectedValueChanged );

      initialized = false;

      // Init COSI.
      assessment = FittingUtils.CurrentPatient.GetAssessment();
      // Only the first session is read and edited.
      cosiSession = assessment.COSI.GetSessions()[ 0 ];

      cbExperience.SelectedIndex = (int)cosiSession.HIExperience;

      cbStrategy.SelectedIndex = (int)cosiSession.SignalProcessingType;

      // The baselines are captured before UpdateCosi. If the stored experience is undefined, the
      // strategy baseline keeps the stored value even though UpdateCosi then forces the combo to
      // index 0.
      orgExperienceIndex = cbExperience.SelectedIndex;

      orgSignalStrategyIndex = cbStrategy.SelectedIndex;

      UpdateCosi();

      // Set only after loading completes, so change handling stays off during initialization.
      initialized = true;

      this.cbExperience.SelectedValueChanged += new System.EventHandler( this.cbExperience_SelectedValueChanged );
      this.cbStrategy.SelectedValueChanged += new System.EventHandler( this.cbStrategy_SelectedValueChanged );
    }


    /// <summary>
    /// Copies the combo indexes into the session and then pushes the change to the assessment. The
    /// experience value is written first because it decides whether the strategy may stay enabled.
    /// </summary>
    private void UpdateCosi()
    {
      cosiSession.HIExperience = (HIExperience)cbExperience.SelectedIndex;

      if ( cosiSession.HIExperience == HIExperience.ExpUndefined )
      {
        cbStrategy.Enabled = false;
        cbStrategy.SelectedIndex = 0;
      }
      else
      {
        cbStrategy.Enabled = true;
      }

      // Read after the possible reset, so an undefined experience always stores strategy index 0.
      cosiSession.SignalProcessingType = (SignalProcessingType)cbStrategy.SelectedIndex;

      assessment.Update( Type.COSI );
    }



    /// <summary>
    /// The COSI values are written back only when CommonData.CanLogCommand is true.
    /// </summary>
    protected override void OnUpdatingData( UpdateEventArgs e )
    {
      base.OnUpdatingData( e );

      if ( CommonData.CanLogCommand )
      {
        UpdateCosi();
      }
    }

    /// <summary>
    /// Shows SelectedInstruments when any instrument is selected, otherwise a NoInstruments panel.
    /// The SelectedInstruments control is kept and re-added, while NoInstruments is disposed on
    /// removal and recreated each time the no-selection state returns.
    /// </summary>
    internal void RefreshSelection()
    {
      Control.ControlCollection owners = columnControl2.Controls;

      if ( CommonData.AnyHiSelected )
      {
        if ( owners.Contains( this.noInstruments ) )
        {
          owners.Remove( this.noInstruments );
          this.noInstruments.Dispose();
        }

        if ( ( owners.Contains( this.selectedInstruments ) ) == false )
        {
          owners.Add( this.selectedInstruments );
        }
        this.selectedInstruments.RefreshSelection();
      }
      else
      {
        if ( owners.Contains( this.selectedInstruments ) )
        {
          // Removed but not disposed, so it can be added again later; Dispose handles it if it is
          // still detached.
          owners.Remove( this.selectedInstruments );
        }

        if ( ( owners.Contains( this.noInstruments ) ) == false )
        {
          this.noInstruments = new NoInstruments();
          this.noInstruments.Dock = DockStyle.Fill;
          owners.Add( this.noInstruments );
        }
      }
    }

    /// <summary>
    /// selectedInstruments is opened before RefreshSelection may show or refresh it. The detection
    /// menu items start as Never in the designer and become visible only for links listed in the
    /// configuration.
    /// </summary>
    private void FormInstrument_Opening( object sender, System.EventArgs e )
    {
      InitCosi();

      this.selectedInstruments.Open();
      RefreshSelection();

      // Removed in FormInstrument_Closed. Unsubscribing with a new delegate works because delegate
      // equality compares the target and the method.
      CommonData.SelectedHIChanged += new System.EventHandler( CommonData_SelectedHIChanged );

      string[] linkArray = ChinookConfig.CommunicationAvailableLinks;
      foreach ( string item in linkArray )
      {
        // Appending an empty string turns the device value into its string form, so it can be
        // compared with the configured link names.
        if ( item == FittingDevice.HiPro1Link2 + "" )
        {
          btnHiDetectionHiPro.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
        else if ( item == FittingDevice.NoahLink + "" )
        {
          btnHiDetectionNoahLink.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
        else if ( item == FittingDevice.WFD + "" )
        {
          btnHiDetectionWFD.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
      }
    }

    private void FormInstrument_Closed( object sender, System.EventArgs e )
    {
      this.selectedInstruments.Close();

      CommonData.SelectedHIChanged -= new System.EventHandler( CommonData_SelectedHIChanged );
    }

    /// <summary>
    /// Unlike Opening, this neither reopens selectedInstruments nor subscribes again.
    /// </summary>
    private void FormInstrument_Reloading( object sender, System.EventArgs e )
    {
      InitCosi();

      RefreshSelection();
    }

    /// <summary>
    /// OK replaces the selection info and Yes migrates the product IDs. Any other result leaves the
    /// selection alone, but the tracing still runs.
    /// </summary>
    private void buttonStandardSelection_Click( object sender, System.EventArgs e )
    {
      using ( FormHISelection box = new FormHISelection() )
      {
        box.SelectedHiInfo = CommonData.CurrentHiSelectionInfo;
        DialogResult r = box.ShowDialog();

        if ( r == DialogResult.OK )
        {
          using ( AppCursor.Wait() )
          {
            // Remembered for CommonData_SelectedHIChanged, which passes it to
            // HiTools.OpenFittingPopup.
            _openFeatureSelected = box.HasFeatureSelected( SelectionFeatureInfo.COSOForBinaural );
            
            CommonData.CurrentHiSelectionInfo = box.SelectedHiInfo;

            RefreshSelection();
          }
        }
        else if ( r == DialogResult.Yes )
        {
          using ( AppCursor.Wait() )
          {
            _openFeatureSelected = box.HasFeatureSelected( SelectionFeatureInfo.COSOForBinaural );
            
            CommonData.MigrateCurrentHiProductIDs( box.SelectedHiInfo );

            RefreshSelection();
          }
        }

        // Any exception from tracing is swallowed, so a logging failure cannot undo or interrupt
        // the selection that was just made.
        try
        {
          if ( GuiConfig.LogAllFittingActions )
          {
            IpfgFittingLogging.FALogHelper.TraceHiInformation( CommonData.CurrentHiSelectionInfo, CommonData.CurrentHISerialNumbers );
          }
        }
        catch
        {
        }
      }
    }

    private void buttonGuidedSelection_Click( object sender, System.EventArgs e )
    {
    }

    void CommonData_SelectedHIChanged( object sender, System.EventArgs e )
    {
      RefreshSelection();

      HiTools.OpenFittingPopup(_openFeatureSelected);
    }

    /// <summary>
    /// A SelectedInstruments panel that RefreshSelection has detached does not get scaled with the
    /// form's children, so it is scaled by hand here. Despite the names, SizeF(y, x) rebuilds the
    /// same (Width, Height) factor, for example (1.25, 1.5) stays (1.25, 1.5).
    /// </summary>
    protected override void ScaleControl( SizeF factor, BoundsSpecified specified )
    {
      base.ScaleControl( factor, specified );

      float y = factor.Width;
      float x = factor.Height;

      if ( columnControl2.Controls.Contains( this.selectedInstruments ) == false )
      {
        this.selectedInstruments.Scale( new SizeF( y, x ) );
      }
    }

    /// <summary>
    /// The session is updated before the change logic runs. Trace errors, including a null
    /// SelectedItem, are swallowed by the catch.
    /// </summary>
    private void cbExperience_SelectedValueChanged( object sender, System.EventArgs e )
    {
      UpdateCosi();
      OnExperienceChange();

      try
      {
        if ( GuiConfig.LogAllFittingActions )
        {
          List<IpfgFittingLogging.TraceParam> traceParams = new List<IpfgFittingLogging.TraceParam>();
          traceParams.Add( new IpfgFittingLogging.TraceParam( "Experience", new string[] { cbExperience.SelectedItem.ToString() } ) );
          IpfgFittingLogging.FALogHelper.TraceCommand( (CommandKey)IpfgFittingLogging.TraceAction.InstrumentSelection, cbExperience, traceParams );
        }
      }
      catch
      {
      }
    }

    private void cbStrategy_SelectedValueChanged( object sender, System.EventArgs e )
    {
      UpdateCosi();
      OnStrategyChange();

      try
      {
        if ( GuiConfig.LogAllFittingActions )
        {
          List<IpfgFittingLogging.TraceParam> traceParams = new List<IpfgFittingLogging.TraceParam>();
          traceParams.Add( new IpfgFittingLogging.TraceParam( "FormerSignalProcessingStrategy", new string[] { cbStrategy.SelectedItem.ToString() } ) );
          IpfgFittingLogging.FALogHelper.TraceCommand( (CommandKey)IpfgFittingLogging.TraceAction.InstrumentSelection, cbStrategy, traceParams );
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Skips work during initialization or when experience is unchanged, and acts only if a fitting
    /// exists on either side. The prompt appears only when the patient's current level lies beyond
    /// the new target in the direction of the change. For example, old index gives 2, new gives 4
    /// and the patient is at 3: this is an increase and 4 &gt; 3, so it asks. With the patient at 5
    /// nothing is applied.
    /// </summary>
    private void OnExperienceChange()
    {
      if ( !initialized || orgExperienceIndex == cbExperience.SelectedIndex )
      {
        return;
      }

      int adjValue = GetLossCompensationAdjustment( cbExperience.SelectedIndex );
      ICurrentPatient patient = FittingUtils.CurrentPatient;

      if ( ( patient.GetCurrentFitting( Side.Left ) != null ) || ( patient.GetCurrentFitting( Side.Right ) != null ) )
      {
        if ( adjValue != patient.ExperienceLevel )
        {
          bool increase = adjValue > GetLossCompensationAdjustment( orgExperienceIndex );

          if ( ( increase && adjValue > patient.ExperienceLevel ) || ( !increase && adjValue < patient.ExperienceLevel ) )
          {
            if ( MsgBox.Show( GuiStrings.GetString( "Assessment.COSI.Msg.ChangeExperience" ),
                              GuiStrings.GetString( "Assessment.COSI.Caption.ChangeExperience" ),
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
            {
              ApplyExperienceChange( adjValue, true );
            }
            else
            {
              ApplyExperienceChange( adjValue, false );
            }
          }
        }
        else
        {
          ApplyExperienceChange( adjValue, false );
        }
      }

      // Updated only after ApplyExperienceChange has run OnStrategyChange. That lets
      // OnStrategyChange still see the old experience index and treat the change as pending even
      // when the strategy itself is unchanged.
      orgExperienceIndex = cbExperience.SelectedIndex;
    }

    /// <summary>
    /// Runs when either index has changed, and is skipped entirely for a patient whose fitting
    /// strategy is Linear. Sides are collected first, so a single prompt covers both ears. For
    /// example, an old target of 2, a new target of 5 and a current side value of 3 flags that
    /// side.
    /// </summary>
    private void OnStrategyChange()
    {
      if ( !initialized
        || ( orgSignalStrategyIndex == cbStrategy.SelectedIndex && orgExperienceIndex == cbExperience.SelectedIndex ) )
      {
        return;
      }

      int adjValue = GetGlobalDegreeOfCompressionAdjustment( cbStrategy.SelectedIndex, cbExperience.SelectedIndex );
      ICurrentPatient patient = FittingUtils.CurrentPatient;

      if ( !patient.HasFittingStrategy || patient.FittingStrategy != FittingStrategyType.Linear )
      {
        Side changedSide = Side.NotSet;

        foreach ( ESide eside in Side.Sides )
        {
          Side side = (Side)eside;
          IFittingNode fitting = patient.GetCurrentFitting( side );

          if ( fitting != null )
          {
            int currentValue = patient.GetGlobalDegreeOfCompression( side );
            // The direction comes from the target of the old strategy and experience pair, not
            // from the side's current value.
            bool increase = adjValue > GetGlobalDegreeOfCompressionAdjustment( orgSignalStrategyIndex, orgExperienceIndex );

            if ( ( increase && adjValue > currentValue ) || ( !increase && adjValue < currentValue ) )
            {
              if ( changedSide == Side.NotSet )
              {
                changedSide = side;
              }
              else
              {
                changedSide = Side.Both;
              }
            }
          }
        }

        if ( ( changedSide != Side.NotSet )
          && ( MsgBox.Show( GuiStrings.GetString( "Assessment.COSI.Msg.ChangeGlobalComp" ),
                            GuiStrings.GetString( "Assessment.COSI.Caption.ChangeGlobalComp" ),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes ) )
        {
          if ( changedSide == Side.Left || changedSide == Side.Both )
          {
            ApplyStrategyChange( adjValue, Side.Left );
          }

          if ( changedSide == Side.Right || changedSide == Side.Both )
          {
            ApplyStrategyChange( adjValue, Side.Right );
          }
        }
      }

      // Only the strategy baseline is updated here; the experience baseline belongs to
      // OnExperienceChange.
      orgSignalStrategyIndex = cbStrategy.SelectedIndex;
    }

    /// <summary>
    /// When adjustFittingExpLevel is false, only OnStrategyChange runs. Otherwise the level is set
    /// inside a facade command scope, and undefined experience also resets each side's loss
    /// compensation to default.
    /// </summary>
    private void ApplyExperienceChange( int adjValue, bool adjustFittingExpLevel )
    {
      using ( AppCursor.Wait() )
      {
        if ( adjustFittingExpLevel )
        {
          int savedExperienceIndex = orgExperienceIndex;

          using ( CommonData.FacadeRoot.Command( GUIResource.Command.ExperienceLevel, Side.Both, false ) )
          {
            FittingUtils.CurrentPatient.ExperienceLevel = adjValue;

            if ( cosiSession.HIExperience == HIExperience.ExpUndefined )
            {
              foreach ( ESide eside in Side.Sides )
              {
                Side side = (Side)eside;
                FittingUtils.CurrentPatient.SetDegreeOfLossCompensationToDefault( (int)side );
              }
            }
          }

          FittingTools.NotifyFittingChanged( this );
          // Restoring the saved index means that, whatever the notification does, OnStrategyChange
          // below still compares against the pre-change experience index.
          orgExperienceIndex = savedExperienceIndex;
        }
      }

      // Called on every path, so an experience change can also offer a compression change.
      OnStrategyChange();
    }

    /// <summary>
    /// Sets the value, then the command flags, then notifies listeners, all for the same side. The
    /// Both branch covers callers that pass both ears.
    /// </summary>
    private void ApplyStrategyChange( int adjValue, Side side )
    {
      using ( AppCursor.Wait() )
      {
        if ( side == Side.Both )
        {
          FittingUtils.CurrentPatient.SetGlobalDegreeOfCompression( Side.Left, adjValue );
          FittingUtils.CurrentPatient.SetGlobalDegreeOfCompression( Side.Right, adjValue );
        }
        else
        {
          FittingUtils.CurrentPatient.SetGlobalDegreeOfCompression( side, adjValue );
        }

        CommonData.FacadeRoot.SetFlags( GUIResource.Command.GlobalDegreeOfCompression, side );
        FittingTools.NotifyFittingChanged( side );
      }
    }

    /// <summary>
    /// Indexes outside 0 to 4, such as -1 with no selection, fall back to ExpUndefined.
    /// </summary>
    private int GetLossCompensationAdjustment( int expIndex )
    {
      HIExperience experience = HIExperience.ExpUndefined;

      if ( expIndex >= 0 && expIndex <= 4 )
      {
        experience = (HIExperience)expIndex;
      }

      return cosiSession.GetExperienceLevel( experience );
    }

    /// <summary>
    /// Out-of-range indexes fall back to ExpUndefined and to strategy value 0, so a missing
    /// selection never produces an invalid enum.
    /// </summary>
    private int GetGlobalDegreeOfCompressionAdjustment( int strategyIndex, int expIndex )
    {
      HIExperience experience = HIExperience.ExpUndefined;
      SignalProcessingType strategy = (SignalProcessingType)0;

      if ( expIndex >= 0 && expIndex <= 4 )
      {
        experience = (HIExperience)expIndex;
      }

      if ( strategyIndex >= 0 && strategyIndex <= 2 )
      {
        strategy = (SignalProcessingType)strategyIndex;
      }

      return cosiSession.GetGlobalDegreeOfCompression( strategy, experience );
    }
    #endregion


    #region --- Destruction ---
    /// <summary>
    /// The instrument panels are disposed here only when detached from columnControl2. Attached
    /// ones are disposed as child controls by base.Dispose, which keeps anything from being
    /// disposed twice.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        RemoveTriggerItems();

        if ( ( this.noInstruments != null )
          && ( this.columnControl2.Controls.Contains( this.noInstruments ) == false ) )
        {
          this.noInstruments.Dispose();
        }

        if ( ( this.selectedInstruments != null )
          && ( this.columnControl2.Controls.Contains( this.selectedInstruments ) == false ) )
        {
          this.selectedInstruments.Dispose();
        }

        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion



    #region --- Generated designer code ---
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormInstrument ) );
      this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
      this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
      this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
      this.captionPanelPreviousHI = new ZalleRo.AppPlatform.Gui.CaptionPanel();
      this.panelPreviousHI = new System.Windows.Forms.Panel();
      this.labelExperience = new System.Windows.Forms.Label();
      this.labelStrategy = new System.Windows.Forms.Label();
      this.cbExperience = new ZalleRo.AppPlatform.Gui.ComboBox();
      this.cbStrategy = new ZalleRo.AppPlatform.Gui.ComboBox();
      this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
      this.captionPanelDetect = new ZalleRo.AppPlatform.Gui.CaptionPanel();
      this.buttonDetectHI = new ZalleRo.AppPlatform.Gui.Button();
      this.btnHiDetectionWFD = new DevExpress.XtraBars.BarButtonItem();
      this.btnHiDetectionNoahLink = new DevExpress.XtraBars.BarButtonItem();
      this.btnHiDetectionHiPro = new DevExpress.XtraBars.BarButtonItem();
      this.detectPopupMenu = new ZalleRo.AppPlatform.Gui.PopupMenu();
      this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();

      this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
      this.captionPanelSelect = new ZalleRo.AppPlatform.Gui.CaptionPanel();
      this.buttonStandardSelection = new ZalleRo.AppPlatform.Gui.Button();
      this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
      this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
      this.selectedInstruments = new ZalleRo.FittingApp.Fentanix.SelectedInstruments();
      this.tableControl1.SuspendLayout();
      this.rowControl1.SuspendLayout();
      this.columnControl4.SuspendLayout();
      this.captionPanelPreviousHI.BeginInit();
      this.captionPanelPreviousHI.SuspendLayout();
      this.panelPreviousHI.SuspendLayout();
      this.cbExperience.BeginInit();
      this.cbStrategy.BeginInit();
      this.columnControl1.SuspendLayout();
      this.captionPanelDetect.BeginInit();
      this.captionPanelDetect.SuspendLayout();
      this.detectPopupMenu.BeginInit();
      this.barManager1.BeginInit();
      this.columnControl3.SuspendLayout();
      this.captionPanelSelect.BeginInit();
      this.captionPanelSelect.SuspendLayout();
      this.rowControl2.SuspendLayout();
      this.columnControl2.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableControl1
      // 
      this.tableControl1.Controls.Add( this.rowControl1 );
      this.tableControl1.Controls.Add( this.rowControl2 );
      resources.ApplyResources( this.tableControl1, "tableControl1" );
      this.tableControl1.Name = "tableControl1";
      this.tableControl1.Rows.Add( this.rowControl1 );
      this.tableControl1.Rows.Add( this.rowControl2 );
      // 
      // rowControl1
      // 
      resources.ApplyResources( this.rowControl1, "rowControl1" );
      this.rowControl1.Columns.Add( this.columnControl4 );
      this.rowControl1.Columns.Add( this.columnControl1 );
      this.rowControl1.Columns.Add( this.columnControl3 );
      this.rowControl1.Controls.Add( this.columnControl4 );
      this.rowControl1.Controls.Add( this.columnControl1 );
      this.rowControl1.Controls.Add( this.columnControl3 );
      this.rowControl1.HeightPixel = 124;
      this.rowControl1.HeightTypeInt = 2;
      this.rowControl1.Name = "rowControl1";
      // 
      // columnControl4
      // 
      resources.ApplyResources( this.columnControl4, "columnControl4" );
      this.columnControl4.Controls.Add( this.captionPanelPreviousHI );
      this.columnControl4.Name = "columnControl4";
      // 
      // captionPanelPreviousHI
      // 
      this.captionPanelPreviousHI.ButtonImage = null;
      this.captionPanelPreviousHI.CaptionInflateSize = new System.Drawing.Size( 2, 2 );
      this.captionPanelPreviousHI.Controls.Add( this.panelPreviousHI );
      resources.ApplyResources( this.captionPanelPreviousHI, "captionPanelPreviousHI" );
      this.captionPanelPreviousHI.Name = "captionPanelPreviousHI";
      this.captionPanelPreviousHI.TextHeight = 20;
      // 
      // panelPreviousHI
      // 
      resources.ApplyResources( this.panelPreviousHI, "panelPreviousHI" );
      this.panelPreviousHI.Controls.Add( this.labelExperience );
      this.panelPreviousHI.Controls.Add( this.labelStrategy );
      this.panelPreviousHI.Controls.Add( this.cbExperience );
      this.panelPreviousHI.Controls.Add( this.cbStrategy );
      this.panelPreviousHI.Name = "panelPreviousHI";
      // 
      // labelExperience
      // 
      resources.ApplyResources( this.labelExperience, "labelExperience" );
      this.labelExperience.Name = "labelExperience";
      // 
      // labelStrategy
      // 
      resources.ApplyResources( this.labelStrategy, "labelStrategy" );
      this.labelStrategy.Name = "labelStrategy";
      // 
      // cbExperience
      // 
      resources.ApplyResources( this.cbExperience, "cbExperience" );
      this.cbExperience.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbExperience.Items.AddRange( new object[] {
            resources.GetString("cbExperience.Items"),
            resources.GetString("cbExperience.Items1"),
            resources.GetString("cbExperience.Items2"),
            resources.GetString("cbExperience.Items3"),
            resources.GetString("cbExperience.Items4")} );
      this.cbExperience.Name = "cbExperience";
      // 
      // cbStrategy
      // 
      resources.ApplyResources( this.cbStrategy, "cbStrategy" );
      this.cbStrategy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbStrategy.Items.AddRange( new object[] {
            resources.GetString("cbStrategy.Items"),
            resources.GetString("cbStrategy.Items1"),
            resources.GetString("cbStrategy.Items2")} );
      this.cbStrategy.Name = "cbStrategy";
      // 
      // columnControl1
      // 
      resources.ApplyResources( this.columnControl1, "columnControl1" );
      this.columnControl1.Controls.Add( this.captionPanelDetect );
      this.columnControl1.Name = "columnControl1";
      this.columnControl1.WidthPercent = 30;
      this.columnControl1.WidthTypInt = 1;
      // 
      // captionPanelDetect
      // 
      this.captionPanelDetect.ButtonImage = null;
      this.captionPanelDetect.CaptionInflateSize = new System.Drawing.Size( 2, 2 );
      this.captionPanelDetect.Controls.Add( this.buttonDetectHI );
      resources.ApplyResources( this.captionPanelDetect, "captionPanelDetect" );
      this.captionPanelDetect.Name = "captionPanelDetect";
      this.captionPanelDetect.TextHeight = 20;
      // 
      // buttonDetectHI
      // 
      resources.ApplyResources( this.buttonDetectHI, "buttonDetectHI" );
      this.buttonDetectHI.BorderColor = System.Drawing.Color.DarkGray;
      this.buttonDetectHI.BorderSize = 3;
      this.buttonDetectHI.ButtonStyle = ZalleRo.AppPlatform.Gui.ButtonStyle.White;
      this.buttonDetectHI.ImageAndTextPadding = new System.Drawing.Size( 10, 5 );
      this.buttonDetectHI.Name = "buttonDetectHI";
      this.buttonDetectHI.Tag = ZalleRo.AppFramework.FittingDevice.InvalidDevice;

      // 
      // detectPopupMenu
      // 
      this.detectPopupMenu.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHiDetectionWFD),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHiDetectionNoahLink),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHiDetectionHiPro)});
      this.detectPopupMenu.Manager = this.barManager1;
      this.detectPopupMenu.Name = "detectPopupMenu";
      // 
      // btnHiDetectionWFD
      // 
      resources.ApplyResources(this.btnHiDetectionWFD, "btnHiDetectionWFD");
      this.btnHiDetectionWFD.Id = 0;
      this.btnHiDetectionWFD.Name = "btnHiDetectionWFD";
      this.btnHiDetectionWFD.Tag = ZalleRo.AppFramework.FittingDevice.WFD;
      this.btnHiDetectionWFD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // btnHiDetectionNoahLink
      // 
      resources.ApplyResources(this.btnHiDetectionNoahLink, "btnHiDetectionNoahLink");
      this.btnHiDetectionNoahLink.Id = 1;
      this.btnHiDetectionNoahLink.Name = "btnHiDetectionNoahLink";
      this.btnHiDetectionNoahLink.Tag = ZalleRo.AppFramework.FittingDevice.NoahLink;
      this.btnHiDetectionNoahLink.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // btnHiDetectionHiPro
      // 
      resources.ApplyResources(this.btnHiDetectionHiPro, "btnHiDetectionHiPro");
      this.btnHiDetectionHiPro.Id = 2;
      this.btnHiDetectionHiPro.Name = "btnHiDetectionHiPro";
      this.btnHiDetectionHiPro.Tag = ZalleRo.AppFramework.FittingDevice.HiPro1Link2;
      this.btnHiDetectionHiPro.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

      // 
      // barManager1
      // 
      this.barManager1.AllowCustomization = false;
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnHiDetectionWFD,
            this.btnHiDetectionNoahLink,
            this.btnHiDetectionHiPro});
      this.barManager1.MaxItemId = 3;

      // 
      // columnControl3
      // 
      resources.ApplyResources( this.columnControl3, "columnControl3" );
      this.columnControl3.Controls.Add( this.captionPanelSelect );
      this.columnControl3.Name = "columnControl3";
      this.columnControl3.WidthPercent = 30;
      this.columnControl3.WidthTypInt = 1;
      // 
      // captionPanelSelect
      // 
      this.captionPanelSelect.ButtonImage = null;
      this.captionPanelSelect.CaptionInflateSize = new System.Drawing.Size( 2, 2 );
      this.captionPanelSelect.Controls.Add( this.buttonStandardSelection );
      resources.ApplyResources( this.captionPanelSelect, "captionPanelSelect" );
      this.captionPanelSelect.Name = "captionPanelSelect";
      this.captionPanelSelect.TextHeight = 20;
      // 
      // buttonStandardSelection
      // 
      resources.ApplyResources( this.buttonStandardSelection, "buttonStandardSelection" );
      this.buttonStandardSelection.Border3DColor = System.Drawing.Color.White;
      this.buttonStandardSelection.BorderSize = 3;
      this.buttonStandardSelection.Name = "buttonStandardSelection";
      this.buttonStandardSelection.Click += new System.EventHandler( buttonStandardSelection_Click );
      // 
      // rowControl2
      // 
      resources.ApplyResources( this.rowControl2, "rowControl2" );
      this.rowControl2.Columns.Add( this.columnControl2 );
      this.rowControl2.Controls.Add( this.columnControl2 );
      this.rowControl2.Name = "rowControl2";
      // 
      // columnControl2
      // 
      resources.ApplyResources( this.columnControl2, "columnControl2" );
      this.columnControl2.Controls.Add( this.selectedInstruments );
      this.columnControl2.Name = "columnControl2";
      // 
      // selectedInstruments
      // 
      resources.ApplyResources( this.selectedInstruments, "selectedInstruments" );
      this.selectedInstruments.Name = "selectedInstruments";
      // 
      // FormInstrument
      // 
      this.Controls.Add( this.tableControl1 );
      this.Controls.Add( this.barDockControlLeft );
      this.Controls.Add( this.barDockControlRight );
      this.Controls.Add( this.barDockControlBottom );
      this.Controls.Add( this.barDockControlTop );
      this.Name = "FormInstrument";
      resources.ApplyResources( this, "$this" );
      this.Reloading += new System.EventHandler( this.FormInstrument_Reloading );
      this.Closed += new System.EventHandler( this.FormInstrument_Closed );
      this.Opening += new System.EventHandler( this.FormInstrument_Opening );
      this.tableControl1.ResumeLayout( false );
      this.rowControl1.ResumeLayout( false );
      this.columnControl4.ResumeLayout( false );
      this.captionPanelPreviousHI.EndInit();
      this.captionPanelPreviousHI.ResumeLayout( false );
      this.panelPreviousHI.ResumeLayout( false );
      this.cbExperience.EndInit();
      this.cbStrategy.EndInit();
      this.columnControl1.ResumeLayout( false );
      this.captionPanelDetect.EndInit();
      this.captionPanelDetect.ResumeLayout( false );
      this.detectPopupMenu.EndInit();
      this.barManager1.EndInit();
      this.columnControl3.ResumeLayout( false );
      this.captionPanelSelect.EndInit();
      this.captionPanelSelect.ResumeLayout( false );
      this.rowControl2.ResumeLayout( false );
      this.columnControl2.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    /// <summary>
    /// Paired with RemoveTriggerItems in Dispose, so these registrations live as long as the form.
    /// </summary>
    private void AddTriggerItems()
    {
      FittingTools.ProgramChanged += new ProgramChangedEventHandler( FittingTools_ProgramChanged );
      Commands.AddTriggerItem( Commands.CmdDetectHi, buttonDetectHI );
      Commands.AddTriggerItem( Commands.CmdDetectHi, btnHiDetectionHiPro );
      Commands.AddTriggerItem( Commands.CmdDetectHi, btnHiDetectionNoahLink );
      Commands.AddTriggerItem( Commands.CmdDetectHi, btnHiDetectionWFD );
    }

    private void RemoveTriggerItems()
    {
      FittingTools.ProgramChanged -= new ProgramChangedEventHandler( FittingTools_ProgramChanged );
      Commands.RemoveTriggerItem( Commands.CmdDetectHi, buttonDetectHI );
      Commands.RemoveTriggerItem( Commands.CmdDetectHi, btnHiDetectionHiPro );
      Commands.RemoveTriggerItem( Commands.CmdDetectHi, btnHiDetectionNoahLink );
      Commands.RemoveTriggerItem( Commands.CmdDetectHi, btnHiDetectionWFD );
    }

    /// <summary>
    /// Only the "ResetHI" hint refreshes the panel; all other program changes are ignored.
    /// </summary>
    private void FittingTools_ProgramChanged( object sender, ProgramChangedEventArgs e )
    {
      if ( e.Hint == "ResetHI")
        this.RefreshSelection();
    }
    #endregion



    #region --- Fields ---
    private System.ComponentModel.IContainer components;
    private TableControl tableControl1;
    private RowControl rowControl1;
    private ColumnControl columnControl1;
    private ColumnControl columnControl3;
    private ZalleRo.AppPlatform.Gui.Button buttonStandardSelection;
    private RowControl rowControl2;
    private ColumnControl columnControl2;
    private CaptionPanel captionPanelDetect;
    private System.Windows.Forms.ComboBox[] fmReceivers = new System.Windows.Forms.ComboBox[ 2 ];
    private System.Windows.Forms.ComboBox[] colorShells = new System.Windows.Forms.ComboBox[ 2 ];
    private SelectedInstruments selectedInstruments;
    private CaptionPanel captionPanelSelect;
    private ColumnControl columnControl4;
    private ZalleRo.AppPlatform.Gui.ComboBox cbStrategy;
    private ZalleRo.AppPlatform.Gui.ComboBox cbExperience;
    private System.Windows.Forms.Panel panelPreviousHI;
    private System.Windows.Forms.Label labelExperience;
    private System.Windows.Forms.Label labelStrategy;
    private ZalleRo.AppPlatform.Gui.Button buttonDetectHI;
    private CaptionPanel captionPanelPreviousHI;
    private DevExpress.XtraBars.BarButtonItem btnHiDetectionWFD;
    private DevExpress.XtraBars.BarButtonItem btnHiDetectionNoahLink;
    private DevExpress.XtraBars.BarButtonItem btnHiDetectionHiPro;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private ZalleRo.AppPlatform.Gui.PopupMenu detectPopupMenu;
    private DevExpress.XtraBars.BarManager barManager1;
    #endregion

    /// <summary>
    /// Null until the first form is constructed.
    /// </summary>
    private static FormInstrument instance;

    /// <summary>
    /// Null until the first refresh with no selection. It is replaced by a new instance each time
    /// that state returns.
    /// </summary>
    private NoInstruments noInstruments;

    private IAssessment assessment;
    /// <summary>
    /// Edited in place by UpdateCosi, and it also supplies the adjustment targets.
    /// </summary>
    private ISession cosiSession;

    /// <summary>
    /// Baseline indexes from the last load or applied change. OnExperienceChange and
    /// OnStrategyChange use them to detect a change and its direction.
    /// </summary>
    private int orgExperienceIndex;
    private int orgSignalStrategyIndex;

    /// <summary>
    /// False while InitCosi sets the combos from code.
    /// </summary>
    private bool initialized;
    /// <summary>
    /// Set by the standard selection dialog and later read when the selected instruments change.
    /// </summary>
    private bool _openFeatureSelected = false;
  }
}
