/*
 * Shows the target-gain curves for both ears and lets the user choose the fitting formula, the
 * transducer the audiogram was measured with, the client type (shown only for DSL5) and the
 * verification curve input type. Each combo's SelectedIndexChanged handler writes the choice
 * through a property setter, which updates the current patient, recalculates the target and
 * refreshes the curve displays; the handler then logs the action when full fitting-action logging
 * is on. The Opening event subscribes to acoustic-parameter and program-change events and fills
 * the controls. Closing removes those subscriptions, closes any per-side IO-shape windows and
 * unregisters the curve display. A graph button on either curve opens a per-side FormIOShape
 * window laid over that side's curve, which is repositioned when this form resizes or the main
 * frame moves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.FittingFormula;
using ZalleRo.AppPlatform.Gui;
using static ZalleRo.AppPlatform.Gui.GraphControl;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Relies on the Opening, Closing and UpdatingData events and the OnReloading hook of FormBase
    /// to drive initialization and cleanup.
    /// </summary>
    public class FormTarget : FormBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds a table of two rows. The upper row holds the binaural curve display. The lower
        /// row is 40 % high and has three columns of 15 %, 50 % and 15 % width, with the caption
        /// panel of combo boxes in the middle one. Layout and ISupportInitialize are suspended on
        /// every container and resumed at the end, so the sizes taken from resources are applied in
        /// one pass. The two zoom buttons are only created here; InitCurveDisplay later parents
        /// them onto the per-side curve controls.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTarget));
            this.graphButtonZoomRight = new ZalleRo.AppPlatform.Gui.GraphButton();
            this.graphButtonZoomLeft = new ZalleRo.AppPlatform.Gui.GraphButton();
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.binauralCurveDisplay = new BinauralCurveDisplay();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelSelect = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelCombos = new ZalleRo.AppPlatform.Gui.Panel();
            this.comboBoxVerificationType = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelVerificationType = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxTransducer = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxFormula = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxClientType = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelClientType = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelSelect)).BeginInit();
            this.captionPanelSelect.SuspendLayout();
            this.panelCombos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxVerificationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTransducer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxFormula)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxClientType)).BeginInit();
            this.SuspendLayout();			
			// 
			// graphButtonZoomRight
			// 
			this.graphButtonZoomRight.Enabled = true;
			this.graphButtonZoomRight.Image = ((System.Drawing.Image)(resources.GetObject("graphButtonZoomRight.Image")));
			resources.ApplyResources(this.graphButtonZoomRight, "graphButtonZoomRight");
			this.graphButtonZoomRight.Visible = true;			
			// 
			// graphButtonZoomLeft
			// 
			this.graphButtonZoomLeft.Enabled = true;
			this.graphButtonZoomLeft.Image = ((System.Drawing.Image)(resources.GetObject("graphButtonZoomLeft.Image")));
			resources.ApplyResources(this.graphButtonZoomLeft, "graphButtonZoomLeft");
			this.graphButtonZoomLeft.Visible = true;			
			//
			// tableControl1
			//
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			//
			// rowControl1
			//
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Name = "rowControl1";
			//
			// columnControl2
			//
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.binauralCurveDisplay);
			this.columnControl2.Name = "columnControl2";
			//
			// binauralCurveDisplay
			// 
			resources.ApplyResources(this.binauralCurveDisplay, "binauralCurveDisplay");
			this.binauralCurveDisplay.Name = "binauralCurveDisplay";
			//
			// rowControl2
			//
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl1);
			this.rowControl2.Columns.Add(this.columnControl3);
			this.rowControl2.Columns.Add(this.columnControl4);
			this.rowControl2.Controls.Add(this.columnControl1);
			this.rowControl2.Controls.Add(this.columnControl3);
			this.rowControl2.Controls.Add(this.columnControl4);
			this.rowControl2.HeightPercent = 40;
			this.rowControl2.HeightTypeInt = ((int)(AppPlatform.Gui.SizeType.Percentage));
			this.rowControl2.Name = "rowControl2";			
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.WidthPercent = 15;
			this.columnControl1.WidthTypInt = ((int)(AppPlatform.Gui.SizeType.Percentage));			
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.captionPanelSelect);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.WidthPercent = 50;
			this.columnControl3.WidthTypInt = ((int)(AppPlatform.Gui.SizeType.Percentage));			
			//
			// captionPanelSelect
			// 
			this.captionPanelSelect.ButtonImage = null;
			this.captionPanelSelect.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelSelect.Controls.Add(this.panelCombos);
			resources.ApplyResources(this.captionPanelSelect, "captionPanelSelect");
			this.captionPanelSelect.Name = "captionPanelSelect";
			this.captionPanelSelect.TextHeight = 20;
			this.captionPanelSelect.Resize += new System.EventHandler(this.captionPanelSelect_Resize);			
			// 
			// panelCombos
			// 
			this.panelCombos.Controls.Add(this.comboBoxVerificationType);
			this.panelCombos.Controls.Add(this.labelVerificationType);
			this.panelCombos.Controls.Add(this.comboBoxTransducer);
			this.panelCombos.Controls.Add(this.label2);
			this.panelCombos.Controls.Add(this.comboBoxFormula);
			this.panelCombos.Controls.Add(this.label1);
			this.panelCombos.Controls.Add(this.comboBoxClientType);
			this.panelCombos.Controls.Add(this.labelClientType);
			resources.ApplyResources(this.panelCombos, "panelCombos");
			this.panelCombos.Name = "panelCombos";			
			// 
			// comboBoxVerificationType
			// 
			this.comboBoxVerificationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxVerificationType, "comboBoxVerificationType");
			this.comboBoxVerificationType.Name = "comboBoxVerificationType";			
			// 
			// labelVerificationType
			// 
			resources.ApplyResources(this.labelVerificationType, "labelVerificationType");
			this.labelVerificationType.Name = "labelVerificationType";			
			// 
			// comboBoxTransducer
			// 
			this.comboBoxTransducer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxTransducer, "comboBoxTransducer");
			this.comboBoxTransducer.Name = "comboBoxTransducer";			
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";			
			// 
			// comboBoxFormula
			// 
			this.comboBoxFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxFormula, "comboBoxFormula");
			this.comboBoxFormula.Name = "comboBoxFormula";			
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";			
			// 
			// comboBoxClientType
			// 
			this.comboBoxClientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxClientType, "comboBoxClientType");
			this.comboBoxClientType.Name = "comboBoxClientType";
			this.comboBoxClientType.SelectedIndexChanged += new System.EventHandler(this.comboBoxClientType_SelectedIndexChanged);			
			// 
			// labelClientType
			// 
			resources.ApplyResources(this.labelClientType, "labelClientType");
			this.labelClientType.Name = "labelClientType";			
			//
			// columnControl4
			//
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Name = "columnControl4";
			this.columnControl4.WidthPercent = 15;
			this.columnControl4.WidthTypInt = ((int)(AppPlatform.Gui.SizeType.Percentage));
			//
			// FormTarget
			//
			this.Controls.Add(this.tableControl1);
			this.Name = "FormTarget";
			resources.ApplyResources(this, "$this");
			this.Opening += new System.EventHandler(this.FormTarget_Opening);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormTarget_Closing);
			this.UpdatingData += new ZalleRo.AppPlatform.GuiFramework.UpdateEventHandler(this.FormTarget_UpdatingData);
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelSelect)).EndInit();
			this.captionPanelSelect.ResumeLayout(false);
			this.panelCombos.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxVerificationType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxTransducer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxFormula)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxClientType)).EndInit();
			this.ResumeLayout(false);
		}
		#region Winform Controls

		/// <summary>
		/// The zoom buttons are not added to any container in InitializeComponent; InitCurveDisplay
		/// adds each one to its side's curve control.
		/// </summary>
		private ZalleRo.AppPlatform.Gui.GraphButton graphButtonZoomRight;
		private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        /// <summary>
        /// Registered for DisplayType.TargetGain in InitCurveDisplay, which fills _curveDisplay
        /// from the result, and unregistered when the form closes.
        /// </summary>
        private BinauralCurveDisplay binauralCurveDisplay;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelSelect;
        private ZalleRo.AppPlatform.Gui.Panel panelCombos;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxTransducer;
        private System.Windows.Forms.Label label2;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxFormula;
        private System.Windows.Forms.Label label1;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxClientType;
        private ZalleRo.AppPlatform.Gui.Label labelClientType;
        private ZalleRo.AppPlatform.Gui.GraphButton graphButtonZoomLeft;
        private ZalleRo.AppPlatform.Gui.Label labelVerificationType;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxVerificationType;

		#endregion

        /// <summary>
        /// Per-side curve controls indexed by (int)Side. The field is null until the first
        /// InitCurveDisplay and is set back to null on closing; UpdateCurveDisplay and
        /// ReInitializeCurveDisplay check for null before using it.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.CurveDisplayControl[] _curveDisplay;
		
        /// <summary>
        /// Two slots indexed by (int)Side; UpdateFormIOShape hands the side's entry to the IO-shape
        /// control.
        /// </summary>
        private IIOShape[] targetIOShape = new ZalleRo.AppFramework.BusinessTypes.IOShape[2];
 
        /// <summary>
        /// formIOShape is allocated before Resize is hooked, because the resize handler indexes it.
        /// The main frame's LocationChanged subscription lets open IO-shape windows follow when the
        /// main window moves.
        /// </summary>
        public FormTarget()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            formIOShape = new FormIOShape[2];
            this.Resize += new System.EventHandler(this.FormTarget_Resize);

            MainFrame.Instance.GuiContainer.LocationChanged += new EventHandler(ParentForm_LocationChanged);
        }

        #region Controlling the selection of the various options

        /// <summary>
        /// Reads and writes the formula held by FittingUtils rather than a field of this form. The
        /// setter does nothing if the value is unchanged. Otherwise it captures the transducer from
        /// the combo and stores the new formula for each side under an undo point. It refreshes the
        /// base-program FrC when the formula mode for the current client type changes, reapplies
        /// the transducer, recalculates the target and reinitializes the curves.
        /// </summary>
        [Browsable(false)]
        private FormulaID SelectedFormula
        {
            get
            {
                return FittingUtils.SelectedFittingFormula;
            }
            set
            {
                if (FittingUtils.SelectedFittingFormula != value)
                {
                    // Captured before the formula changes so it can be reapplied afterwards; with
                    // no selection the earlier CommonData value is kept.
                    if (this.comboBoxTransducer.SelectedItem != null)
                    {
                        CommonData.CurrentTransducerType = (TransducerType)((ListEntry)this.comboBoxTransducer.SelectedItem).Value;
                    }

                    FrCFittingFormulaModeType oldFormulaMode = FrCFittingFormulaMode.GetFittingFormulaMode(FittingUtils.SelectedFittingFormula.ToString(), FittingUtils.CurrentPatient.ClientType);
                    FrCFittingFormulaModeType newFormulaMode = FrCFittingFormulaMode.GetFittingFormulaMode(value.ToString(), FittingUtils.CurrentPatient.ClientType);
                    // The mode depends on both the formula and the client type; only a change of
                    // mode forces the FrC refresh below.
                    bool refreshFrC = oldFormulaMode != newFormulaMode;
       
                    // The using statement has no braces, so the undo-point command spans exactly
                    // the following foreach and is disposed when that loop ends.
                    using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.MarkUndoPoint, Side.Both, true))
                    // Neue Formel speichern
                    foreach (ESide es in Side.Sides)
                    {
                        Side sd = (Side)es;
                        FittingUtils.CurrentPatient.SetTargetFormula(sd, value.ToString());

                        if (refreshFrC)
                        {
                            FittingUtils.CurrentPatient.UpdateFrC_ForBaseProgTemporary(sd);
                        }
                    }

                    // Neuen Transducer setzen (muss nach der Neuberechnung der Zielkurve geschehen)
                    TransducerType td = CommonData.CurrentTransducerType;
                    // Falls back to the default transducer if the new formula does not support the
                    // previous one. The assignment runs the SelectedTransducer setter, which
                    // writes the audiograms, recalculates and updates the curves before the
                    // recalculation below.
                    this.SelectedTransducer = CommonData.IsTransDucerTypeSupported(td) ? td : CommonData.DefaultTransducerType;
                    
                    // Neu berechnen
                    FittingUtils.CurrentPatient.CalculateTarget();

                   // zurücksetzen der vom Benutzer veränderten Frequenzen
                    ReInitializeCurveDisplay();
                }
            }
        }

        /// <summary>
        /// The getter takes the first side whose audiogram has an AC measurement; if none has one,
        /// audio ends as the last side's audiogram and val stays 255. Any value that differs from
        /// CommonData.CurrentTransducerType is replaced by it, so the getter returns that
        /// configured value. The setter writes the transducer into the AC and UCL conditions of
        /// both sides under one undo point, then recalculates the target and refreshes the curves.
        /// </summary>
        private TransducerType SelectedTransducer
        {
            get 
            {
                // was ist fuer hoeren definiert
                Audiogram audio = null;
                foreach (ESide es in Side.Sides)
                {
                    Side sd = (Side)es;
                    audio = FittingUtils.CurrentPatient.GetDiagnostics(sd).Audiogram;
                    if (audio.AC != null) 
                    {
                        break;
                    }
                }
                TransducerType val = (TransducerType)255;
                TransducerType configVal = CommonData.CurrentTransducerType;
                if (audio.AC != null)
                    val = audio.AC.Conditions.TransDucer;

                if (val != configVal)
                {
                    val = configVal;
                }

                return val;
            }
            set
            {
                using (ICommandCaller cc = CommonData.FacadeRoot.Command(Command.MarkUndoPoint, Side.Both, true))
                {
                    // setze alle Audiogramme auf den neuen Transducer
                    foreach (ESide es in Side.Sides)
                    {
                        Side sd = (Side)es;
                        Audiogram audio = FittingUtils.CurrentPatient.GetDiagnostics(sd).Audiogram;
                        // Only conditions that differ are written, but UpdateDiagnostics still
                        // runs for every side.
                        if (audio.AC != null && audio.AC.Conditions.TransDucer != value)
                        {
                            audio.AC.Conditions.TransDucer = value;
                        }
                        if (audio.UCL != null && audio.UCL.Conditions.TransDucer != value)
                        {
                            audio.UCL.Conditions.TransDucer = value;
                        }
                        FittingUtils.CurrentPatient.UpdateDiagnostics(sd);
                        CommonData.CurrentTransducerType = value;
                    }
                }
                FittingUtils.CurrentPatient.CalculateTarget();

                UpdateCurveDisplay();
            }
        }

        /// <summary>
        /// The setter compares the formula mode before and after assigning the patient's client
        /// type. If the new client type gives the current formula a different mode, FrC for the
        /// base program is reset on both sides. The target is recalculated in every case. The
        /// curves are not redrawn here; comboBoxClientType_SelectedIndexChanged does that after the
        /// assignment.
        /// </summary>
        private ClientType SelectedClientType
        {
            get
            {
                return FittingUtils.CurrentPatient.ClientType;
            }
            set
            {
                // Must be read before the client type is assigned on the next line, or old and new
                // modes would always match.
                FrCFittingFormulaModeType oldFormulaMode = FrCFittingFormulaMode.GetFittingFormulaMode(FittingUtils.SelectedFittingFormula.ToString(), FittingUtils.CurrentPatient.ClientType);
                FittingUtils.CurrentPatient.ClientType = value;
                FrCFittingFormulaModeType newFormulaMode = FrCFittingFormulaMode.GetFittingFormulaMode(FittingUtils.SelectedFittingFormula.ToString(), FittingUtils.CurrentPatient.ClientType);
                
                if (oldFormulaMode != newFormulaMode)
                {
                    // refresh FrC with default frc level
                    foreach (ESide es in Side.Sides)
                    {
                        Side sd = (Side)es;

                        FittingUtils.CurrentPatient.UpdateFrC_ForBaseProgTemporary(sd);
                    }
                }

                FittingUtils.CurrentPatient.CalculateTarget();
            }
        }

        #endregion

        #region Init of the various controls depending on the available fitting formulas and transducer options

        /// <summary>
        /// Called on opening, on reload and after a ResetHI program change. The curves are bound to
        /// the base programs before the combos are filled. The target is recalculated once
        /// everything is set, and only then are the initial parameters logged.
        /// </summary>
        private void InitControls()
        {
            InitCurveDisplay();
            InitSelectionPanel();
            FittingUtils.CurrentPatient.CalculateTarget();

            FALogInitTargetParams();
        }

        /// <summary>
        /// When GuiConfig.LogAllFittingActions is set, logs the four current selections as one
        /// InitialFittingFormula trace. Any exception, including one thrown while reading the
        /// properties, is discarded so logging does not interrupt initialization.
        /// </summary>
        private void FALogInitTargetParams()
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<IpfgFittingLogging.TraceParam> param = new List<IpfgFittingLogging.TraceParam>();
                    param.Add(new IpfgFittingLogging.TraceParam("PrescriptionMethod", SelectedFormula.ToString()));
                    param.Add(new IpfgFittingLogging.TraceParam("DisplayCurveInputType", CurveDisplayController.Instance.SelectedDisplayCurveInputType.ToString()));
                    param.Add(new IpfgFittingLogging.TraceParam("AudiogramMeasuredWith", SelectedTransducer.ToString()));
                    param.Add(new IpfgFittingLogging.TraceParam("ClientType", SelectedClientType.ToString()));

                    IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.InitialFittingFormula, this, param);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// No combo handler fires while these run, because each Init method detaches its combo's
        /// SelectedIndexChanged handler before filling, so no property setter is triggered here.
        /// </summary>
        private void InitSelectionPanel()
        {
            InitFormula();
            InitTransducer();
            InitVerificationType();
            InitDSL5Controls();
        }

        /// <summary>
        /// Registration and button wiring happen only while _curveDisplay is null, on the first
        /// call or the first after closing, so reloads do not add handlers twice. Each side then
        /// shows graphs only when it has a current fitting, bound to that fitting's base program.
        /// </summary>
        private void InitCurveDisplay()
        {
            if (_curveDisplay == null)
            {
                // The returned array is indexed by (int)Side; both the Right and Left entries are
                // used directly below.
                _curveDisplay = this.binauralCurveDisplay.Register(DisplayType.TargetGain);
                _curveDisplay[(int)Side.Right].GraphButtonClicked += new GraphControl.GraphButtonClickedHandler(this.targetControlRight_GraphButtonClicked);
                _curveDisplay[(int)Side.Left].GraphButtonClicked += new GraphControl.GraphButtonClickedHandler(this.targetControlLeft_GraphButtonClicked);
                _curveDisplay[(int)Side.Right].Controls.Add(this.graphButtonZoomRight);
                _curveDisplay[(int)Side.Left].Controls.Add(this.graphButtonZoomLeft);
            }

            foreach (ESide es in Side.Sides)
            {
                Side sd = (Side)es;
                if (FittingTools.GetCurrentFitting(sd) != null)
                {
                    _curveDisplay[(int)sd].Program = BaseProgram(sd);                    
                    _curveDisplay[(int)sd].ShowGraphs = true;
                }
                else
                {
                    _curveDisplay[(int)sd].ShowGraphs = false;
                }
            }
          
            UpdateCurveDisplay();
        }

        #region Helper methods for TransDucer and Formula
        /// <summary>
        /// Adds one localized entry wrapping the transducer and selects it when it equals
        /// SelectedTransducer, that is, the configured CommonData value. It runs with the combo's
        /// handler detached, so selecting does not write to the audiograms.
        /// </summary>
        private void AddItem(TransducerType transducer)
        {
            int selectedIndex = this.comboBoxTransducer.Items.Add(new ListEntry(GuiStrings.GetString(transducer), transducer));
            if (transducer == this.SelectedTransducer)
            {
                this.comboBoxTransducer.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Rebuilds the list from the transducers displayable for the current DSL5 state. If the
        /// stored transducer is not in the list, no entry is selected. The handler is reattached
        /// before the enable check, so later user picks go through the SelectedTransducer setter.
        /// </summary>
        private void InitTransducer()
        {
            // temporary disable event
            this.comboBoxTransducer.SelectedIndexChanged -= new System.EventHandler(this.comboBoxTransducer_SelectedIndexChanged);

            this.comboBoxTransducer.Items.Clear();
            foreach (TransducerType td in GuiOption.GetDisplayableTransducerTypes(CommonData.IsFittingFormulaDSL5))
            {
                AddItem(td);
            }

            this.comboBoxTransducer.SelectedIndexChanged += new System.EventHandler(this.comboBoxTransducer_SelectedIndexChanged);

            // Option disablen wenn weder links noch rechts ein AC Wert vorliegt
            Audiogram leftAudio = FittingUtils.CurrentPatient.GetDiagnostics(Side.Left).Audiogram;
            Audiogram rightAudio = FittingUtils.CurrentPatient.GetDiagnostics(Side.Right).Audiogram;

            // Disabled only when neither side has AC or UCL data, since those are the only
            // conditions the setter changes.
            if (leftAudio.AC == null && leftAudio.UCL == null && rightAudio.AC == null && rightAudio.UCL == null)
            {
                this.comboBoxTransducer.Enabled = false;
            }
            else
            {
                this.comboBoxTransducer.Enabled = true;
            }
        }

        private void AddItem(FormulaID formula)
        {
        }

        /// <summary>
        /// Lists the formulas in the value range from FittingUtils, parsing each string into
        /// FormulaID; a value that is not a FormulaID name makes Enum.Parse throw. The entry
        /// matching the current formula is selected. If none matches, the range's default entry is
        /// selected, or index 0 when the default is absent. For example, with three values, the
        /// default second and the current formula not among them, index 1 is selected. Because the
        /// handler is detached, this fallback does not change SelectedFormula.
        /// </summary>
        private void InitFormula()
        {
            // temporary disable event
            this.comboBoxFormula.SelectedIndexChanged -= new System.EventHandler(this.comboBoxFormula_SelectedIndexChanged);

            this.comboBoxFormula.Items.Clear();
            IEnumValueRange evr = FittingUtils.GetCurrentFittingFormula();
            int defaultIndex = 0;
            foreach (string val in evr.Values)
            {
                FormulaID formula = (FormulaID)Enum.Parse(typeof(FormulaID), val);
                int selectedIndex = this.comboBoxFormula.Items.Add(new ListEntry(GuiStrings.GetString(formula), formula));
                if (formula == this.SelectedFormula)
                {
                    this.comboBoxFormula.SelectedIndex = selectedIndex;
                }
                if (val == evr.DefaultValue)
                {
                    defaultIndex = selectedIndex;
                }
            }
            if (this.comboBoxFormula.SelectedIndex < 0)
            {
                this.comboBoxFormula.SelectedIndex = defaultIndex;
            }

            this.comboBoxFormula.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormula_SelectedIndexChanged);
        }
        #endregion

        private void InitDSL5Controls()
        {
            InitClientType();
            DisplayDSL5Controls();
        }

        /// <summary>
        /// Run again after every formula change, so the client type label and combo are visible
        /// only while CommonData.IsFittingFormulaDSL5 is true.
        /// </summary>
        private void DisplayDSL5Controls()
        {
            this.labelClientType.Visible = CommonData.IsFittingFormulaDSL5;
            this.comboBoxClientType.Visible = CommonData.IsFittingFormulaDSL5;
        }

        /// <summary>
        /// Lists every named ClientType value and selects the patient's current one. If the patient
        /// holds a value that has no name, nothing matches and the combo stays without a selection.
        /// </summary>
        private void InitClientType()
        {
            // temporary disable event
            this.comboBoxClientType.SelectedIndexChanged -= new System.EventHandler(this.comboBoxClientType_SelectedIndexChanged);

            this.comboBoxClientType.Items.Clear();
            string[] clientTypes = Enum.GetNames(typeof(ClientType));
            int selectedIndex = -1;
            foreach (string val in clientTypes)
            {
                ClientType type = (ClientType)Enum.Parse(typeof(ClientType), val);
                int comboIndex = this.comboBoxClientType.Items.Add(new ListEntry(GuiStrings.GetString(type), type));
                if (type == SelectedClientType)
                {
                    selectedIndex = comboIndex;
                }
            }

            if (selectedIndex >= 0)
            {
                this.comboBoxClientType.SelectedIndex = selectedIndex;
            }

            this.comboBoxClientType.SelectedIndexChanged += new System.EventHandler(this.comboBoxClientType_SelectedIndexChanged);
        }

        /// <summary>
        /// DataSource is cleared before Items.Clear, because WinForms does not allow clearing the
        /// items of a data-bound combo. The entries and the current value come from the shared
        /// CurveDisplayController.
        /// </summary>
        private void InitVerificationType()
        {
            this.comboBoxVerificationType.SelectedIndexChanged -= new System.EventHandler(this.comboBoxVerificationType_SelectedIndexChanged);
            this.comboBoxVerificationType.DataSource = null;
            this.comboBoxVerificationType.Items.Clear();

            InitComboBox(this.comboBoxVerificationType, CurveDisplayController.Instance.DisplayCurveInputTypeEntries, CurveDisplayController.Instance.SelectedDisplayCurveInputType);

            this.comboBoxVerificationType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVerificationType_SelectedIndexChanged);
        }

        /// <summary>
        /// Binds the combo to the entries, showing each entry's Key and selecting by its Value. An
        /// empty list leaves the combo unbound and empty. The selection handler casts SelectedItem
        /// to ListEntry, so the entries must be ListEntry objects.
        /// </summary>
        private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, object selectedValue)
        {
            if (entries.Count > 0)
            {
                cb.DataSource = entries;
                cb.DisplayMember = "Key";
                cb.ValueMember = "Value";
                cb.SelectedValue = selectedValue;
                
                cb.EndUpdate();
                cb.SetAutoDropDownWidth();
            }
        }

        #endregion

        #region Control context processing

        /// <summary>
        /// Does nothing while _curveDisplay is null, so change events that arrive before init or
        /// after closing have no effect. This calls UpdateCurves; ReInitializeCurveDisplay below
        /// calls InitializeCurves instead and is used only by the SelectedFormula setter.
        /// </summary>
        private void UpdateCurveDisplay()
        {
            if (_curveDisplay != null)
            {
                foreach (Side sd in FittingTools.FittingSides)
                {
                    _curveDisplay[(int)sd].UpdateCurves();
                }
            }
        }

        private void ReInitializeCurveDisplay()
        {
            if (_curveDisplay != null)
            {
                foreach (Side sd in FittingTools.FittingSides)
                {
                    _curveDisplay[(int)sd].InitializeCurves();
                }
            }
        }
        #endregion

        #region Methods to access ProgramModel

        /// <summary>
        /// Calls GetCurrentFitting twice, so the side must have a current fitting; InitCurveDisplay
        /// checks this before calling.
        /// </summary>
        private IProgramNode BaseProgram(Side side)
        {
            return FittingTools.GetCurrentFitting(side).GetProgramNode(FittingTools.GetCurrentFitting(side).BaseProgramId);
        }

        #endregion

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Form event handling methods

        /// <summary>
        /// Subscribes to the two shared change events that Closing removes again, fills the
        /// controls, then centres the combo panel in its caption panel, as
        /// captionPanelSelect_Resize also does on every resize.
        /// </summary>
        private void FormTarget_Opening(object sender, System.EventArgs e)
        {
            CommonData.AcousticParamsChanged += new SideEventHandler(CommonData_AcousticParamsChanged);
            FittingTools.ProgramChanged += new ProgramChangedEventHandler(FittingTools_ProgramChanged);
            this.InitControls();
            GuiTools.CenterControlInPanel(this.panelCombos, this.captionPanelSelect);
        }

        /// <summary>
        /// Rebuilds selections and curves from the current data without subscribing to any event,
        /// unlike the Opening handler.
        /// </summary>
        protected override void OnReloading(EventArgs e)
        {
            base.OnReloading(e);

            this.InitControls();
        }

        /// <summary>
        /// Keeps open IO-shape windows aligned with their curve controls; sides without a window
        /// are skipped inside SetFormIOShapeDesktopBounds.
        /// </summary>
        private void FormTarget_Resize(object sender, System.EventArgs e)
        {
            foreach (ESide es in Side.Sides)
            {
                Side sd = (Side)es;
                SetFormIOShapeDesktopBounds(sd);
            }
        }

        /// <summary>
        /// Returns the result of FittingTools.QueryRecalculate to the framework through the event
        /// args.
        /// </summary>
        private void FormTarget_UpdatingData(object sender, ZalleRo.AppPlatform.GuiFramework.UpdateEventArgs e)
        {
            e.Recalculated = FittingTools.QueryRecalculate();
        }

        /// <summary>
        /// Open IO-shape windows are closed first, and their Closed handler clears their slots. The
        /// graph button handlers are then detached and the display unregistered. _curveDisplay is
        /// nulled so a later InitCurveDisplay registers again, and the shared subscriptions from
        /// Opening are removed.
        /// </summary>
        private void FormTarget_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (ESide es in Side.Sides)
            {
                Side sd = (Side)es;
                if (formIOShape[(int)sd] != null)
                {
                    formIOShape[(int)sd].Close();
                }
            }
            if (_curveDisplay != null)
            {
                _curveDisplay[(int)Side.Right].GraphButtonClicked -= new GraphControl.GraphButtonClickedHandler(this.targetControlRight_GraphButtonClicked);
                _curveDisplay[(int)Side.Left].GraphButtonClicked -= new GraphControl.GraphButtonClickedHandler(this.targetControlLeft_GraphButtonClicked);
            }
            binauralCurveDisplay.Unregister();
            _curveDisplay = null;
            CommonData.AcousticParamsChanged -= new SideEventHandler(CommonData_AcousticParamsChanged);
            FittingTools.ProgramChanged -= new ProgramChangedEventHandler(FittingTools_ProgramChanged);
        }
        #endregion

        #region FormIOShape

        /// <summary>
        /// One window per side, indexed by (int)Side. A slot is set by ShowFormIOShape and cleared
        /// by frmIOShape_Closed, so null means that side's window is not open.
        /// </summary>
        private FormIOShape[] formIOShape;


        /// <summary>
        /// Reuses the side's window if it is open; otherwise creates it and hooks Closed and Load.
        /// The content is refreshed before showing, and the window is restored to normal state,
        /// owned by the main frame and activated. The Load handler gives it its first position; the
        /// resize and move handlers reposition it later.
        /// </summary>
        private void ShowFormIOShape(Side side)
        {
            FormIOShape form = formIOShape[(int)side];
            if (form == null)
            {
                form = new FormIOShape();
                formIOShape[(int)side] = form;
                form.Side = side;
                form.Closed += new EventHandler(frmIOShape_Closed);
                form.Load += new System.EventHandler(frmIOShape_Load);
            }
            UpdateFormIOShape(side);
            form.WindowState = FormWindowState.Normal;
            form.TopMost = false;
            MainFrame.Own(form);
            form.Show();
            form.Activate();
        }

        /// <summary>
        /// Does nothing when the side has no window. Otherwise it titles the window with the
        /// selected formula and shows this side's targetIOShape entry at an input of 50.
        /// </summary>
        private void UpdateFormIOShape(Side side)
        {
            FormIOShape form = formIOShape[(int)side];
            if (form != null)
            {
                form.Text = string.Format("{0} ({1})", SelectedFormula, "XXX");
                form.IOShapeCtrl.IOShape = targetIOShape[(int)side];
                form.IOShapeCtrl.Input = 50;
                form.IOShapeCtrl.UpdateGraphs();
            }
        }

        /// <summary>
        /// Clearing the slot makes the next ShowFormIOShape create a new window and stops the
        /// resize and move handlers from positioning a closed one.
        /// </summary>
        private void frmIOShape_Closed(object sender, EventArgs e)
        {
            formIOShape[(int)((FormIOShape)sender).Side] = null;
        }

        private void frmIOShape_Load(object sender, System.EventArgs e)
        {
            SetFormIOShapeDesktopBounds(((FormIOShape)sender).Side);
        }

        /// <summary>
        /// Does nothing when the side has no window. While a window is open, _curveDisplay must be
        /// set, since its bounds give the window's left edge and width.
        /// </summary>
        private void SetFormIOShapeDesktopBounds(Side side)
        {
            FormIOShape form = formIOShape[(int)side];
            if (form != null)
            {
                int y;
                Rectangle bounds = this.RectangleToScreen(this.Bounds);
                y = bounds.Top ;
                // The window covers the width of its side's curve control. It runs from the top of
                // this form to 5 px above rowControl2 (the row below the curve displays). For example,
                // with the form top at 100 and the row top at 400, the height is 400 − 100 − 5 = 295.
                form.SetDesktopBounds(this.RectangleToScreen(_curveDisplay[(int)side].Bounds).Left, y, _curveDisplay[(int)side].Width, this.RectangleToScreen(this.rowControl2.Bounds).Top - y-5);
            }
        }

        #endregion

        #region Quotes
        /// <summary>
        /// Both graph-button handlers open or re-show the IO-shape window of their own side.
        /// </summary>
        private void targetControlRight_GraphButtonClicked(object sender, ZalleRo.AppPlatform.Gui.GraphControl.GraphButtonClickedEventArgs e)
        {
            ShowFormIOShape(Side.Right);
        }

        private void targetControlLeft_GraphButtonClicked(object sender, ZalleRo.AppPlatform.Gui.GraphControl.GraphButtonClickedEventArgs e)
        {
            ShowFormIOShape(Side.Left);
        }
        #endregion

        /// <summary>
        /// The IO-shape windows are placed in screen coordinates, so they must be repositioned when
        /// the main frame moves.
        /// </summary>
        private void ParentForm_LocationChanged(object sender, EventArgs e)
        {
            foreach (ESide es in Side.Sides)
            {
                Side sd = (Side)es;
                SetFormIOShapeDesktopBounds(sd);
            }
        }

        /// <summary>
        /// Recentres the combo panel whenever the caption panel changes size.
        /// </summary>
        private void captionPanelSelect_Resize(object sender, EventArgs e)
        {
            GuiTools.CenterControlInPanel(this.panelCombos, this.captionPanelSelect);
        }

        /// <summary>
        /// Applies the formula through the setter first. It then refreshes the DSL5 controls and
        /// rebuilds the transducer list, both of which read CommonData.IsFittingFormulaDSL5 after
        /// the change.
        /// </summary>
        private void comboBoxFormula_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedFormula = (FormulaID)((ListEntry)this.comboBoxFormula.SelectedItem).Value;

            this.DisplayDSL5Controls();
            this.InitTransducer();

            FALogFormula();
        }

        /// <summary>
        /// Like the other FALog methods, traces only when LogAllFittingActions is set, uses the
        /// combo as the source and discards any exception. The transducer, client type and
        /// verification type logs also use TraceAction.FittingFormula and differ only in their
        /// parameter.
        /// </summary>
        private void FALogFormula()
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<IpfgFittingLogging.TraceParam> param = new List<IpfgFittingLogging.TraceParam>();
                    param.Add(new IpfgFittingLogging.TraceParam("PrescriptionMethod", SelectedFormula.ToString()));

                    IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.FittingFormula, this.comboBoxFormula, param);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The setter writes both sides' audiograms, recalculates and redraws; the log then reads
        /// the value back through the getter.
        /// </summary>
        private void comboBoxTransducer_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedTransducer = (TransducerType)((ListEntry)this.comboBoxTransducer.SelectedItem).Value;

            FALogTransducer();
        }

        private void FALogTransducer()
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<IpfgFittingLogging.TraceParam> param = new List<IpfgFittingLogging.TraceParam>();
                    param.Add(new IpfgFittingLogging.TraceParam("AudiogramMeasuredWith", SelectedTransducer.ToString()));

                    IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.FittingFormula,
                                                             this.comboBoxTransducer, param);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A change on either side redraws the curves of every fitting side; the event's side is
        /// not used.
        /// </summary>
        private void CommonData_AcousticParamsChanged(object sender, SideEventArgs e)
        {
            UpdateCurveDisplay();
        }

        /// <summary>
        /// A ResetHI hint runs the full InitControls, which rebinds the base programs, refills the
        /// combos and recalculates; any other hint only redraws the curves.
        /// </summary>
        private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
        {
            if (e.Hint == "ResetHI")
            {
                InitControls();
            }
            else
            {
                UpdateCurveDisplay();
            }
        }

        /// <summary>
        /// The client type setter recalculates but does not redraw, so the curves are updated here
        /// after it runs.
        /// </summary>
        private void comboBoxClientType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedClientType = (ClientType)((ListEntry)this.comboBoxClientType.SelectedItem).Value;
                                    
            UpdateCurveDisplay();

            FALogClientType();
        }

        private void FALogClientType()
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<IpfgFittingLogging.TraceParam> param = new List<IpfgFittingLogging.TraceParam>();
                    param.Add(new IpfgFittingLogging.TraceParam("ClientType", SelectedClientType.ToString()));

                    IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.FittingFormula, this.comboBoxClientType, param);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the choice only on the shared CurveDisplayController; this handler triggers no
        /// recalculation or redraw itself.
        /// </summary>
        private void comboBoxVerificationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurveDisplayController.Instance.SelectedDisplayCurveInputType = (DisplayCurveInputType)((ListEntry)this.comboBoxVerificationType.SelectedItem).Value;

            FALogVerificationType();
        }

        private void FALogVerificationType()
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<IpfgFittingLogging.TraceParam> param = new List<IpfgFittingLogging.TraceParam>();
                    param.Add(new IpfgFittingLogging.TraceParam("DisplayCurveInputType", CurveDisplayController.Instance.SelectedDisplayCurveInputType.ToString()));

                    IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.FittingFormula, this.comboBoxVerificationType, param);
                }
            }
            catch
            {
            }
        }
     }
}
