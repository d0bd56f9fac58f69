/*
 * Shows the current patient's left and right audiograms on two graph controls, lets the user edit
 * the AC2, BC and UCL curves and a speech UCL value per ear, and writes edits back to the patient.
 * On opening or reloading, each side's Audiogram is loaded into its control as grid-snapped data
 * points with symbols. Edit events record the changed graph line, or the key "UclSpeech", in a
 * per-side Hashtable. When data is updated, only sides with recorded changes are copied back,
 * time-stamped and pushed through a platform command, and then their tables are cleared. The
 * selected curve type is kept in step across both controls and either a combo box (wizard mode) or
 * the selector buttons. Event handlers are detached whenever the form sets these values itself, so
 * they are not treated as user input.
 */
namespace ZalleRo.FittingApp.Fentanix {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	using ZalleRo.AppPlatform;
	using ZalleRo.AppFramework;
	using ZalleRo.AppFramework.BusinessTypes;
	using ZalleRo.AppPlatform.Gui;
	using ZalleRo.AppPlatform.Facade;
	using ZalleRo.AppPlatform.GuiFramework;

	[WizardVariationAttribute(true)]
	public class FormAudiogram: FormBase {

		#region private fields
		private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.AudiogramControl agControlLeft;
        private ZalleRo.AppPlatform.Gui.TextBox tbRightUclSpeech;
        private System.Windows.Forms.Label lblRightUCLSpeech;
        private System.Windows.Forms.Label lblLeftUCLSpeech;
        private ZalleRo.AppPlatform.Gui.TextBox tbLeftUclSpeech;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl5;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
        private ZalleRo.AppPlatform.Gui.AudiogramControl agControlRight;
        private AudiogramSelector audiogramSelector;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxAudiogram;
        private System.Windows.Forms.Panel panelCombo;
        private System.Windows.Forms.Label label3;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl6;
		/// <summary>
		/// Delegates built once in the constructor, so ListenToEvents adds and removes the same
		/// instances on every load, reload and close.
		/// </summary>
		private GraphControl.DataPointChangedHandler agChangedEventHandler;
		private GraphControl.SetDataPointSymbolHandler agSetDataPointSymbolHandler;
		private EventHandler agCopyEventHandler;
		private EventHandler agSelectedChangedEventHandler;

		/// <summary>
		/// Indexed by (int)Side, with left at 0 and right at 1, matching EarSideInt 0 and 1 in the
		/// designer code; agChanged and setCreationTime use the same two slots.
		/// </summary>
		private AudiogramControl[] agControl;
		/// <summary>
		/// Per-side change marks: keys are edited GraphLine objects or the string "UclSpeech", and
		/// values are always true. Only presence and Count are read, so a non-empty table means
		/// that side has edits not yet saved.
		/// </summary>
		private Hashtable[] agChanged;
		/// <summary>
		/// Set when a side is loaded with no measurements or no creation time; the first save of
		/// that side with changes stamps CreationTime and resets the flag.
		/// </summary>
		private bool[] setCreationTime = new bool[2];


		#endregion

