/*
 * Drives the in-situ audiometry screen, where the hearing threshold (HTL) and uncomfortable level
 * (UCL) curves are measured for each ear through the fitted hearing instrument's own signal
 * generator. Per-side state sits in two-element arrays, with index 0 for the left ear and 1 for
 * the right. The constructor pairs up the controls for each side and installs a keyboard hook.
 * OnOpening runs InitControls and subscribes to application commands. Before most commands run,
 * both instruments are muted and the added generator features are removed; afterwards the controls
 * are rebuilt. OnClosing restores the mute state captured at construction.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// GUI for IN SITU Audiometry.
	/// </summary>
	public partial class FormInsituAudiometry : FormBase, IMessageFilter
	{
		/// <summary>
		/// Win32 message identifiers: 522 is 0x020A (WM_MOUSEWHEEL) and 256 is 0x0100 (WM_KEYDOWN).
		/// </summary>
		private const int			WM_MOUSEWHEEL = 522;
		private const int			WM_KEYDOWN = 256;

		/// <summary>
		/// Bounds of the graph's frequency axis and the upper level bound; the lower level bound is
		/// the public MinY field.
		/// </summary>
		private const int			MinX = 125;
		private const int			MaxX = 8000;
		private const int			MaxY = 130;
		private const double		ExtendedLimit = 100;

		/// <summary>
		/// Keys that tell the graph lines kept in the per-side arrays below apart.
		/// </summary>
		private const string		TagHtlCurve = "TagHtlCurve";
		private const string		TagSimHtlCurve = "TagSimHtlCurve";
		private const string		TagTempHtl = "TagTempHtl";
		private const string		TagUclCurve = "TagUclCurve";
		private const string		TagSimUclCurve = "TagSimUclCurve";
		private const string		TagAcCurve = "TagAcCurve";
		private const string		TagConvUclCurve = "TagConvUclCurve";
		private const string		TagFreqMarkers = "TagFreqMarkers";
		private const string		TagMandatoryFreqMarkers = "TagMandatoryFreqMarkers";
		private const string		TagMaxOffsideArea = "TagMaxOffsideArea";
		private const string		TagMinSignalLevel = "TagMinSignalLevel";
		private const string		TagExtendedArea = "TagExtendedArea";
		private const string		TagMaxSignalLevel = "TagMaxSignalLevel";

		/// <summary>
		/// Feature identifier that InitGeneratorNode passes to IsFeatureSupported and AddFeature
		/// when a fitting has no signal generator feature yet.
		/// </summary>
		private const string		TagSignalGenerator = "SignalGenerator.RRL";
		private const string		TagFoamEarTip = "Text.FoamEarTip";
		private const string		TagAOV = "AOV";


		/// <summary>
		/// Each array holds one graph line per side, index 0 left and 1 right, matching how the
		/// constructor fills CrossHairCtrl.
		/// </summary>
		private GraphLine[] _Htl = new GraphLine[2];
		private GraphLine[] _SimHtl = new GraphLine[2];
		private GraphLine   _TempHtl = new GraphLine();
		private GraphLine[] _Ucl = new GraphLine[2];
		private GraphLine[] _SimUcl = new GraphLine[2];
		private GraphLine[] _Ac = new GraphLine[2];
		private GraphLine[] _ConvUcl = new GraphLine[2];
		private GraphLine[] _FreqMarkers = new GraphLine[2];
		private GraphLine[] _MandatoryFreqMarkers = new GraphLine[2];
		private GraphLine[] _MaxOffsideArea = new GraphLine[2];
		private GraphLine[] _MinSignalLevel = new GraphLine[2];
		private GraphLine[] _ExtendedArea = new GraphLine[2];
		private GraphLine[] _MaxSignalLevel = new GraphLine[2];
	
		private TableControl    tableControl1;
		private RowControl      rowControl1;
		private RowControl      rowControl2;
		private RowControl      rowControl3;
		private ColumnControl   columnControl1;
		private ColumnControl   columnControl2;
		private ColumnControl   columnControl4;
		private ColumnControl   columnControl5;
		private ColumnControl	columnControl6;
		private ColumnControl   columnControl3;
		private ZalleRo.AppPlatform.Gui.GroupBox		groupBox3;
		private ZalleRo.AppPlatform.Gui.CheckBox        checkExtendedRange;
		private ZalleRo.AppPlatform.Gui.CheckBox        check250;
		private ZalleRo.AppPlatform.Gui.CheckBox        check750;
		private ZalleRo.AppPlatform.Gui.CheckBox        check3000;
		private ZalleRo.AppPlatform.Gui.CheckBox        check1500;
		private ZalleRo.AppPlatform.Gui.CheckBox        check6000;
		private InSituCrosshairControl CrossHairRight;
		private InSituCrosshairControl CrossHairLeft;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Also the starting value of previousHtlLevel for both sides.
		/// </summary>
		public int				MinY = -4;
		/// <summary>
		/// Filled in the constructor with the five optional-frequency checkboxes in ascending
		/// order: 250, 750, 1500, 3000, 6000.
		/// </summary>
		public ArrayList		OptionalFrequencies = new ArrayList(5);
		private bool			_bTalkToClient;
		InsituAudiogramAutomatic _Automatic;
		public InSituCrosshairControl[] CrossHairCtrl = new InSituCrosshairControl[2];
		ZalleRo.AppPlatform.Gui.Panel panelVentLeft;
		RoundButton SignalIndicator;
		bool _SignalIsPlaying = false;
		int _NofKeyPressedEvents=0;
		bool _FormIsClosing = false;
		LocalWindowsHook _KeyboardHook;
		bool _KeyDown = false;
		public double[] previousHtlLevel = new double[2];
		bool[] _SetCreationTime = new bool[2];
		bool[] _IsDirty = new bool[2];
		bool[] _IsPrecalculation = new bool[2];
		Side _SelectedSide = Side.NotSet;
		/// <summary>
		/// Stays null for a side without a current fitting or signal generator; a null here
		/// disables that side's crosshair and keeps it from being selected.
		/// </summary>
		ISignalGeneratorNode[] _GeneratorNode = new ISignalGeneratorNode[2];
		int _CurrentFrequency = 1000;
		public int FoamEarTipVent = 1000;
		public int AoVent = 1001;
		double _tempHtlOffset = 1;
		/// <summary>
		/// Net fine-tuning gain steps added per side; DoResetFineTuning applies their negation and
		/// then zeroes them.
		/// </summary>
		int[] _MftStepsAdded = new int[2];
		Vent[] _PreviousVent = new Vent[]{Vent.Undefined, Vent.Undefined};
		bool[] _PreviousAvoEnabled = new bool[2];
		VentCategory[] _PreviousVentCategory = new VentCategory[2];
		/// <summary>
		/// Mute state of each instrument when the form was built, restored in OnClosing.
		/// </summary>
		bool[] _InitialMuteState = new bool[2];
		ZalleRo.AppPlatform.Gui.CheckBox cbUseForPrecalculationRight;
		ZalleRo.AppPlatform.Gui.CheckBox cbUseForPrecalculationLeft;
		ZalleRo.AppPlatform.Gui.Label lbStatusRight;
		ZalleRo.AppPlatform.Gui.Label lbStatusLeft;
		ZalleRo.AppPlatform.Gui.ComboBox cbVentLeft;
		System.Windows.Forms.CheckBox[] cbUseForPrecalculation = new System.Windows.Forms.CheckBox[2];
		System.Windows.Forms.Label label6;
		System.Windows.Forms.Label label7;
		CaptionPanel captionPanel1;
		CaptionPanel captionPanel2;
		ZalleRo.AppPlatform.Gui.Label label8;
		ModifierControl mcOverallGain;
		/// <summary>
		/// Only generator features that this form added itself are kept here, so
		/// RemoveAddedFeatures never removes a feature the fitting already had.
		/// </summary>
		ISignalGeneratorA[] _FeatureAdded = new ISignalGeneratorA[2];
		bool[] _UseSimulationMode = new bool[2];
		System.Windows.Forms.Label[] _LblRequired = new System.Windows.Forms.Label[2];
		double _YOffset = 2.5;
		RoundButton btTalkToClient;
		ImageSet TalkToClientImage;
		System.Windows.Forms.Label lblTalkToClient;
		AudiogramSelector2B audiogramSelector;
		ColumnControl columnControl8;
		ZalleRo.AppPlatform.Gui.Panel panelVentRight;
		System.Windows.Forms.Label labelVentRight;
		System.Windows.Forms.Label labelVentLeft;
		System.Windows.Forms.Label lblRequiredRight;
		System.Windows.Forms.Label lblRequiredLeft;
		ZalleRo.AppPlatform.Gui.Label[] lbStatus = new ZalleRo.AppPlatform.Gui.Label[2];
		ZalleRo.AppPlatform.Gui.ComboBox cbVentRight;
		ZalleRo.AppPlatform.Gui.ComboBox[] cbVent = new ZalleRo.AppPlatform.Gui.ComboBox[2];

		public FormInsituAudiometry()
		{
			InitializeComponent();

			// Scales the talk-to-client image from a 96 dpi base; for a 32-pixel image at 144 dpi,
			// 32*144/96 gives 48. The multiplication comes before the integer division, so
			// precision is kept.
			using (Graphics aGraph = this.CreateGraphics())
			{
				Size buttonSize = this.TalkToClientImage.ImageSize;
				this.TalkToClientImage.ImageSize = new Size(buttonSize.Width * (int)aGraph.DpiX/96, buttonSize.Height * (int)aGraph.DpiY/96);
			}

			for(int side=0; side<2; side++)
			{
				this.CrossHairCtrl[side] = (side == 0) ? this.CrossHairLeft : this.CrossHairRight;
				this.CrossHairCtrl[side].X = 1000;
				this.CrossHairCtrl[side].LegendFloating = true;
				this.cbUseForPrecalculation[side] = (side == 0) ? this.cbUseForPrecalculationLeft : this.cbUseForPrecalculationRight;
				this.cbVent[side] = (side == 0) ? this.cbVentLeft : this.cbVentRight;
				this.lbStatus[side] = (side == 0) ? this.lbStatusLeft : this.lbStatusRight;
				this._InitialMuteState[side] = CommonData.HiNode.IsHiMuted((Side)side);
				this.previousHtlLevel[side] = MinY;
				this._LblRequired[side] = (side == 0) ? this.lblRequiredLeft : this.lblRequiredRight;
			}
			// Created only after the per-side control arrays are filled, because it receives the
			// form itself.
			this._Automatic = new InsituAudiogramAutomatic(this);
			this.OptionalFrequencies.Add(this.check250);
			this.OptionalFrequencies.Add(this.check750);
			this.OptionalFrequencies.Add(this.check1500);
			this.OptionalFrequencies.Add(this.check3000);
			this.OptionalFrequencies.Add(this.check6000);
			this.mcOverallGain.LabelBottom = "";
			// The hook is installed here and uninstalled in Dispose, so it lives as long as the
			// form object does.
			this._KeyboardHook = new LocalWindowsHook(HookType.WH_KEYBOARD);
			this._KeyboardHook.HookInvoked += new ZalleRo.AppPlatform.GuiFramework.LocalWindowsHook.HookEventHandler(keyboardHook_HookInvoked);
			this._KeyboardHook.Install();
		}

		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening(e);
            InitControls();

            // Registers the form as a message filter and subscribes to command events; OnClosing
            // undoes all three registrations.
            Application.AddMessageFilter(this);
            Commands.Manager.CommandExecuting += new ExecuteHandler(CommandExecuting);
            Commands.Manager.CommandExecuted += new ExecuteHandler(CommandExecuted);
		}

		/// <summary>
		/// Runs before a command: mutes both sides, stops talk-to-client and pushes the current
		/// data. Unless the command only selects a form, it also shuts down the generators and
		/// removes the features this form added.
		/// </summary>
		private void CommandExecuting(IAppCommand cmd, params object[] p)
		{
			using (AppCursor.Wait())
			{
				// Commands rejected by CheckMutualCommands leave the mute and generator state
				// untouched.
				if (!CheckMutualCommands (cmd))
					return;

				// If any step throws, the exception is swallowed and the remaining steps are
				// skipped.
				try
				{
					Mute(new bool[]{true, true});
					DisableTalkToClient();
					DoUpdatingData(new UpdateEventArgs(), cmd.UpdateDataWhenExecuting);
					if (!object.ReferenceEquals(cmd.Key, Commands.CmdSelectForm))
					{
						DisableAllSignalGenerators();
						RemoveAddedFeatures();
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Focus returns to the selected crosshair even for filtered commands. Form selection does
		/// not rebuild the controls, because CommandExecuting left the generators running for it.
		/// </summary>
		private void CommandExecuted(IAppCommand cmd, params object[] p)
		{
            SetFocus();

			if (!CheckMutualCommands (cmd))
				return;

			if (object.ReferenceEquals(cmd.Key, Commands.CmdSelectForm))
				return;
			
            InitControls();
        }

		bool CheckMutualCommands(IAppCommand cmd)
		{
			// Mute commands, firmware upgrade and message boxes must not trigger this form's mute
			// or reinitialization, which would act against or interrupt them.
			if (object.ReferenceEquals(cmd.Key, Commands.CmdMuteHiLeft) || object.ReferenceEquals(cmd.Key, Commands.CmdMuteHiRight) || cmd.Key.Value == "FirmwareUpgradeCommand" || cmd.Key.Value == "CmdMsgBox")
				return false;
			return true;
		}

		private void OnResize(object sender, EventArgs e)
		{
            GuiTools.CenterControlInParent(SignalIndicator);
        }		

		/// <summary>
		/// mute is indexed by side. Only sides with a current fitting and a connected instrument
		/// take part, and sides the workflow context has already dropped are skipped.
		/// </summary>
		void Mute(bool[] mute)
		{
			bool[] validSide = new bool[]{FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left) != null && CommonData.HiNode.IsHiConnected(Side.Left), FittingUtils.CurrentPatient.GetCurrentFitting(Side.Right) != null && CommonData.HiNode.IsHiConnected(Side.Right)};
			Side side = new Side(validSide);
			IWorkflowContext context = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.InSituAudiometry, side, false, true);
			foreach (Side aSide in side)
			{
				// Each side has its own try block, so a failure on one ear still lets the other be
				// muted.
				try
				{
					if (context.HasRemainingSides(aSide))
						CommonData.HiNode.Mute(ref context, aSide, mute[(int)aSide]);

				}
				catch{}
			}
		}
    
		protected override void OnClosing(CancelEventArgs e)
		{
			// Set first, because ResetFineTuning only undoes added gain steps while this flag is
			// true.
			this._FormIsClosing = true;

			base.OnClosing(e);
			try
			{
				Mute(new bool[]{this._InitialMuteState[0], this._InitialMuteState[1]});
				DisableAllSignalGenerators();
				RemoveAddedFeatures();
			}
			catch{}

			Application.RemoveMessageFilter(this);
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            Commands.Manager.CommandExecuting -= new ExecuteHandler(CommandExecuting);
            Commands.Manager.CommandExecuted -= new ExecuteHandler(CommandExecuted);
		}

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

			try
			{
				InitHi ();
			}
			catch{}
        }

		/// <summary>
		/// Starts the generator for the selected side only, and only if that instrument is
		/// connected.
		/// </summary>
		void InitHi()
		{
			if (this._SelectedSide == Side.NotSet)
				return;

			if (CommonData.HiNode.IsHiConnected(this._SelectedSide))
				EnableSignalGenerator(this._SelectedSide, true);
		}

        protected override void OnUpdatingData(UpdateEventArgs e)
		{
            DoUpdatingData(e, true);
        }

		/// <summary>
		/// Re-reads both audiograms and resets fine tuning. When bRecalc is true, it also
		/// recalculates and records the outcome in e.Recalculated.
		/// </summary>
		protected void DoUpdatingData(UpdateEventArgs e, bool bRecalc)
		{
            base.OnUpdatingData(e);
			Side side;
			foreach (ESide aeSide in Side.Sides)
			{
				side = (Side) aeSide;

				RetrieveAudiogram(side);
			}

			ResetFineTuning(Side.Both);

			if (bRecalc)
				e.Recalculated = Recalculate();
        }

		/// <summary>
		/// Turns the per-side query result into the side to recalculate. For example, left
		/// Recalculated and right not gives Side.Left; neither gives false with no recalculation.
		/// </summary>
		bool Recalculate()
		{
			RecalcResult[] recalcResult = CommonData.RecalcNode.QueryRecalculation();

			Side recalcSide;
			if (recalcResult[Side.Left] == RecalcResult.Recalculated && recalcResult[Side.Right] == RecalcResult.Recalculated)
				recalcSide = Side.Both;
			else if (recalcResult[Side.Left] == RecalcResult.Recalculated)
				recalcSide = Side.Left;
			else if (recalcResult[Side.Right] == RecalcResult.Recalculated)
				recalcSide = Side.Right;
            else
                return false;

			try
			{
				// The finally block resets the flag even if recalculation throws.
				FittingTools.IgnoreUnMute = true;
				FittingTools.Recalculate(recalcSide, 0, true);
			}
			finally
			{
				FittingTools.IgnoreUnMute = false;
			}
			
			return true;
		}

        protected override void OnReloading(EventArgs e)
		{
			// Only sides flagged dirty are re-read before the base reload.
			if (this._IsDirty[0])
				RetrieveAudiogram(Side.Left);

			if (this._IsDirty[1])
				RetrieveAudiogram(Side.Right);

			base.OnReloading(e);

			InitControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this._KeyboardHook.Uninstall();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Undoes gain steps only while the form is closing, and only for sides that have steps
		/// added and still have a fitting. If no side qualifies, the result is NotSet and the
		/// method returns early.
		/// </summary>
		void ResetFineTuning(Side side)
		{
			bool[] validSide = new bool[2];
			foreach (Side aSide in side)
			{
				IFittingNode fitting = FittingUtils.CurrentPatient.GetCurrentFitting(aSide);
				validSide[(int)aSide] = this._MftStepsAdded[(int)aSide] != 0 && this._FormIsClosing && fitting != null;
			}

			Side restoreSide = new Side(validSide);
			if (restoreSide == Side.NotSet)
				return;

			try
			{
				IWorkflowContext context = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.Insitu, restoreSide, false, true);
				DoResetFineTuning(restoreSide, ref context);
			}
			catch (BiException ex)
			{
				// Failures preparing or running the workflow are reported to the user under the
				// reset-overall-gain text.
				FittingTools.ShowResult (ex, restoreSide, GuiStrings.GetString("Paliogram.ResetOverallGain"));
			}
		}

		void DoResetFineTuning(Side side, ref IWorkflowContext context)
		{
			string enhancedText = GuiStrings.GetString("Paliogram.ResetOverallGain");
			using (BusyMessage msg = BusyMessage.Show(enhancedText, GetAnimations(side)))
			{
				try
				{
					// Negates the added steps; added {3, -2} becomes deltaSteps {-3, 2}.
					int[] deltaSteps = new int[]{-this._MftStepsAdded[0], -this._MftStepsAdded[1]};
					AddGain(ref context, deltaSteps, context.RemainingSides(side), side);
				}
				catch (Exception ex)
				{
					context.RememberProblem(ex, side);
				}
				finally
				{
					// Zeroed even when AddGain fails, so a failed undo is not tried again.
					this._MftStepsAdded[0] = 0;
					this._MftStepsAdded[1] = 0;
				}
			}
		}

		/// <summary>
		/// Order matters: generator nodes decide the selected side, and both must be known before
		/// the audiograms, precalculation checkboxes and side selection are set up.
		/// </summary>
		void InitControls()
		{
			InitGeneratorNode();
			InitSelectedSide();

			InitVent ();

			InitAudiogramSelector ();
			
			InitAudiograms();
			InitTalkToPatientCtrls (null, true);

			InitOptionalFrequenciesCtrls();

			InitUseForPrecalculation();

			EnableControls (true);
			
			SetSignalIndicator(false);

			OnClickSide (this._SelectedSide);

			RefreshControls ();
			DisplayStatus ();
			DisplayOverallGainLables ();

			// With simulation mode switched off in the config, both per-side simulation flags are
			// cleared on every reinitialization.
			if (!GuiConfig.EnableDataLoggingSimulationMode)
			{
				this._UseSimulationMode[0] = false;
				this._UseSimulationMode[1] = false;
			}
		}

		Play playStatus = Play.Modify;

		/// <summary>
		/// Any selected graph type other than HTL is reported as UCL.
		/// </summary>
		public FormInsituAudiometry.CurveType CurveSelection
		{
			get
			{
				if (this.audiogramSelector.SelectedGraphType != AudiogramControl.GraphTypes.HTL)
					return CurveType.UCL;

				return CurveType.HTL;
			}
		}

		void SetFocus()
		{
			if (this._SelectedSide != Side.NotSet)
				this.CrossHairCtrl[(int)this._SelectedSide].Focus();
		}

		/// <summary>
		/// Mirrors each side's in-situ AC flag into its checkbox. The checkbox is disabled when the
		/// mandatory HTL points are incomplete or there are no conventional AC points; this method
		/// only disables, never enables.
		/// </summary>
		void InitUseForPrecalculation()
		{
			for(int side = 0; side < 2; side++)
			{
				// 1. set Check depended on InSituAC
				bool check = false;
				Audiogram insitu = FittingUtils.CurrentPatient.GetDiagnostics((Side)side).InSituAudiogram;
				if (insitu.AC != null)
					check = insitu.AC.UseForPrecalculation;
				this.cbUseForPrecalculation[side].Checked = check;

				// 2. disable checkbox, if InSituAC is not available
				if (!this.IsMandatoryHtlComplete(side) || this.GetConvAC((Side)side) == null || this.GetConvAC((Side)side).DataPoints.Count < 1)
				{
					this.cbUseForPrecalculation[side].Enabled = false;
				}
			}
		}

		void InitAudiogramSelector()
		{
			// Sets up the selector with each curve type's left and right lines, then starts on
			// HTL.
			this.audiogramSelector.InitButton(AudiogramControl.GraphTypes.HTL, new GraphLine[] {this.GetHtl(Side.Left), this.GetHtl(Side.Right)});
			this.audiogramSelector.InitButton(AudiogramControl.GraphTypes.UCL, new GraphLine[] {this.GetUcl(Side.Left), this.GetUcl(Side.Right)});
			this.audiogramSelector.SelectedGraphType = AudiogramControl.GraphTypes.HTL;
		}

		/// <summary>
		/// Resets each side's generator node. When the fitting lacks the generator feature but
		/// supports it, the feature is added and remembered. The node is then fetched from the
		/// fitting's in-situ node and set to in-situ audiometry properties.
		/// </summary>
		void InitGeneratorNode()
		{
			for(int i=0; i<2; i++)
			{
				this._GeneratorNode[i] = null;
				IFittingNode fittingNode = FittingUtils.CurrentPatient.GetCurrentFitting((Side)i);
				if (fittingNode != null)
				{
					ISignalGeneratorA FG = fittingNode.GetFeature(typeof(ISignalGeneratorA)) as ISignalGeneratorA;
					if (FG == null && fittingNode.IsFeatureSupported(TagSignalGenerator))
					{
						FG = (ISignalGeneratorA)fittingNode.AddFeature(TagSignalGenerator);
						this._FeatureAdded[i] = FG;
					}
					if (FG != null)
					{
						this._GeneratorNode[i] = (fittingNode == null) ? null : fittingNode.GetInSituNode().GetSignalGeneratorNode();
						if (this._GeneratorNode[i] != null)
							this._GeneratorNode[i].Properties = SignalGeneratorProperties.InSituAudiometry;
					}
				}
			}
		}

		/// <summary>
		/// Removes only features recorded in _FeatureAdded and clears each slot so they are not
		/// removed twice.
		/// </summary>
		void RemoveAddedFeatures()
		{
			for (int i=0; i < 2; i++)
			{
				if (this._FeatureAdded[i] != null)
				{
					IFittingNode fittingNode = FittingUtils.CurrentPatient.GetCurrentFitting((Side)i);
					fittingNode.RemoveFeature(this._FeatureAdded[i]);
					this._FeatureAdded[i] = null;
				}
			}
		}

		void InitAudiograms()
		{
			for(int i=0; i<2; i++)
			{
				if (this._GeneratorNode[i] != null)
				{
					InitAudiogram((Side)i);
					// The step size is parsed with the invariant culture, so a configured "0.5"
					// reads the same under any locale.
					this.CrossHairCtrl[i].MouseWheelStep = Convert.ToDouble(ChinookConfig.InsituAudiometryStepSize, System.Globalization.NumberFormatInfo.InvariantInfo);
				}
				else
				{
					// A side with no generator gets a disabled crosshair and hidden required-point
					// labels.
					this.CrossHairCtrl[i].Enabled = false;
					ShowRequiredLabels((Side)i, false);
				}
			}
		}

		/// <summary>
		/// Without an earlier choice, Right is preferred if it has a generator, otherwise Left. The
		/// other side is taken if the chosen instrument is disconnected while the other has a
		/// generator and is connected. For example, right disconnected and left connected gives
		/// Left. Any side without a generator ends as NotSet.
		/// </summary>
		void InitSelectedSide()
		{
			if (this._SelectedSide == Side.NotSet)
			{
				this._SelectedSide = (this._GeneratorNode[(int)Side.Right] != null) ? Side.Right : Side.Left;
				if (!CommonData.HiNode.IsHiConnected(this._SelectedSide) && this._GeneratorNode[(int)this._SelectedSide.OtherSide] != null && CommonData.HiNode.IsHiConnected(this._SelectedSide.OtherSide))
					this._SelectedSide = this._SelectedSide.OtherSide;
			}
			if (this._GeneratorNode[(int)this._SelectedSide] == null)
				this._SelectedSide = Side.NotSet;
		}

		void InitVent()
		{
			for (int side = 0; side < 2; side++)
				InitVent((Side)side);
		}

		/// <summary>
		/// Converts a vent to its counterpart when the vent category switches between open and
		/// closed; any other combination returns the vent unchanged. Closed_S3 becomes
		/// OpenMulti_M3d3_3d0 and converts back to Closed_S3. OpenSingle_S3d5 becomes Closed_S6,
		/// which converts back to OpenMulti_M3d0_3d5_2d0, so not every open vent returns to itself.
		/// </summary>
		Vent GetXRefVent(VentCategory currentCategory, VentCategory previousCategory, Vent vent)
		{
			if (currentCategory == VentCategory.Closed && previousCategory == VentCategory.Open)
			{
				switch(vent)
				{
					case Vent.OpenSingle_S3d5: return Vent.Closed_S6;
					case Vent.OpenMulti_M3d5_1d9: return Vent.Closed_S0;
					case Vent.OpenMulti_M3d0_2d0: return Vent.Closed_S1;
					case Vent.OpenMulti_M3d5_2d8: return Vent.Closed_S2;
					case Vent.OpenMulti_M3d3_3d0: return Vent.Closed_S3;
					case Vent.OpenMulti_M3d5_3d5: return Vent.Closed_S4;
					case Vent.OpenMulti_M3d0_3d0_2d0: return Vent.Closed_S5;
					case Vent.OpenMulti_M3d0_3d5_2d0: return Vent.Closed_S6;
					case Vent.OpenMulti_M3d0_3d5_2d0_2d0: return Vent.Closed_S2;
					case Vent.OpenMulti_M3d5_3d5_2d8: return Vent.Closed_S5;

					// Open vents not listed map to Closed_S0.
					default: return Vent.Closed_S0;
				}
			}
			else if (currentCategory == VentCategory.Open && previousCategory == VentCategory.Closed)
			{
				switch(vent)
				{
					case Vent.Closed_S0: return Vent.OpenMulti_M3d5_1d9;
					case Vent.Closed_S1: return Vent.OpenMulti_M3d0_2d0;
					case Vent.Closed_S2: return Vent.OpenMulti_M3d5_2d8;
					case Vent.Closed_S3: return Vent.OpenMulti_M3d3_3d0;
					case Vent.Closed_S4: return Vent.OpenMulti_M3d5_3d5;
					case Vent.Closed_S5: return Vent.OpenMulti_M3d0_3d0_2d0;
					case Vent.Closed_S6: return Vent.OpenMulti_M3d0_3d5_2d0;
					// Closed vents not listed map to OpenMulti_M3d5_1d9.
					default: return Vent.OpenMulti_M3d5_1d9;
				}
			}
			return vent;
		}
	}
}