		#region constructor
		public FormAudiogram() {
			InitializeComponent();

			// create event handlers
			agControl = new AudiogramControl[]{agControlLeft, agControlRight};
			// Allocates one change table per side; the loop bounds assume Side.Left and Side.Right
			// convert to the two indices of this array.
			agChanged = new Hashtable[2];
			for(int sideInt = (int) ZalleRo.AppFramework.Side.Left; sideInt <= (int) ZalleRo.AppFramework.Side.Right; sideInt++) {
				agChanged[sideInt] = new Hashtable();
			}

			// The handlers are only created here; they are first attached to the controls by
			// InitAudiogramControl.
			agChangedEventHandler = new GraphControl.DataPointChangedHandler(Audiogram_DataPointChanged);
			agSetDataPointSymbolHandler = new GraphControl.SetDataPointSymbolHandler(Audiogram_SetDataPointSymbol);
			agCopyEventHandler = new EventHandler(Audiogram_CopySelectedGrapLine);
			agSelectedChangedEventHandler = new EventHandler(Audiogram_SelectedGraphLineChanged);
		}
		#endregion
		#region private methods
		/// <summary>
		/// Empties the graph line, then refills it from the measurement. A null measurement, one
		/// with no points, or one whose Source is Unknown or NotMeasured leaves the line empty.
		/// Each point is snapped to the control's grid before its symbol is chosen, so the plotted
		/// X can differ from the stored frequency.
		/// </summary>
		private void InitCurve(AudiogramControl ctrl, AudiogramControl.GraphTypes graphType, AudiogramMeasurement am, ZalleRo.AppFramework.Side side) {
			DataPointArray dpa = ctrl.GetGraphLine(graphType).DataPoints;
			dpa.Clear();
			if (am != null && am.Points.Count > 0 && am.Source != DataSource.Unknown
				&& am.Source != DataSource.NotMeasured) {
				for (int i = 0; i < am.Points.Count; i++) {
					DataPoint dp = ctrl.SnapToGrid(new DataPoint(am.Points.Key[i], am.Points.Value[i]));
					dp.Symbol = GetSymbol(ctrl, dp, am, side, graphType);
					dpa.Add(dp);
				}
			}
		}
		/// <summary>
		/// A point gets a no-response symbol when its snapped X, truncated to int, equals the
		/// snapped X of any NeverRespondsLimit entry. Example: a left AC2 point at 1000 with a
		/// limit entry at 1000 gives CircleNoResponseLeft. For BC a match does not return, so BC
		/// points always end up with the default symbol.
		/// </summary>
		private GraphLine.DataPointSymbols GetSymbol(AudiogramControl ctrl, DataPoint dp, AudiogramMeasurement audi, ZalleRo.AppFramework.Side side, AudiogramControl.GraphTypes graphType) {
			double x = dp.X;
			for (int i = 0; i < audi.NeverRespondsLimit.Count; i++) {
				if ((int) ctrl.SnapToGrid(new DataPoint(audi.NeverRespondsLimit.Key[i], audi.NeverRespondsLimit.Value[i])).X == (int) x) {
					if (graphType == AudiogramControl.GraphTypes.AC2) {
						return side == ZalleRo.AppFramework.Side.Left ? GraphLine.DataPointSymbols.CircleNoResponseLeft : GraphLine.DataPointSymbols.TriangleNoResponseRight;
					} else if (graphType == AudiogramControl.GraphTypes.UCL) {
						return GraphLine.DataPointSymbols.NoResponse;
					}
				}
			}
			return GetDefaultSymbol(ctrl, side, graphType);
		}
		/// <summary>
		/// Mirrors a symbol for the opposite ear when a curve is copied: Cross and Circle swap, the
		/// side-marked masked squares swap, and the two no-response symbols swap. SquareMasked and
		/// NoResponse stay as they are, and any other symbol, such as a bone-conductor symbol from
		/// the control, becomes Default.
		/// </summary>
		private GraphLine.DataPointSymbols GetSymbolOfOtherSide(GraphLine.DataPointSymbols symbol) {
			GraphLine.DataPointSymbols tmpSymbol = symbol;
			switch (tmpSymbol) {
				case GraphLine.DataPointSymbols.Cross:
					return GraphLine.DataPointSymbols.Circle;
				case GraphLine.DataPointSymbols.Circle:
					return GraphLine.DataPointSymbols.Cross;
				case GraphLine.DataPointSymbols.SquareMaskedRight:
					return GraphLine.DataPointSymbols.SquareMaskedLeft;
				case GraphLine.DataPointSymbols.SquareMaskedLeft:
					return GraphLine.DataPointSymbols.SquareMaskedRight;
				case GraphLine.DataPointSymbols.SquareMasked:
					return GraphLine.DataPointSymbols.SquareMasked;
				case GraphLine.DataPointSymbols.CircleNoResponseLeft:
					return GraphLine.DataPointSymbols.TriangleNoResponseRight;
				case GraphLine.DataPointSymbols.TriangleNoResponseRight:
					return GraphLine.DataPointSymbols.CircleNoResponseLeft;
				case GraphLine.DataPointSymbols.NoResponse:
					return GraphLine.DataPointSymbols.NoResponse;
				default:
					return GraphLine.DataPointSymbols.Default;
			}

		}
		/// <summary>
		/// AC2 uses Circle for left and Cross for right, BC asks the control (its result depends on
		/// BoneConductorSymbolMode), UCL uses SquareMasked, and any other type gets Default.
		/// </summary>
		private GraphLine.DataPointSymbols GetDefaultSymbol(AudiogramControl ctrl, ZalleRo.AppFramework.Side side, AudiogramControl.GraphTypes graphType) {
			if (graphType == AudiogramControl.GraphTypes.AC2) {
				return side == ZalleRo.AppFramework.Side.Left ? GraphLine.DataPointSymbols.Circle : GraphLine.DataPointSymbols.Cross;
			} else if (graphType == AudiogramControl.GraphTypes.BC) {
				return ctrl.GetBoneConductorSymbol(side == ZalleRo.AppFramework.Side.Left);	
			} else if (graphType == AudiogramControl.GraphTypes.UCL) {
				return GraphLine.DataPointSymbols.SquareMasked;
			}
			return GraphLine.DataPointSymbols.Default;
		}
		private void ListenToEvents(AudiogramControl ctrl, bool enable) {
			if (enable) {
				ctrl.DataPointChanged += agChangedEventHandler;
				ctrl.SetDataPointSymbol += agSetDataPointSymbolHandler;
				ctrl.CopySelectedGrapLine += agCopyEventHandler;
				ctrl.SelectedGraphLineChanged += agSelectedChangedEventHandler;
			} else {
				ctrl.DataPointChanged -= agChangedEventHandler;
				ctrl.SetDataPointSymbol -= agSetDataPointSymbolHandler;
				ctrl.CopySelectedGrapLine -= agCopyEventHandler;
				ctrl.SelectedGraphLineChanged -= agSelectedChangedEventHandler;
			}
		}
		/// <summary>
		/// Handlers are detached while the curves are refilled and the selection is set, so events
		/// raised by loading do not reach this form. Re-attaching afterwards also means repeated
		/// loads never subscribe twice.
		/// </summary>
		private void InitAudiogramControl(AudiogramControl ctrl, Audiogram audi, ZalleRo.AppFramework.Side side) {
			ctrl.BoneConductorSymbolMode = GuiConfig.BoneConductorSymbolMode;
			ctrl.SetLegendText(GuiStrings.GetString("DisplayCurveType.AC2"), GuiStrings.GetString("DisplayCurveType.BC"), GuiStrings.GetString("DisplayCurveType.UCL"));
			ListenToEvents(ctrl, false);

			InitCurve(ctrl, AudiogramControl.GraphTypes.AC2, audi.AC, side);
			InitCurve(ctrl, AudiogramControl.GraphTypes.BC, audi.BC, side);
			InitCurve(ctrl, AudiogramControl.GraphTypes.UCL, audi.UCL, side);

			// AC2 starts as the selected curve, and InitAudiogramSelector reads this selection
			// from the left control.
			ctrl.SelectedGraphLine = ctrl.GetGraphLine(AudiogramControl.GraphTypes.AC2);
			ListenToEvents(ctrl, true);
		}
		/// <summary>
		/// The creation-time flag is decided from the stored audiogram before the control is
		/// filled. Change marks are cleared only after loading, so nothing done during the load
		/// counts as an edit.
		/// </summary>
		private void InitAudiogram(ZalleRo.AppFramework.Side side) {
			Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(side).Audiogram;
			if(audi.MeasurementCount <=0 || !audi.IsCreationTimeSet())
			{
				setCreationTime[(int)side] = true;
			}

			InitAudiogramControl(agControl[(int) side], audi, side);

			agChanged[(int) side].Clear();
			// TextChanged is detached around SetSpeechUCL, so putting the stored value into the
			// box neither marks a change nor triggers the invalid-value message.
			tbLeftUclSpeech.TextChanged -= new System.EventHandler(tbUclSpeech_TextChanged);
			tbRightUclSpeech.TextChanged -= new System.EventHandler(tbUclSpeech_TextChanged);
			SetSpeechUCL(side, audi.SpeechUCL);
			tbRightUclSpeech.TextChanged += new System.EventHandler(tbUclSpeech_TextChanged);
			tbLeftUclSpeech.TextChanged += new System.EventHandler(tbUclSpeech_TextChanged);
		}
		/// <summary>
		/// Both controls must be loaded before the selector, because the selector reads the left
		/// control's selected line and the graph lines of both sides.
		/// </summary>
		private void InitAudiograms() {
			InitAudiogram(ZalleRo.AppFramework.Side.Left);
			InitAudiogram(ZalleRo.AppFramework.Side.Right);
			InitAudiogramSelector();
		}
		#region audiogram selection
		/// <summary>
		/// Hands the selector button for this curve type the matching graph line from each ear,
		/// left first.
		/// </summary>
		private void InitSelectorButton(AudiogramControl.GraphTypes graphType) {
			audiogramSelector.InitButton(graphType, 
				new GraphLine[]{
					agControl[(int) ZalleRo.AppFramework.Side.Left].GetGraphLine(graphType),
					agControl[(int) ZalleRo.AppFramework.Side.Right].GetGraphLine(graphType)});
		}
		/// <summary>
		/// The display text comes from the key "Audiogram." plus the type name, for example
		/// "Audiogram.AC2". The entry is selected when it matches the type currently shown.
		/// </summary>
		private void AddEntry(AudiogramControl.GraphTypes graphType, AudiogramControl.GraphTypes selGraphType) {
			string str = GuiStrings.GetString("Audiogram." + graphType.ToString());
			int index = comboBoxAudiogram.Items.Add(new ListEntry(str, graphType));
			if (graphType == selGraphType) {
				comboBoxAudiogram.SelectedIndex = index;
			}
		}
		/// <summary>
		/// Wizard mode shows the combo box and hides the selector; otherwise the reverse. The
		/// change handler is removed while entries are added or the type is set, so filling the
		/// control does not feed back into SetSelectedGraphType.
		/// </summary>
		private void InitAudiogramSelector() {
			AudiogramControl.GraphTypes gt = agControl[(int) ZalleRo.AppFramework.Side.Left].GetGraphType(agControl[(int) ZalleRo.AppFramework.Side.Left].SelectedGraphLine);
			if (CommonData.IsWizard) {
				audiogramSelector.Hide();
				comboBoxAudiogram.SelectedIndexChanged -= new EventHandler(comboBoxAudiogram_SelectedIndexChanged);
				comboBoxAudiogram.Items.Clear();
				AddEntry(AudiogramControl.GraphTypes.AC2, gt);
				AddEntry(AudiogramControl.GraphTypes.BC, gt);
				AddEntry(AudiogramControl.GraphTypes.UCL, gt);
				comboBoxAudiogram.SelectedIndexChanged += new EventHandler(comboBoxAudiogram_SelectedIndexChanged);
			} else {
				panelCombo.Hide();
				audiogramSelector.SelectedGraphTypeChanged -= new EventHandler(audiogramSelector_SelectedGraphTypeChanged);
				InitSelectorButton(AudiogramControl.GraphTypes.AC2);
				InitSelectorButton(AudiogramControl.GraphTypes.BC);
				InitSelectorButton(AudiogramControl.GraphTypes.UCL);
				audiogramSelector.SelectedGraphType = gt;
				audiogramSelector.SelectedGraphTypeChanged += new EventHandler(audiogramSelector_SelectedGraphTypeChanged);
			}
		}
		#endregion
		#region retrieve data
		/// <summary>
		/// Returns null for an empty line, so deleting every point of a curve clears that
		/// measurement. The transducer type is parsed case-insensitively from the preference's
		/// string value, and Enum.Parse throws if it does not name a TransducerType member. Every
		/// point is copied by index, with Source fixed to Audiometer.
		/// </summary>
		private AudiogramMeasurement RetrieveCurve(AudiogramControl ctrl, AudiogramControl.GraphTypes graphType) {
			AudiogramMeasurement audiMeas = null;
			DataPointArray dpa = ctrl.GetGraphLine(graphType).DataPoints;
			if (dpa.Count > 0) {
				// AudiogramMeasurementMethod defined in Patient Settings
				TransducerType tt = (TransducerType)Enum.Parse(typeof(TransducerType), 
					CommonData.FacadeRoot.GetPreferencesNode().GetFittingPreferences().GetEnumPreference((PreferenceId) PreferenceIdMeasurement.AudiogramMeasurementMethod).Value, true);

				audiMeas = new AudiogramMeasurement(DataSource.Audiometer, 
					new FrequencyResponse(dpa.Count),
					new MeasurementConditions(tt, SignalSpectrumType.Undefined));
				for (int i = 0; i < dpa.Count; i++) {
					audiMeas.Points.Key[i] = dpa[i].X;
					audiMeas.Points.Value[i] = dpa[i].Y;
				}
			}
			return audiMeas;
		}
		/// <summary>
		/// Rebuilds the measurement only when this graph line is marked as changed; otherwise the
		/// measurement passed in is returned as it is.
		/// </summary>
		private AudiogramMeasurement UpdateMeasurement(AudiogramMeasurement m, AudiogramControl ctrl, AudiogramControl.GraphTypes graphType) {
			GraphLine gl = ctrl.GetGraphLine(graphType);
			if (agChanged[(int) ctrl.EarSide].Contains(gl)) {
				m = RetrieveCurve(ctrl, graphType);
			}
			return m;
		}
		/// <summary>
		/// Writes into whichever Audiogram it is given: the patient's audiogram when saving, or a
		/// fresh one for the simulator. No-response limits are rebuilt from the plotted symbols for
		/// AC and UCL whenever those measurements exist, even if that line was not edited. BC gets
		/// no limits, and the speech UCL is always read again from its text box.
		/// </summary>
		private void RetrieveAudiogramControl(AudiogramControl ctrl, Audiogram audi) {

			int sideInt = (int) ctrl.EarSide;
			audi.AC = UpdateMeasurement(audi.AC, ctrl, AudiogramControl.GraphTypes.AC2);
			audi.BC = UpdateMeasurement(audi.BC, ctrl, AudiogramControl.GraphTypes.BC);
			audi.UCL = UpdateMeasurement(audi.UCL, ctrl, AudiogramControl.GraphTypes.UCL);

			if (audi.AC != null) {
				audi.AC.NeverRespondsLimit = UpdateNoResponse((ZalleRo.AppFramework.Side) sideInt, ctrl.GetGraphLine(AudiogramControl.GraphTypes.AC2), AudiogramControl.GraphTypes.AC2);
			}
			if (audi.UCL != null) {
				audi.UCL.NeverRespondsLimit = UpdateNoResponse((ZalleRo.AppFramework.Side) sideInt, ctrl.GetGraphLine(AudiogramControl.GraphTypes.UCL), AudiogramControl.GraphTypes.UCL);
			}
			audi.SpeechUCL = GetSpeechUCL((ZalleRo.AppFramework.Side) sideInt);
		}
		/// <summary>
		/// Works in two passes: it first counts the points that carry the no-response symbol for
		/// this curve and ear, then fills a FrequencyResponse of exactly that size. Example: 5
		/// points, 2 of them no-response, gives a response of length 2. With no matches the result
		/// is empty, not null.
		/// </summary>
		private FrequencyResponse UpdateNoResponse(ZalleRo.AppFramework.Side side, GraphLine data, AudiogramControl.GraphTypes curve) {
			GraphLine.DataPointSymbols symNoResp = curve == AudiogramControl.GraphTypes.AC2 ? (side == ZalleRo.AppFramework.Side.Left ? GraphLine.DataPointSymbols.CircleNoResponseLeft : GraphLine.DataPointSymbols.TriangleNoResponseRight) : GraphLine.DataPointSymbols.NoResponse;
			// determine number of points
			int count = 0;
			for (int i = 0; i < data.DataPoints.Count; i++) {
				DataPoint dp = data.DataPoints[i];
				if (dp.Symbol == symNoResp) {
					count++;
				}
			}
			FrequencyResponse fr = new FrequencyResponse(count);
			for (int i = 0, j = 0; i < data.DataPoints.Count; i++) {
				DataPoint dp = data.DataPoints[i];
				if (dp.Symbol == symNoResp) {
					fr.Key[j] = data.DataPoints[i].X;
					fr.Value[j] = data.DataPoints[i].Y;
					j++;
				}
			}
			return fr;
		}
		/// <summary>
		/// Does nothing for a side without change marks. The creation time is stamped at most once
		/// per load, and the modification time only once a creation time exists.
		/// </summary>
		private void RetrieveAudiogram(ZalleRo.AppFramework.Side side, ICompositeCommand compCmd) {
			Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(side).Audiogram;
			// check for changes
			bool chg = false;
			if (agChanged[(int) side].Count != 0) {
				RetrieveAudiogramControl(agControl[(int) side], audi);
				chg = true;
			}
			if (chg) {
				if (setCreationTime[(int)side]) {
					audi.CreationTime = DateTime.Now;
					setCreationTime[(int)side] = false;
				}
				if(audi.IsCreationTimeSet())
				{
					audi.ModificationTime = DateTime.Now;
				}

				// The patient diagnostics update and the fitting notification run inside the
				// command scope, which is disposed when the block ends.
				using (ICommandCaller cc = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.UpdPropProgrChanged, side, true)) {
					FittingUtils.CurrentPatient.UpdateDiagnostics(side);
					FittingUtils.CurrentPatient.UpdateFrC_AudiogramAdvanced(side);
					
					IFittingNode node = FittingUtils.GetCurrentFitting(side);
					if(node != null) {
						node.AudiogramChanged();
					}	
				}
				
				// Clearing the marks afterwards keeps the next update from saving this side again
				// unless it is edited.
				agChanged[(int) side].Clear();
			}
		}
		private void RetrieveAudiograms() {
			RetrieveAudiogram(ZalleRo.AppFramework.Side.Left, null);
			RetrieveAudiogram(ZalleRo.AppFramework.Side.Right, null);
		}
		#endregion

		/// <summary>
		/// Any control other than the left one is treated as the right ear.
		/// </summary>
		private ZalleRo.AppFramework.Side GetSide(AudiogramControl agControl) {
			return agControl == agControlLeft ? ZalleRo.AppFramework.Side.Left : ZalleRo.AppFramework.Side.Right;
		}
		/// <summary>
		/// A stored value of 0 is shown as an empty box, and GetSpeechUCL reads an empty box back
		/// as 0.
		/// </summary>
		private void SetSpeechUCL(ZalleRo.AppFramework.Side side, double val) {
			string text = val == 0.0? "": val.ToString();
			if (side == ZalleRo.AppFramework.Side.Left) {
				tbLeftUclSpeech.Text = text;
			} else if (side == ZalleRo.AppFramework.Side.Right) {
				tbRightUclSpeech.Text = text;
			}
		}
		/// <summary>
		/// An empty box gives 0. Text is parsed as Int16 with invariant formatting; text that fails
		/// to parse, for example "40000", which exceeds Int16, falls into the catch and becomes
		/// 150. Results above 150 are capped, so "200" gives 150.
		/// </summary>
		private double GetSpeechUCL(ZalleRo.AppFramework.Side side) {
			double val = 0.0;
			try {
				if (side == ZalleRo.AppFramework.Side.Left) {
					if (tbLeftUclSpeech.Text != null && tbLeftUclSpeech.Text != string.Empty) {
						val = Convert.ToInt16(tbLeftUclSpeech.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
					}
				} else if (side == ZalleRo.AppFramework.Side.Right) {
					if (tbRightUclSpeech.Text != null && tbRightUclSpeech.Text != string.Empty) {
						val = Convert.ToInt16(tbRightUclSpeech.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
					}
				}
			} catch {
				val = 150.0;
			}
			if (val > 150.0) {
				val = 150.0;
			}
			return val;
		}
		#endregion

		#region Vom Komponentendesigner generierter Code
		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base class
		/// release the rest.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAudiogram));
			this.agControlLeft = new ZalleRo.AppPlatform.Gui.AudiogramControl();
			this.lblLeftUCLSpeech = new System.Windows.Forms.Label();
			this.tbLeftUclSpeech = new ZalleRo.AppPlatform.Gui.TextBox();
			this.tbRightUclSpeech = new ZalleRo.AppPlatform.Gui.TextBox();
			this.lblRightUCLSpeech = new System.Windows.Forms.Label();
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.agControlRight = new ZalleRo.AppPlatform.Gui.AudiogramControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.columnControl5 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelCombo = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxAudiogram = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.audiogramSelector = new ZalleRo.FittingApp.Fentanix.AudiogramSelector();
			this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.columnControl5.SuspendLayout();
			this.panelCombo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxAudiogram)).BeginInit();
			this.columnControl6.SuspendLayout();
			this.SuspendLayout();
			// 
			// agControlLeft
			// 
			this.agControlLeft.AccessibleDescription = resources.GetString("agControlLeft.AccessibleDescription");
			this.agControlLeft.AccessibleName = resources.GetString("agControlLeft.AccessibleName");
			this.agControlLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("agControlLeft.Anchor")));
			this.agControlLeft.AutoScroll = ((bool)(resources.GetObject("agControlLeft.AutoScroll")));
			this.agControlLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("agControlLeft.AutoScrollMargin")));
			this.agControlLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("agControlLeft.AutoScrollMinSize")));
			this.agControlLeft.BackColor = System.Drawing.Color.White;
			this.agControlLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("agControlLeft.BackgroundImage")));
			this.agControlLeft.BoneConductorSymbolMode = ZalleRo.AppPlatform.Gui.AudiogramControl.BoneConductorSymbolModes.Traditional;
			this.agControlLeft.BorderTop = 30;
			this.agControlLeft.ColorAxis = System.Drawing.Color.Transparent;
			this.agControlLeft.ColorBorder = System.Drawing.Color.DarkGray;
			this.agControlLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("agControlLeft.Dock")));
			this.agControlLeft.EarSideInt = 0;
			this.agControlLeft.Enabled = ((bool)(resources.GetObject("agControlLeft.Enabled")));
			this.agControlLeft.Font = ((System.Drawing.Font)(resources.GetObject("agControlLeft.Font")));
			this.agControlLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("agControlLeft.ImeMode")));
			this.agControlLeft.KeepAspectRatio = false;
			this.agControlLeft.LegendAnchor = ZalleRo.AppPlatform.Gui.GraphControl.LegendAnchors.TopLeft;
			this.agControlLeft.LegendSelectEnabled = true;
			this.agControlLeft.Location = ((System.Drawing.Point)(resources.GetObject("agControlLeft.Location")));
			this.agControlLeft.MouseSelectControlKey = System.Windows.Forms.Keys.None;
			this.agControlLeft.Name = "agControlLeft";
			this.agControlLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("agControlLeft.RightToLeft")));
			this.agControlLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Left;
			this.agControlLeft.SelectedGraphLine = null;
			this.agControlLeft.Size = ((System.Drawing.Size)(resources.GetObject("agControlLeft.Size")));
			this.agControlLeft.TabIndex = ((int)(resources.GetObject("agControlLeft.TabIndex")));
			this.agControlLeft.TextCaption = resources.GetString("agControlLeft.TextCaption");
			this.agControlLeft.ToolTipFormat = resources.GetString("agControlLeft.ToolTipFormat");
			this.agControlLeft.Visible = ((bool)(resources.GetObject("agControlLeft.Visible")));
			this.agControlLeft.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.agControlLeft, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.agControlLeft.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.agControlLeft, -5, 130, true, 10, 5, 20, 0, "", "", "");
			// 
			// lblLeftUCLSpeech
			// 
			this.lblLeftUCLSpeech.AccessibleDescription = resources.GetString("lblLeftUCLSpeech.AccessibleDescription");
			this.lblLeftUCLSpeech.AccessibleName = resources.GetString("lblLeftUCLSpeech.AccessibleName");
			this.lblLeftUCLSpeech.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLeftUCLSpeech.Anchor")));
			this.lblLeftUCLSpeech.AutoSize = ((bool)(resources.GetObject("lblLeftUCLSpeech.AutoSize")));
			this.lblLeftUCLSpeech.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLeftUCLSpeech.Dock")));
			this.lblLeftUCLSpeech.Enabled = ((bool)(resources.GetObject("lblLeftUCLSpeech.Enabled")));
			this.lblLeftUCLSpeech.Font = ((System.Drawing.Font)(resources.GetObject("lblLeftUCLSpeech.Font")));
			this.lblLeftUCLSpeech.Image = ((System.Drawing.Image)(resources.GetObject("lblLeftUCLSpeech.Image")));
			this.lblLeftUCLSpeech.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftUCLSpeech.ImageAlign")));
			this.lblLeftUCLSpeech.ImageIndex = ((int)(resources.GetObject("lblLeftUCLSpeech.ImageIndex")));
			this.lblLeftUCLSpeech.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLeftUCLSpeech.ImeMode")));
			this.lblLeftUCLSpeech.Location = ((System.Drawing.Point)(resources.GetObject("lblLeftUCLSpeech.Location")));
			this.lblLeftUCLSpeech.Name = "lblLeftUCLSpeech";
			this.lblLeftUCLSpeech.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLeftUCLSpeech.RightToLeft")));
			this.lblLeftUCLSpeech.Size = ((System.Drawing.Size)(resources.GetObject("lblLeftUCLSpeech.Size")));
			this.lblLeftUCLSpeech.TabIndex = ((int)(resources.GetObject("lblLeftUCLSpeech.TabIndex")));
			this.lblLeftUCLSpeech.Text = resources.GetString("lblLeftUCLSpeech.Text");
			this.lblLeftUCLSpeech.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftUCLSpeech.TextAlign")));
			this.lblLeftUCLSpeech.Visible = ((bool)(resources.GetObject("lblLeftUCLSpeech.Visible")));
			// 
			// tbLeftUclSpeech
			// 
			this.tbLeftUclSpeech.AccessibleDescription = resources.GetString("tbLeftUclSpeech.AccessibleDescription");
			this.tbLeftUclSpeech.AccessibleName = resources.GetString("tbLeftUclSpeech.AccessibleName");
			this.tbLeftUclSpeech.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbLeftUclSpeech.Anchor")));
			this.tbLeftUclSpeech.AutoSize = ((bool)(resources.GetObject("tbLeftUclSpeech.AutoSize")));
			this.tbLeftUclSpeech.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbLeftUclSpeech.BackgroundImage")));
			this.tbLeftUclSpeech.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbLeftUclSpeech.Dock")));
			this.tbLeftUclSpeech.Enabled = ((bool)(resources.GetObject("tbLeftUclSpeech.Enabled")));
			this.tbLeftUclSpeech.Font = ((System.Drawing.Font)(resources.GetObject("tbLeftUclSpeech.Font")));
			this.tbLeftUclSpeech.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbLeftUclSpeech.ImeMode")));
			this.tbLeftUclSpeech.Location = ((System.Drawing.Point)(resources.GetObject("tbLeftUclSpeech.Location")));
			this.tbLeftUclSpeech.MaxLength = ((int)(resources.GetObject("tbLeftUclSpeech.MaxLength")));
			this.tbLeftUclSpeech.Multiline = ((bool)(resources.GetObject("tbLeftUclSpeech.Multiline")));
			this.tbLeftUclSpeech.Name = "tbLeftUclSpeech";
			this.tbLeftUclSpeech.PasswordChar = ((char)(resources.GetObject("tbLeftUclSpeech.PasswordChar")));
			this.tbLeftUclSpeech.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbLeftUclSpeech.RightToLeft")));
			this.tbLeftUclSpeech.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbLeftUclSpeech.ScrollBars")));
			this.tbLeftUclSpeech.Size = ((System.Drawing.Size)(resources.GetObject("tbLeftUclSpeech.Size")));
			this.tbLeftUclSpeech.TabIndex = ((int)(resources.GetObject("tbLeftUclSpeech.TabIndex")));
			this.tbLeftUclSpeech.Text = resources.GetString("tbLeftUclSpeech.Text");
			this.tbLeftUclSpeech.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbLeftUclSpeech.TextAlign")));
			this.tbLeftUclSpeech.Visible = ((bool)(resources.GetObject("tbLeftUclSpeech.Visible")));
			this.tbLeftUclSpeech.WordWrap = ((bool)(resources.GetObject("tbLeftUclSpeech.WordWrap")));
			this.tbLeftUclSpeech.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUclSpeech_KeyPress);
			this.tbLeftUclSpeech.TextChanged += new System.EventHandler(this.tbUclSpeech_TextChanged);
			// 
			// tbRightUclSpeech
			// 
			this.tbRightUclSpeech.AccessibleDescription = resources.GetString("tbRightUclSpeech.AccessibleDescription");
			this.tbRightUclSpeech.AccessibleName = resources.GetString("tbRightUclSpeech.AccessibleName");
			this.tbRightUclSpeech.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbRightUclSpeech.Anchor")));
			this.tbRightUclSpeech.AutoSize = ((bool)(resources.GetObject("tbRightUclSpeech.AutoSize")));
			this.tbRightUclSpeech.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbRightUclSpeech.BackgroundImage")));
			this.tbRightUclSpeech.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbRightUclSpeech.Dock")));
			this.tbRightUclSpeech.Enabled = ((bool)(resources.GetObject("tbRightUclSpeech.Enabled")));
			this.tbRightUclSpeech.Font = ((System.Drawing.Font)(resources.GetObject("tbRightUclSpeech.Font")));
			this.tbRightUclSpeech.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbRightUclSpeech.ImeMode")));
			this.tbRightUclSpeech.Location = ((System.Drawing.Point)(resources.GetObject("tbRightUclSpeech.Location")));
			this.tbRightUclSpeech.MaxLength = ((int)(resources.GetObject("tbRightUclSpeech.MaxLength")));
			this.tbRightUclSpeech.Multiline = ((bool)(resources.GetObject("tbRightUclSpeech.Multiline")));
			this.tbRightUclSpeech.Name = "tbRightUclSpeech";
			this.tbRightUclSpeech.PasswordChar = ((char)(resources.GetObject("tbRightUclSpeech.PasswordChar")));
			this.tbRightUclSpeech.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbRightUclSpeech.RightToLeft")));
			this.tbRightUclSpeech.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbRightUclSpeech.ScrollBars")));
			this.tbRightUclSpeech.Size = ((System.Drawing.Size)(resources.GetObject("tbRightUclSpeech.Size")));
			this.tbRightUclSpeech.TabIndex = ((int)(resources.GetObject("tbRightUclSpeech.TabIndex")));
			this.tbRightUclSpeech.Text = resources.GetString("tbRightUclSpeech.Text");
			this.tbRightUclSpeech.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbRightUclSpeech.TextAlign")));
			this.tbRightUclSpeech.Visible = ((bool)(resources.GetObject("tbRightUclSpeech.Visible")));
			this.tbRightUclSpeech.WordWrap = ((bool)(resources.GetObject("tbRightUclSpeech.WordWrap")));
			this.tbRightUclSpeech.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUclSpeech_KeyPress);
			this.tbRightUclSpeech.TextChanged += new System.EventHandler(this.tbUclSpeech_TextChanged);
			// 
			// lblRightUCLSpeech
			// 
			this.lblRightUCLSpeech.AccessibleDescription = resources.GetString("lblRightUCLSpeech.AccessibleDescription");
			this.lblRightUCLSpeech.AccessibleName = resources.GetString("lblRightUCLSpeech.AccessibleName");
			this.lblRightUCLSpeech.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRightUCLSpeech.Anchor")));
			this.lblRightUCLSpeech.AutoSize = ((bool)(resources.GetObject("lblRightUCLSpeech.AutoSize")));
			this.lblRightUCLSpeech.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRightUCLSpeech.Dock")));
			this.lblRightUCLSpeech.Enabled = ((bool)(resources.GetObject("lblRightUCLSpeech.Enabled")));
			this.lblRightUCLSpeech.Font = ((System.Drawing.Font)(resources.GetObject("lblRightUCLSpeech.Font")));
			this.lblRightUCLSpeech.Image = ((System.Drawing.Image)(resources.GetObject("lblRightUCLSpeech.Image")));
			this.lblRightUCLSpeech.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightUCLSpeech.ImageAlign")));
			this.lblRightUCLSpeech.ImageIndex = ((int)(resources.GetObject("lblRightUCLSpeech.ImageIndex")));
			this.lblRightUCLSpeech.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRightUCLSpeech.ImeMode")));
			this.lblRightUCLSpeech.Location = ((System.Drawing.Point)(resources.GetObject("lblRightUCLSpeech.Location")));
			this.lblRightUCLSpeech.Name = "lblRightUCLSpeech";
			this.lblRightUCLSpeech.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRightUCLSpeech.RightToLeft")));
			this.lblRightUCLSpeech.Size = ((System.Drawing.Size)(resources.GetObject("lblRightUCLSpeech.Size")));
			this.lblRightUCLSpeech.TabIndex = ((int)(resources.GetObject("lblRightUCLSpeech.TabIndex")));
			this.lblRightUCLSpeech.Text = resources.GetString("lblRightUCLSpeech.Text");
			this.lblRightUCLSpeech.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightUCLSpeech.TextAlign")));
			this.lblRightUCLSpeech.Visible = ((bool)(resources.GetObject("lblRightUCLSpeech.Visible")));
			// 
			// tableControl1
			// 
			this.tableControl1.AccessibleDescription = resources.GetString("tableControl1.AccessibleDescription");
			this.tableControl1.AccessibleName = resources.GetString("tableControl1.AccessibleName");
			this.tableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tableControl1.Anchor")));
			this.tableControl1.AutoScroll = ((bool)(resources.GetObject("tableControl1.AutoScroll")));
			this.tableControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMargin")));
			this.tableControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMinSize")));
			this.tableControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableControl1.BackgroundImage")));
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			this.tableControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tableControl1.Dock")));
			this.tableControl1.Enabled = ((bool)(resources.GetObject("tableControl1.Enabled")));
			this.tableControl1.Font = ((System.Drawing.Font)(resources.GetObject("tableControl1.Font")));
			this.tableControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tableControl1.ImeMode")));
			this.tableControl1.Location = ((System.Drawing.Point)(resources.GetObject("tableControl1.Location")));
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tableControl1.RightToLeft")));
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			this.tableControl1.Size = ((System.Drawing.Size)(resources.GetObject("tableControl1.Size")));
			this.tableControl1.TabIndex = ((int)(resources.GetObject("tableControl1.TabIndex")));
			this.tableControl1.Text = resources.GetString("tableControl1.Text");
			this.tableControl1.Visible = ((bool)(resources.GetObject("tableControl1.Visible")));
			// 
			// rowControl1
			// 
			this.rowControl1.AccessibleDescription = resources.GetString("rowControl1.AccessibleDescription");
			this.rowControl1.AccessibleName = resources.GetString("rowControl1.AccessibleName");
			this.rowControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl1.Anchor")));
			this.rowControl1.AutoScroll = ((bool)(resources.GetObject("rowControl1.AutoScroll")));
			this.rowControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMargin")));
			this.rowControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMinSize")));
			this.rowControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl1.BackgroundImage")));
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl1.Dock")));
			this.rowControl1.Enabled = ((bool)(resources.GetObject("rowControl1.Enabled")));
			this.rowControl1.Font = ((System.Drawing.Font)(resources.GetObject("rowControl1.Font")));
			this.rowControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl1.ImeMode")));
			this.rowControl1.Location = ((System.Drawing.Point)(resources.GetObject("rowControl1.Location")));
			this.rowControl1.Name = "rowControl1";
			this.rowControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl1.RightToLeft")));
			this.rowControl1.Size = ((System.Drawing.Size)(resources.GetObject("rowControl1.Size")));
			this.rowControl1.TabIndex = ((int)(resources.GetObject("rowControl1.TabIndex")));
			this.rowControl1.Text = resources.GetString("rowControl1.Text");
			this.rowControl1.Visible = ((bool)(resources.GetObject("rowControl1.Visible")));
			// 
			// columnControl1
			// 
			this.columnControl1.AccessibleDescription = resources.GetString("columnControl1.AccessibleDescription");
			this.columnControl1.AccessibleName = resources.GetString("columnControl1.AccessibleName");
			this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl1.Anchor")));
			this.columnControl1.AutoScroll = ((bool)(resources.GetObject("columnControl1.AutoScroll")));
			this.columnControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMargin")));
			this.columnControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMinSize")));
			this.columnControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl1.BackgroundImage")));
			this.columnControl1.Controls.Add(this.agControlRight);
			this.columnControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl1.Dock")));
			this.columnControl1.DockPadding.Bottom = 8;
			this.columnControl1.DockPadding.Left = 8;
			this.columnControl1.DockPadding.Right = 8;
			this.columnControl1.DockPadding.Top = 16;
			this.columnControl1.Enabled = ((bool)(resources.GetObject("columnControl1.Enabled")));
			this.columnControl1.Font = ((System.Drawing.Font)(resources.GetObject("columnControl1.Font")));
			this.columnControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl1.ImeMode")));
			this.columnControl1.Location = ((System.Drawing.Point)(resources.GetObject("columnControl1.Location")));
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl1.RightToLeft")));
			this.columnControl1.Size = ((System.Drawing.Size)(resources.GetObject("columnControl1.Size")));
			this.columnControl1.TabIndex = ((int)(resources.GetObject("columnControl1.TabIndex")));
			this.columnControl1.Text = resources.GetString("columnControl1.Text");
			this.columnControl1.Visible = ((bool)(resources.GetObject("columnControl1.Visible")));
			// 
			// agControlRight
			// 
			this.agControlRight.AccessibleDescription = resources.GetString("agControlRight.AccessibleDescription");
			this.agControlRight.AccessibleName = resources.GetString("agControlRight.AccessibleName");
			this.agControlRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("agControlRight.Anchor")));
			this.agControlRight.AutoScroll = ((bool)(resources.GetObject("agControlRight.AutoScroll")));
			this.agControlRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("agControlRight.AutoScrollMargin")));
			this.agControlRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("agControlRight.AutoScrollMinSize")));
			this.agControlRight.BackColor = System.Drawing.Color.White;
			this.agControlRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("agControlRight.BackgroundImage")));
			this.agControlRight.BoneConductorSymbolMode = ZalleRo.AppPlatform.Gui.AudiogramControl.BoneConductorSymbolModes.Traditional;
			this.agControlRight.BorderTop = 30;
			this.agControlRight.ColorAxis = System.Drawing.Color.Transparent;
			this.agControlRight.ColorBorder = System.Drawing.Color.DarkGray;
			this.agControlRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("agControlRight.Dock")));
			this.agControlRight.EarSideInt = 1;
			this.agControlRight.Enabled = ((bool)(resources.GetObject("agControlRight.Enabled")));
			this.agControlRight.Font = ((System.Drawing.Font)(resources.GetObject("agControlRight.Font")));
			this.agControlRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("agControlRight.ImeMode")));
			this.agControlRight.KeepAspectRatio = false;
			this.agControlRight.LegendAnchor = ZalleRo.AppPlatform.Gui.GraphControl.LegendAnchors.TopLeft;
			this.agControlRight.LegendSelectEnabled = true;
			this.agControlRight.Location = ((System.Drawing.Point)(resources.GetObject("agControlRight.Location")));
			this.agControlRight.MouseSelectControlKey = System.Windows.Forms.Keys.None;
			this.agControlRight.Name = "agControlRight";
			this.agControlRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("agControlRight.RightToLeft")));
			this.agControlRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Right;
			this.agControlRight.SelectedGraphLine = null;
			this.agControlRight.Size = ((System.Drawing.Size)(resources.GetObject("agControlRight.Size")));
			this.agControlRight.TabIndex = ((int)(resources.GetObject("agControlRight.TabIndex")));
			this.agControlRight.TextCaption = resources.GetString("agControlRight.TextCaption");
			this.agControlRight.ToolTipFormat = resources.GetString("agControlRight.ToolTipFormat");
			this.agControlRight.Visible = ((bool)(resources.GetObject("agControlRight.Visible")));
			this.agControlRight.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.agControlRight, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.agControlRight.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.agControlRight, -5, 130, true, 10, 5, 20, 0, "", "", "");
			// 
			// columnControl2
			// 
			this.columnControl2.AccessibleDescription = resources.GetString("columnControl2.AccessibleDescription");
			this.columnControl2.AccessibleName = resources.GetString("columnControl2.AccessibleName");
			this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl2.Anchor")));
			this.columnControl2.AutoScroll = ((bool)(resources.GetObject("columnControl2.AutoScroll")));
			this.columnControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMargin")));
			this.columnControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMinSize")));
			this.columnControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl2.BackgroundImage")));
			this.columnControl2.Controls.Add(this.label2);
			this.columnControl2.Controls.Add(this.label1);
			this.columnControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl2.Dock")));
			this.columnControl2.Enabled = ((bool)(resources.GetObject("columnControl2.Enabled")));
			this.columnControl2.Font = ((System.Drawing.Font)(resources.GetObject("columnControl2.Font")));
			this.columnControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl2.ImeMode")));
			this.columnControl2.Location = ((System.Drawing.Point)(resources.GetObject("columnControl2.Location")));
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl2.RightToLeft")));
			this.columnControl2.Size = ((System.Drawing.Size)(resources.GetObject("columnControl2.Size")));
			this.columnControl2.TabIndex = ((int)(resources.GetObject("columnControl2.TabIndex")));
			this.columnControl2.Text = resources.GetString("columnControl2.Text");
			this.columnControl2.Visible = ((bool)(resources.GetObject("columnControl2.Visible")));
			this.columnControl2.WidthPixel = 100;
			this.columnControl2.WidthTypInt = 2;
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.ForeColor = System.Drawing.Color.Blue;
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// columnControl3
			// 
			this.columnControl3.AccessibleDescription = resources.GetString("columnControl3.AccessibleDescription");
			this.columnControl3.AccessibleName = resources.GetString("columnControl3.AccessibleName");
			this.columnControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl3.Anchor")));
			this.columnControl3.AutoScroll = ((bool)(resources.GetObject("columnControl3.AutoScroll")));
			this.columnControl3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl3.AutoScrollMargin")));
			this.columnControl3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl3.AutoScrollMinSize")));
			this.columnControl3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl3.BackgroundImage")));
			this.columnControl3.Controls.Add(this.agControlLeft);
			this.columnControl3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl3.Dock")));
			this.columnControl3.DockPadding.Bottom = 8;
			this.columnControl3.DockPadding.Left = 8;
			this.columnControl3.DockPadding.Right = 8;
			this.columnControl3.DockPadding.Top = 16;
			this.columnControl3.Enabled = ((bool)(resources.GetObject("columnControl3.Enabled")));
			this.columnControl3.Font = ((System.Drawing.Font)(resources.GetObject("columnControl3.Font")));
			this.columnControl3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl3.ImeMode")));
			this.columnControl3.Location = ((System.Drawing.Point)(resources.GetObject("columnControl3.Location")));
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl3.RightToLeft")));
			this.columnControl3.Size = ((System.Drawing.Size)(resources.GetObject("columnControl3.Size")));
			this.columnControl3.TabIndex = ((int)(resources.GetObject("columnControl3.TabIndex")));
			this.columnControl3.Text = resources.GetString("columnControl3.Text");
			this.columnControl3.Visible = ((bool)(resources.GetObject("columnControl3.Visible")));
			// 
			// rowControl2
			// 
			this.rowControl2.AccessibleDescription = resources.GetString("rowControl2.AccessibleDescription");
			this.rowControl2.AccessibleName = resources.GetString("rowControl2.AccessibleName");
			this.rowControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl2.Anchor")));
			this.rowControl2.AutoScroll = ((bool)(resources.GetObject("rowControl2.AutoScroll")));
			this.rowControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl2.AutoScrollMargin")));
			this.rowControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl2.AutoScrollMinSize")));
			this.rowControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl2.BackgroundImage")));
			this.rowControl2.Columns.Add(this.columnControl4);
			this.rowControl2.Columns.Add(this.columnControl5);
			this.rowControl2.Columns.Add(this.columnControl6);
			this.rowControl2.Controls.Add(this.columnControl4);
			this.rowControl2.Controls.Add(this.columnControl5);
			this.rowControl2.Controls.Add(this.columnControl6);
			this.rowControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl2.Dock")));
			this.rowControl2.Enabled = ((bool)(resources.GetObject("rowControl2.Enabled")));
			this.rowControl2.Font = ((System.Drawing.Font)(resources.GetObject("rowControl2.Font")));
			this.rowControl2.HeightPercent = 40;
			this.rowControl2.HeightTypeInt = 1;
			this.rowControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl2.ImeMode")));
			this.rowControl2.Location = ((System.Drawing.Point)(resources.GetObject("rowControl2.Location")));
			this.rowControl2.Name = "rowControl2";
			this.rowControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl2.RightToLeft")));
			this.rowControl2.Size = ((System.Drawing.Size)(resources.GetObject("rowControl2.Size")));
			this.rowControl2.TabIndex = ((int)(resources.GetObject("rowControl2.TabIndex")));
			this.rowControl2.Text = resources.GetString("rowControl2.Text");
			this.rowControl2.Visible = ((bool)(resources.GetObject("rowControl2.Visible")));
			// 
			// columnControl4
			// 
			this.columnControl4.AccessibleDescription = resources.GetString("columnControl4.AccessibleDescription");
			this.columnControl4.AccessibleName = resources.GetString("columnControl4.AccessibleName");
			this.columnControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl4.Anchor")));
			this.columnControl4.AutoScroll = ((bool)(resources.GetObject("columnControl4.AutoScroll")));
			this.columnControl4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl4.AutoScrollMargin")));
			this.columnControl4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl4.AutoScrollMinSize")));
			this.columnControl4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl4.BackgroundImage")));
			this.columnControl4.Controls.Add(this.tbRightUclSpeech);
			this.columnControl4.Controls.Add(this.lblRightUCLSpeech);
			this.columnControl4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl4.Dock")));
			this.columnControl4.Enabled = ((bool)(resources.GetObject("columnControl4.Enabled")));
			this.columnControl4.Font = ((System.Drawing.Font)(resources.GetObject("columnControl4.Font")));
			this.columnControl4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl4.ImeMode")));
			this.columnControl4.Location = ((System.Drawing.Point)(resources.GetObject("columnControl4.Location")));
			this.columnControl4.Name = "columnControl4";
			this.columnControl4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl4.RightToLeft")));
			this.columnControl4.Size = ((System.Drawing.Size)(resources.GetObject("columnControl4.Size")));
			this.columnControl4.TabIndex = ((int)(resources.GetObject("columnControl4.TabIndex")));
			this.columnControl4.Text = resources.GetString("columnControl4.Text");
			this.columnControl4.Visible = ((bool)(resources.GetObject("columnControl4.Visible")));
			// 
			// columnControl5
			// 
			this.columnControl5.AccessibleDescription = resources.GetString("columnControl5.AccessibleDescription");
			this.columnControl5.AccessibleName = resources.GetString("columnControl5.AccessibleName");
			this.columnControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl5.Anchor")));
			this.columnControl5.AutoScroll = ((bool)(resources.GetObject("columnControl5.AutoScroll")));
			this.columnControl5.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl5.AutoScrollMargin")));
			this.columnControl5.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl5.AutoScrollMinSize")));
			this.columnControl5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl5.BackgroundImage")));
			this.columnControl5.Controls.Add(this.panelCombo);
			this.columnControl5.Controls.Add(this.audiogramSelector);
			this.columnControl5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl5.Dock")));
			this.columnControl5.DockPadding.All = 8;
			this.columnControl5.Enabled = ((bool)(resources.GetObject("columnControl5.Enabled")));
			this.columnControl5.Font = ((System.Drawing.Font)(resources.GetObject("columnControl5.Font")));
			this.columnControl5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl5.ImeMode")));
			this.columnControl5.Location = ((System.Drawing.Point)(resources.GetObject("columnControl5.Location")));
			this.columnControl5.Name = "columnControl5";
			this.columnControl5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl5.RightToLeft")));
			this.columnControl5.Size = ((System.Drawing.Size)(resources.GetObject("columnControl5.Size")));
			this.columnControl5.TabIndex = ((int)(resources.GetObject("columnControl5.TabIndex")));
			this.columnControl5.Text = resources.GetString("columnControl5.Text");
			this.columnControl5.Visible = ((bool)(resources.GetObject("columnControl5.Visible")));
			this.columnControl5.Resize += new System.EventHandler(this.columnControl5_Resize);
			// 
			// panelCombo
			// 
			this.panelCombo.AccessibleDescription = resources.GetString("panelCombo.AccessibleDescription");
			this.panelCombo.AccessibleName = resources.GetString("panelCombo.AccessibleName");
			this.panelCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelCombo.Anchor")));
			this.panelCombo.AutoScroll = ((bool)(resources.GetObject("panelCombo.AutoScroll")));
			this.panelCombo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelCombo.AutoScrollMargin")));
			this.panelCombo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelCombo.AutoScrollMinSize")));
			this.panelCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCombo.BackgroundImage")));
			this.panelCombo.Controls.Add(this.label3);
			this.panelCombo.Controls.Add(this.comboBoxAudiogram);
			this.panelCombo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelCombo.Dock")));
			this.panelCombo.Enabled = ((bool)(resources.GetObject("panelCombo.Enabled")));
			this.panelCombo.Font = ((System.Drawing.Font)(resources.GetObject("panelCombo.Font")));
			this.panelCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelCombo.ImeMode")));
			this.panelCombo.Location = ((System.Drawing.Point)(resources.GetObject("panelCombo.Location")));
			this.panelCombo.Name = "panelCombo";
			this.panelCombo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelCombo.RightToLeft")));
			this.panelCombo.Size = ((System.Drawing.Size)(resources.GetObject("panelCombo.Size")));
			this.panelCombo.TabIndex = ((int)(resources.GetObject("panelCombo.TabIndex")));
			this.panelCombo.Text = resources.GetString("panelCombo.Text");
			this.panelCombo.Visible = ((bool)(resources.GetObject("panelCombo.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// comboBoxAudiogram
			// 
			this.comboBoxAudiogram.AccessibleDescription = resources.GetString("comboBoxAudiogram.AccessibleDescription");
			this.comboBoxAudiogram.AccessibleName = resources.GetString("comboBoxAudiogram.AccessibleName");
			this.comboBoxAudiogram.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxAudiogram.Anchor")));
			this.comboBoxAudiogram.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxAudiogram.BackgroundImage")));
			this.comboBoxAudiogram.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxAudiogram.Dock")));
			this.comboBoxAudiogram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAudiogram.Enabled = ((bool)(resources.GetObject("comboBoxAudiogram.Enabled")));
			this.comboBoxAudiogram.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxAudiogram.Font")));
			this.comboBoxAudiogram.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxAudiogram.ImeMode")));
			this.comboBoxAudiogram.IntegralHeight = ((bool)(resources.GetObject("comboBoxAudiogram.IntegralHeight")));
			this.comboBoxAudiogram.ItemHeight = ((int)(resources.GetObject("comboBoxAudiogram.ItemHeight")));
			this.comboBoxAudiogram.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxAudiogram.Location")));
			this.comboBoxAudiogram.MaxDropDownItems = ((int)(resources.GetObject("comboBoxAudiogram.MaxDropDownItems")));
			this.comboBoxAudiogram.MaxLength = ((int)(resources.GetObject("comboBoxAudiogram.MaxLength")));
			this.comboBoxAudiogram.Name = "comboBoxAudiogram";
			this.comboBoxAudiogram.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxAudiogram.RightToLeft")));
			this.comboBoxAudiogram.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxAudiogram.Size")));
			this.comboBoxAudiogram.TabIndex = ((int)(resources.GetObject("comboBoxAudiogram.TabIndex")));
			this.comboBoxAudiogram.Text = resources.GetString("comboBoxAudiogram.Text");
			this.comboBoxAudiogram.Visible = ((bool)(resources.GetObject("comboBoxAudiogram.Visible")));
			// 
			// audiogramSelector
			// 
			this.audiogramSelector.AccessibleDescription = resources.GetString("audiogramSelector.AccessibleDescription");
			this.audiogramSelector.AccessibleName = resources.GetString("audiogramSelector.AccessibleName");
			this.audiogramSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("audiogramSelector.Anchor")));
			this.audiogramSelector.AutoScroll = ((bool)(resources.GetObject("audiogramSelector.AutoScroll")));
			this.audiogramSelector.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("audiogramSelector.AutoScrollMargin")));
			this.audiogramSelector.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("audiogramSelector.AutoScrollMinSize")));
			this.audiogramSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audiogramSelector.BackgroundImage")));
			this.audiogramSelector.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("audiogramSelector.Dock")));
			this.audiogramSelector.Enabled = ((bool)(resources.GetObject("audiogramSelector.Enabled")));
			this.audiogramSelector.Font = ((System.Drawing.Font)(resources.GetObject("audiogramSelector.Font")));
			this.audiogramSelector.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("audiogramSelector.ImeMode")));
			this.audiogramSelector.Location = ((System.Drawing.Point)(resources.GetObject("audiogramSelector.Location")));
			this.audiogramSelector.Name = "audiogramSelector";
			this.audiogramSelector.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("audiogramSelector.RightToLeft")));
			this.audiogramSelector.SelectedGraphType = ((ZalleRo.AppPlatform.Gui.AudiogramControl.GraphTypes)(-1));
			this.audiogramSelector.Size = ((System.Drawing.Size)(resources.GetObject("audiogramSelector.Size")));
			this.audiogramSelector.TabIndex = ((int)(resources.GetObject("audiogramSelector.TabIndex")));
			this.audiogramSelector.Visible = ((bool)(resources.GetObject("audiogramSelector.Visible")));
			// 
			// columnControl6
			// 
			this.columnControl6.AccessibleDescription = resources.GetString("columnControl6.AccessibleDescription");
			this.columnControl6.AccessibleName = resources.GetString("columnControl6.AccessibleName");
			this.columnControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl6.Anchor")));
			this.columnControl6.AutoScroll = ((bool)(resources.GetObject("columnControl6.AutoScroll")));
			this.columnControl6.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl6.AutoScrollMargin")));
			this.columnControl6.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl6.AutoScrollMinSize")));
			this.columnControl6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl6.BackgroundImage")));
			this.columnControl6.Controls.Add(this.tbLeftUclSpeech);
			this.columnControl6.Controls.Add(this.lblLeftUCLSpeech);
			this.columnControl6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl6.Dock")));
			this.columnControl6.Enabled = ((bool)(resources.GetObject("columnControl6.Enabled")));
			this.columnControl6.Font = ((System.Drawing.Font)(resources.GetObject("columnControl6.Font")));
			this.columnControl6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl6.ImeMode")));
			this.columnControl6.Location = ((System.Drawing.Point)(resources.GetObject("columnControl6.Location")));
			this.columnControl6.Name = "columnControl6";
			this.columnControl6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl6.RightToLeft")));
			this.columnControl6.Size = ((System.Drawing.Size)(resources.GetObject("columnControl6.Size")));
			this.columnControl6.TabIndex = ((int)(resources.GetObject("columnControl6.TabIndex")));
			this.columnControl6.Text = resources.GetString("columnControl6.Text");
			this.columnControl6.Visible = ((bool)(resources.GetObject("columnControl6.Visible")));
			// 
			// FormAudiogram
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.tableControl1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FormAudiogram";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.columnControl5.ResumeLayout(false);
			this.panelCombo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxAudiogram)).EndInit();
			this.columnControl6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Loads both audiograms before the form is shown.
		/// </summary>
		protected override void OnOpening(EventArgs e) {
			base.OnOpening(e);
			InitAudiograms();
		}
		
		/// <summary>
		/// Columns 4 and 6 hold the speech UCL boxes and labels, so these are hidden after opening;
		/// their values are still loaded and saved.
		/// </summary>
		protected override void OnOpened(EventArgs e) {
			base.OnOpened(e);
			columnControl4.Visible = false;
			columnControl6.Visible = false;
		}
		
		/// <summary>
		/// Changes are saved only when CommonData.CanLogCommand is true; otherwise the marks stay
		/// in place for a later update.
		/// </summary>
		protected override void OnUpdatingData(UpdateEventArgs e) {
			base.OnUpdatingData(e);
			
			// do not call LogCommand if signal routing active: 
			// this would generate logs for audiogram
			// srChanged and don't update routing
			if(CommonData.CanLogCommand)
			{
				// check for audiogram changes
				RetrieveAudiograms();

				// update applied graphics
				e.Recalculated = FittingTools.QueryRecalculate();
			}
		}
		/// <summary>
		/// Detaches the graph handlers so the controls no longer call into this form after closing.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);

			ListenToEvents(agControlRight, false);
			ListenToEvents(agControlLeft, false);
		}
		/// <summary>
		/// Reloading reinitialises from the patient data, which also clears any unsaved change
		/// marks.
		/// </summary>
		protected override void OnReloading(EventArgs e) {
			base.OnReloading(e);
			InitAudiograms();
		}
		#endregion
		#region Audiogram_Event
		/// <summary>
		/// Marks the edited line, then builds a temporary Manual audiogram from the control for the
		/// hearing-loss simulator. Only marked lines, which now include this one, are copied into
		/// it.
		/// </summary>
		private void Audiogram_DataPointChanged(object sender, ZalleRo.AppPlatform.Gui.GraphControl.DataPointChangedEventArgs e) {
			AudiogramControl ctrl = sender as AudiogramControl;
			agChanged[(int) ctrl.EarSide][e.GraphLine] = true;
			// update simulator
			Audiogram audi = new Audiogram(ZalleRo.AppFramework.BusinessTypes.AudiometricDataType.Manual);
			RetrieveAudiogramControl(ctrl, audi);
			SoundScenesHelper.UpdateHLSimulatorAudiogram((ZalleRo.AppFramework.Side)(int)ctrl.EarSide, audi);
		}
		/// <summary>
		/// Gives a newly placed point the default symbol of the selected curve type; with no line
		/// selected, the point keeps its symbol.
		/// </summary>
		private void Audiogram_SetDataPointSymbol(object sender, ref ZalleRo.AppPlatform.Gui.DataPoint dp) {
			AudiogramControl ctrl = sender as AudiogramControl;
			if (ctrl.SelectedGraphLine != null) {
				AudiogramControl.GraphTypes graphType = ctrl.GetGraphType(ctrl.SelectedGraphLine);
				dp.Symbol = GetDefaultSymbol(ctrl, (ZalleRo.AppFramework.Side)(int)ctrl.EarSide, graphType);
			}
		}
		/// <summary>
		/// Copies the selected curve onto the same curve type of the other ear, then mirrors each
		/// point's symbol with GetSymbolOfOtherSide, so left and right markers swap.
		/// </summary>
		private void Audiogram_CopySelectedGrapLine(object sender, EventArgs e) {
			AudiogramControl ctrlFrom = sender as AudiogramControl;
			AudiogramControl ctrlTo = ctrlFrom == agControlLeft ? agControlRight : agControlLeft;
			if (ctrlFrom.SelectedGraphLine != null) {
				AudiogramControl.GraphTypes graphType = ctrlFrom.GetGraphType(ctrlFrom.SelectedGraphLine);
				ctrlTo.SetDataPoints(ctrlTo.GetGraphLine(graphType), ctrlFrom.SelectedGraphLine.DataPoints);
				DataPointArray dpa = ctrlTo.GetGraphLine(graphType).DataPoints;
				for (int i = 0; i < dpa.Count; i++) {
					GraphLine.DataPointSymbols sym = GetSymbolOfOtherSide(dpa[i].Symbol);
					ctrlTo.SetSymbol(ctrlTo.GetGraphLine(graphType), i, sym);
				}
				FALogCopyLine(ctrlFrom, ctrlTo);
			}
		}
		/// <summary>
		/// Records the copy direction as a trace parameter, but only when logging of all fitting
		/// actions is enabled.
		/// </summary>
		private void FALogCopyLine(AudiogramControl from, AudiogramControl to) {
			try {
				if (GuiConfig.LogAllFittingActions) {
					List<IpfgFittingLogging.TraceParam> tParams = new List<IpfgFittingLogging.TraceParam>();
					tParams.Add(new IpfgFittingLogging.TraceParam("CopyGraphLine",
						new string[] { "From: " + from.EarSide.ToString(), "To: " + to.EarSide.ToString() }));
					IpfgFittingLogging.FALogHelper.TraceCommand((CommandKey) IpfgFittingLogging.TraceAction.Audiogram, this, tParams);
				}
			} catch {
				//fa-logging shall not disturb normal operation!
			}
		}
		/// <summary>
		/// Keeps both ears showing the same curve type as the control the user just changed.
		/// </summary>
		private void Audiogram_SelectedGraphLineChanged(object sender, EventArgs e) {
			AudiogramControl ctrlFrom = sender as AudiogramControl;
			AudiogramControl ctrlTo = ctrlFrom == agControlLeft ? agControlRight : agControlLeft;
			if (ctrlFrom.SelectedGraphLine != null) {
				AudiogramControl.GraphTypes graphType = ctrlFrom.GetGraphType(ctrlFrom.SelectedGraphLine);
				SetSelectedGraphType(ctrlTo, graphType);
			}
		}
		/// <summary>
		/// The control's selection is changed only when it differs. If that raises
		/// SelectedGraphLineChanged, the handler finds the other control already on this type, so
		/// the two controls do not keep switching each other.
		/// </summary>
		private void SetSelectedGraphType(AudiogramControl ctrl, AudiogramControl.GraphTypes graphType) {
			if (ctrl.SelectedGraphLine == null || graphType != ctrl.GetGraphType(ctrl.SelectedGraphLine)) {
				ctrl.SelectedGraphLine = ctrl.GetGraphLine(graphType);
			}
			SetSelectedGraphType(graphType);
		}
		/// <summary>
		/// Updates the combo box or the selector only when it shows a different type, with its
		/// change handler detached so the update does not loop back here.
		/// </summary>
		private void SetSelectedGraphType(AudiogramControl.GraphTypes graphType) {
			if (GetSelectedGraphType() != graphType) {
				if (CommonData.IsWizard) {
					comboBoxAudiogram.SelectedIndexChanged -= new EventHandler(comboBoxAudiogram_SelectedIndexChanged);
					for (int i = 0; i < comboBoxAudiogram.Items.Count; i++) {
						if (GetGraphType(i) == graphType) {
							comboBoxAudiogram.SelectedIndex = i;
						}
					}
					comboBoxAudiogram.SelectedIndexChanged += new EventHandler(comboBoxAudiogram_SelectedIndexChanged);
				} else {
					audiogramSelector.SelectedGraphTypeChanged -= new EventHandler(audiogramSelector_SelectedGraphTypeChanged);
					audiogramSelector.SelectedGraphType = graphType;
					audiogramSelector.SelectedGraphTypeChanged += new EventHandler(audiogramSelector_SelectedGraphTypeChanged);
				}
			}
		}
		/// <summary>
		/// In wizard mode the type comes from the selected combo entry's value; otherwise it comes
		/// from the selector.
		/// </summary>
		private AudiogramControl.GraphTypes GetSelectedGraphType() {
			if (CommonData.IsWizard) {
				ListEntry le = comboBoxAudiogram.Items[comboBoxAudiogram.SelectedIndex] as ListEntry;
				return (AudiogramControl.GraphTypes) le.Value;
			}
			return audiogramSelector.SelectedGraphType;
		}
		private AudiogramControl.GraphTypes GetGraphType(int index) {
			ListEntry le = comboBoxAudiogram.Items[index] as ListEntry;
			return (AudiogramControl.GraphTypes) le.Value;
		}
		/// <summary>
		/// Any key that is not a digit, Backspace included, clears the whole box and is swallowed.
		/// </summary>
		private void tbUclSpeech_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (sender == (object) tbRightUclSpeech || sender == (object) tbLeftUclSpeech) {
				TextBox tb = (TextBox) sender;
				if (!Char.IsDigit(e.KeyChar)) {
					tb.Clear();
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// Text that is not all digits shows an error and records no change. An empty box passes
		/// IsNumeric, so clearing it counts as an edit.
		/// </summary>
		private void tbUclSpeech_TextChanged(object sender, System.EventArgs e) {
			ZalleRo.AppFramework.Side side = ZalleRo.AppFramework.Side.Left;
			TextBox tb = (TextBox) sender;
			if (sender == (object) tbRightUclSpeech || sender == (object) tbLeftUclSpeech) {
				if (sender == (object) tbRightUclSpeech) {
					side = ZalleRo.AppFramework.Side.Right;
				}
				if (!IsNumeric(tb.Text)) {
					MsgBox.Show(GuiStrings.GetString("Msg.InvalidUCL"), GuiStrings.GetString("Caption.InvalidUCL"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				// The string key shares the table with graph lines; it only makes Count non-zero
				// so the side is saved, and the value itself is read back by GetSpeechUCL.
				agChanged[(int) side][(object) "UclSpeech"] = true;
			}
		}
		/// <summary>
		/// Accepts only digit characters, so signs and decimal points fail; an empty string returns
		/// true because the loop never runs.
		/// </summary>
		private bool IsNumeric(string strNumber) {
			if (strNumber == null) {
				return false;
			}
			for (int i = strNumber.Length - 1 ; i >= 0 ; i-- ) {
				if (!Char.IsDigit(strNumber[i])) {
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Applies the selector's new type to both ear controls.
		/// </summary>
		private void audiogramSelector_SelectedGraphTypeChanged(object sender, System.EventArgs e) {
			foreach (AudiogramControl ctrl in agControl) {
				SetSelectedGraphType(ctrl, audiogramSelector.SelectedGraphType);
			}
		}

		/// <summary>
		/// Re-centres both curve selectors whenever their column changes size.
		/// </summary>
		private void columnControl5_Resize(object sender, System.EventArgs e) {
			GuiTools.CenterControlInParent(audiogramSelector);
			GuiTools.CenterControlInParent(panelCombo);
		}

		private void comboBoxAudiogram_SelectedIndexChanged(object sender, System.EventArgs e) {
			foreach (AudiogramControl ctrl in agControl) {
				// Each pass reads the same selected entry and applies its type to one of the two
				// controls.
				ListEntry le = comboBoxAudiogram.Items[comboBoxAudiogram.SelectedIndex] as ListEntry;
				SetSelectedGraphType(ctrl, (AudiogramControl.GraphTypes) le.Value);
			}
		}
    #endregion
	}
}
