/*
 * Drives in-situ audiometry tone playback on this form: talk-to-client mode, the overall gain
 * control, starting, changing and stopping a tone per ear, and the side, curve and frequency
 * handlers. Each ear has a slot in arrays indexed by (int)Side: _GeneratorNode, CrossHairCtrl,
 * _UseSimulationMode and cbVent. Shared fields tie the handlers together: _SelectedSide,
 * _SignalIsPlaying and _bTalkToClient. Play commands all go through PlaySignal, which refuses them
 * while talk mode is on. A start on a real generator that isn't enabled yet only enables it, so
 * the tone begins on the next start. Device work runs through a workflow context that collects
 * failures per side and rethrows them together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.CommunicationService;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public partial class FormInsituAudiometry : FormBase, IMessageFilter
	{


		/// <summary>
		/// Works only on sides that have a generator node, and prepares a TalkToClient workflow
		/// when none is passed in. The mode then runs on the sides the context still counts as
		/// remaining. A BiException from that work is recorded per side and rethrown by
		/// ThrowExceptionIfAnyProblem, so a single failing ear is reported the same way as a full
		/// failure. Focus and status are refreshed after success or a handled BiException.
		/// </summary>
		private void TalkToUser(IWorkflowContext workflowContext, Talk mode, int[] steps)
		{
			// Index 0 is the left side and index 1 the right, matching how the rest of this code
			// builds a Side from a bool pair.
			bool[] array = new bool[2] { 
				_GeneratorNode[ Side.Left ] != null, 
				_GeneratorNode[ Side.Right ] != null};
			Side sides = new Side( array );
			try
			{
				if (workflowContext == null)
                {
					workflowContext = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.TalkToClient, sides, true, true);
				}
                Side remainingSide = workflowContext.RemainingSides(sides);
                // NotSet means no side is left to work on, for example when every side already
                // failed in a context passed in. The method then returns before the focus and
                // status refresh at the end.
                if (remainingSide == Side.NotSet)
                {
                    return;
                }

                string message = GuiStrings.GetString("Paliogram.ActivatingHi");
                using (BusyMessage.Show(message, GetAnimations(remainingSide)))
                {
                    try
                    {
                        DoTalkToUser(workflowContext, mode, remainingSide, steps);
                    }
                    catch (BiException ex)
                    {
                        // The exception's per-side slots (0 left, 1 right) tell which ears failed.
                        // Only those are recorded, so the other side's result stands.
                        Side side = new Side( new bool[] { ex.Result.ex[0] != null, ex.Result.ex[1] != null } );
                        workflowContext.RememberProblem(ex, side);
                    }
                }
                // The remembered problems are rethrown only after the busy message is disposed,
                // and they land in the catch below.
                workflowContext.ThrowExceptionIfAnyProblem(sides);
			}
			catch (BiException ex2)
			{
				// Talk mode is turned off and its controls reset only when no side can go on. If
				// one side still works, the mode stays on and only the failure is shown.
				if (workflowContext == null || !workflowContext.HasRemainingSides(sides))
				{
					_bTalkToClient = false;
					InitTalkToPatientCtrls(workflowContext, true);
				}

				FittingTools.ShowResult(ex2, sides, "Msg.Failed");
			}
			SetFocus();
            DisplayStatus();
		}

		/// <summary>
		/// Enable mutes the remaining sides' hearing instruments, disables their generators and
		/// starts talk on their current fitting. Disable acts only when the remaining sides include
		/// _SelectedSide, and then re-enables the generator and unmutes just that side. AddGain
		/// uses the context's own side set as the fitting sides.
		/// </summary>
		private void DoTalkToUser(IWorkflowContext workflowContext, Talk mode, Side remainingSide, int[] steps)
		{
			switch (mode)
			{
			case Talk.Enable:
				CommonData.HiNode.Mute( ref workflowContext, remainingSide, true);
				EnableSignalGenerator(remainingSide, false);
				IFittingNode currentFitting = FittingUtils.CurrentPatient.GetCurrentFitting(remainingSide);
				if (currentFitting != null)
                {
					currentFitting.StartTalkToEndUser(ref workflowContext);
				}
				break;
            case Talk.Disable:
                if(remainingSide.Contains(_SelectedSide))
				{
					EnableSignalGenerator(_SelectedSide, true);
					CommonData.HiNode.Mute( ref workflowContext, _SelectedSide, false );
				}
				break;
			case Talk.AddGain:
				AddGain(ref workflowContext, steps, remainingSide, workflowContext.ContextSide);
				break;
			}
		}

		/// <summary>
		/// Adds steps[side] to the broadband global gain modifier of each fitting side's base
		/// program. Then it activates the remaining sides' hearing instruments once, so every
		/// change reaches the devices in a single step. If a side has no current fitting, the
		/// method returns right there, skipping any later side and the activation. steps is indexed
		/// by side, so it needs both entries.
		/// </summary>
		private void AddGain(ref IWorkflowContext workflowContext, int[] steps, Side remainingSide, Side fittingSide)
        {
			foreach (Side side in fittingSide)
            {
				IFittingNode currentFitting = FittingUtils.CurrentPatient.GetCurrentFitting(side);
				if ( currentFitting == null )
				{
					return;
				}
				IProgramNode programNode = currentFitting.GetProgramNode(currentFitting.BaseProgramId);
				IMFTModifier modifier = programNode.MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Broadband);
				modifier.AddModification(steps[(int)side]);
			}
			FittingUtils.CurrentPatient.GetCurrentHiNode().ActivateHi(ref workflowContext, remainingSide);
		}
		
		/// <summary>
		/// Slot 0 shows right-ear communication and slot 1 left, so Left gives {None, CommLeft}.
		/// NotSet or any other value shows no animation.
		/// </summary>
		private BusyMessage.Animation[] GetAnimations(Side side)
		{
			if ( side == Side.Both )
			{
				return new BusyMessage.Animation[] 
					{ BusyMessage.Animation.CommRight, BusyMessage.Animation.CommLeft };
			}
			if ( side == Side.Left )
			{
				return new BusyMessage.Animation[] 
					{ BusyMessage.Animation.None, BusyMessage.Animation.CommLeft };
			}
			if ( side == Side.Right )
			{
				return new BusyMessage.Animation[] 
					{ BusyMessage.Animation.CommRight, BusyMessage.Animation.None };
			}
			return new BusyMessage.Animation[] { BusyMessage.Animation.None, BusyMessage.Animation.None };
		}

		/// <summary>
		/// The same step count goes to both ears, so a +2 click gives steps {2, 2}. _MftStepsAdded
		/// is updated before the devices are contacted, so its totals count the request even when
		/// activation fails.
		/// </summary>
		private void OnOverallGainChanged(object sender, ModifierChangedEventArgs e)
		{
			int[] steps = new int[ 2 ] { e.Steps, e.Steps };

			_MftStepsAdded[0] += e.Steps;
			_MftStepsAdded[1] += e.Steps;
			TalkToUser(null, Talk.AddGain, steps);
			DisplayOverallGainLables();

            IpfgFittingLogging.FALogHelper.TraceModifierControlChange(sender as ModifierControl, Side.Both, null, e.Steps);
        }

        private void DisplayOverallGainLables()
        {
            // The ears that have a generator node decide what the gain label shows.
            var sidesWithGenerator = new Side(new[] { _GeneratorNode[0] != null, _GeneratorNode[1] != null });
            DoDisplayOverallGainLables(sidesWithGenerator);
        }
		/// <summary>
		/// For each side, reads the base program's broadband global gain modifier and rounds
		/// entries 1 and 3 of its values by adding 0.5 and truncating. So 4.5 becomes 5 and 4.4
		/// becomes 4, while -2.7 becomes -2.2 and then -2. With both sides the label reads
		/// right/left: left 3 and right 5 give "5/3".
		/// </summary>
		private void DoDisplayOverallGainLables(Side side)
		{
			// With no generator side, the top label is cleared. A current fitting must still exist
			// on the left or else the right, because its modifier is looked up here.
			if ( side == Side.NotSet )
			{
                int offset = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left) != null ? 0 : 1;
				IFittingNode fitting = FittingUtils.CurrentPatient.GetCurrentFitting((Side)offset);
				IProgramNode basePrgNode = fitting.GetProgramNode( fitting.BaseProgramId );
				IMFTGlobalGainModifier gainModifier = (IMFTGlobalGainModifier)basePrgNode.MFTInterface.GetModifier( typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Broadband );
				mcOverallGain.LabelTop = "";
				return;
			}
			
			int[] values = new int[2];
			int[] upperThresholds = new int[2];
			foreach ( Side currentSide in side )
			{
				IFittingNode fitting2 = FittingUtils.CurrentPatient.GetCurrentFitting(currentSide);
				IProgramNode programNode = fitting2.GetProgramNode( fitting2.BaseProgramId );
				IMFTGlobalGainModifier gainModifier2 = 
					(IMFTGlobalGainModifier)programNode.MFTInterface.GetModifier( typeof( IMFTGlobalGainModifier ), MFTModifierFrequencyArea.Broadband );

				// The base program is asked for an unaided curve at a single 125 Hz point, using
				// the output chosen in the shared curve display, before its modifier values are
				// read.
				CurveDisplayController ctrl = CurveDisplayController.Instance;
				CurveArgs curveArgs = new CurveArgs();
				curveArgs.Frequency = new double[]{ 125 };
				curveArgs.Type = ZalleRo.AppPlatform.Facade.CurveType.SrtUnaided;
				curveArgs.Input = null;
				curveArgs.OutputSignalReference = ctrl.SelectedOutput;
				programNode.GetCurves( curveArgs );

				values[(int)currentSide] = (int)( gainModifier2.GetModifierValues()[1] + 0.5 );

				upperThresholds[(int)currentSide] = (int)( gainModifier2.GetModifierValues()[3] + 0.5);

				// Each loop pass overwrites the button enable states, so with both sides the side
				// iterated last decides them.
				mcOverallGain.TopEnabled = gainModifier2.IsModificationPossible( true );
				mcOverallGain.BottomEnabled = gainModifier2.IsModificationPossible( false );
			}

			{
				string value = "";
				string upt = "";
				if ( side == Side.Both )
				{
					value = values[1].ToString() + "/" + values[0].ToString();
					upt = upperThresholds[1].ToString() + "/" + upperThresholds[0].ToString();
				}
				else
				{
					value = values[(int)side].ToString();
					upt = upperThresholds[(int)side].ToString();
				}
				mcOverallGain.LabelTop = value; // GUIREQ_069d
			}
		}


		/// <summary>
		/// Single entry point for play commands, and it shows an error instead while talking to the
		/// client. playStatus and its log entry change only when a command differs from the last
		/// one that ran without an exception, so repeated Modify calls log once.
		/// </summary>
		private void PlaySignal(Play play)
		{
			if (_bTalkToClient)
			{
				DisplayError(GuiStrings.GetString("Paliogram.TalkToPatientMode"));
				return;
			}
			try
			{
				switch (play)
				{
				case Play.Start:
					PlayStart();
					break;
				case Play.Modify:
					PlayModify();
					break;
				case Play.Stop:
					PlayStop();
					break;
				}
				if ( playStatus != play )
				{
					playStatus = play;
                    FALogPlaySignal(play);
                }
			}
			catch (Exception e10)
			{
				// Errors are handled only while this form is the current main form; otherwise they
				// are dropped. Handling re-enables the controls, clears the playing flag, greys
				// the indicator and asks the user about simulation mode.
				if (!(MainFormManager.Instance.CurrentForm is FormInsituAudiometry))
				{
					return;
				}
				EnableControls(true);
				SignalIsPlaying = false;

				// The SignalIsPlaying setter updates the indicator only in simulation mode, so it
				// is reset here for a real generator as well.
				this.SetSignalIndicator(false);
				AskForSimulationMode(e10);
			}
		}

        private void FALogPlaySignal(Play play)
        {
            IDictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("Side", _SelectedSide);
            logParams.Add("CurrentFrequency", _CurrentFrequency);

            IpfgFittingLogging.FALogHelper.TraceCommand(this, play.ToString(), null, logParams);
        }
		
		/// <summary>
		/// Does nothing if a tone is already playing, no side is selected or either limit check
		/// fails. For a real generator that isn't enabled yet, it only enables it and returns. In
		/// simulation mode no generator is touched, but the signal is still built, logged and
		/// marked as playing.
		/// </summary>
		private void PlayStart()
		{
			if ( _SignalIsPlaying )
			{
				return;
			}

			if ( _SelectedSide == Side.NotSet )
			{
				return;
			}
			if ( !CheckXLimits( _SelectedSide ) )
			{
				return;
			}
			if ( !CheckYLimits( _SelectedSide ) )
			{
				return;
			}

			Signal signal = PrepareSignal();
			if ( !_UseSimulationMode[(int)_SelectedSide] )
			{
				if ( !_GeneratorNode[(int)_SelectedSide].IsEnabled )
				{
					this.EnableSignalGenerator(_SelectedSide, true);
					return;
				}
				IWorkflowContext workflowContext = null;
				_GeneratorNode[(int)_SelectedSide].Start( ref workflowContext, signal );
			}

		    FALogTraceSignal(signal);
            
			SignalIsPlaying = true;
			EnableControls(false);
		}

        private void FALogTraceSignal(Signal signal)
        {
            IDictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("Side", _SelectedSide);
            logParams.Add("Signal.fCenter", signal.fCenter);
            logParams.Add("Signal.leveldBHl", signal.leveldBHl);

            IpfgFittingLogging.FALogHelper.TraceCommand(this, "PlayStart", null, logParams);
        }

		/// <summary>
		/// The configured signal style for the current curve, HTL or UCL, picks a pulsed or a
		/// continuous sine. Frequency and level come from the selected side's crosshair X and Y.
		/// The vent combo's text sets the measurement mode and the vent. The TagFoamEarTip entry
		/// uses the default vent. The TagAOV entry derives the vent from the fitting. Any other
		/// entry casts the combo's selected value to Vent.
		/// </summary>
		private Signal PrepareSignal()
		{
			string insituAudiometrySignal = "";
			if( CurveSelection == CurveType.HTL ) 
				insituAudiometrySignal = ChinookConfig.InsituAudiometrySignalHTL;
			else
				insituAudiometrySignal = ChinookConfig.InsituAudiometrySignalUCL;


			Signal signal; 
			if( insituAudiometrySignal == ChinookConfig.isaPulsed )
				signal = new PulsedSinusoidalSignal();
			else
				signal = new ContinuousSinusoidalSignal();

			signal.fCenter     = CrossHairCtrl[(int)_SelectedSide].X;
			signal.leveldBHl   = CrossHairCtrl[(int)_SelectedSide].Y;

            #region initialize vent and measurement mode

            if (cbVent[(int)_SelectedSide].Text == GuiStrings.GetString(TagFoamEarTip))
            {
                signal.measuredWith = InSituMeasurement.OEDuringHearingAid;
                signal.vent = default(Vent);
            }
            else if (cbVent[(int)_SelectedSide].Text == GuiStrings.GetString(TagAOV))
            {
                VentCategory ventCategory = VentCategory.aeCat_Unknown;
                AcousticalCouplingParameters acousticalCouplingParameters = FittingUtils.CurrentPatient.GetAcousticalCoupling(_SelectedSide).Parameters;
                AcousticParamsInfo paramsInfo = new AcousticParamsInfo(_SelectedSide, CommonData.CurrentHiSelectionInfo[(int)_SelectedSide]);
                // The category is checked in order: XRec first, then Slim, otherwise plain AOV.
                // Only plain AOV takes the fitting's optimized vent directly. The other two also
                // pass the coupling's AovMass, which must have a value.
                if (paramsInfo.GetIsAovXRecVent(acousticalCouplingParameters.Vent))
                {
                    ventCategory = VentCategory.aeCat_AOV_XRec;
                }
                else if (paramsInfo.GetIsAovSlimVent(acousticalCouplingParameters.Vent))
                {
                    ventCategory = VentCategory.aeCat_AOV_Slim;
                }
                else
                {
                    ventCategory = VentCategory.aeCat_AOV;
                }

                IFittingNode fitting = FittingUtils.CurrentPatient.GetCurrentFitting(_SelectedSide);
                if (ventCategory == VentCategory.aeCat_AOV)
                {
                    signal.vent = fitting.GetAcousticOptimizedVent();
                }
                else
                {
                    signal.vent = fitting.GetAcousticOptimizedVentForFittingAOV(ventCategory, acousticalCouplingParameters.AovMass.Value);
                }
                signal.measuredWith = InSituMeasurement.OEDuringHASpeech;
            }
            else
            {
                signal.measuredWith = InSituMeasurement.OEDuringHASpeech;
                signal.vent = (Vent)cbVent[(int)_SelectedSide].SelectedValue;
            }
            #endregion

			return signal;
		}

		/// <summary>
		/// The flag is always stored. The indicator is updated here only for a selected side in
		/// simulation mode; for a real generator this setter leaves the indicator alone.
		/// </summary>
		private bool SignalIsPlaying
		{
			get
			{
				return _SignalIsPlaying;
			}
			set
			{
				_SignalIsPlaying = value;
				if ( _SelectedSide == Side.NotSet )
				{
					return;
				}
				if ( _UseSimulationMode[(int)this._SelectedSide] )
				{
					SetSignalIndicator(_SignalIsPlaying);
				}
			}
		}

		/// <summary>
		/// Acts only while a tone plays and a side is selected. The limit checks run before the
		/// level is read, and the change goes ahead whatever they return.
		/// </summary>
		private void PlayModify()
		{
			if ( !_SignalIsPlaying )
			{
				return;
			}
			if ( _SelectedSide == Side.NotSet )
			{
				return;
			}
			CheckXLimits( _SelectedSide );
			CheckYLimits( _SelectedSide );
			if ( IsSimulated( _SelectedSide ) )
			{
				// Assigning true again refreshes the simulated indicator, so its brightness
				// follows the new crosshair level.
				SignalIsPlaying = true;
				return;
			}

			// Modify signal level calls the SignalGenerator.Modify method.
			// FrequencyChange is not supported, at least not from the insitu functionality.
			_GeneratorNode[(int)_SelectedSide].Modify( CrossHairCtrl[(int)_SelectedSide].Y );
		}

		/// <summary>
		/// Controls are re-enabled even when nothing is playing. In automatic mode, stopping a
		/// played tone adds a data point for the selected side, so the point is recorded on
		/// release.
		/// </summary>
		private void PlayStop()
		{
			EnableControls(true);
			if ( !_SignalIsPlaying )
			{
				return;
			}
			SignalIsPlaying = false;
			if ( _SelectedSide == Side.NotSet )
			{
				return;
			}
			if ( !IsSimulated( _SelectedSide ) )
			{
				_GeneratorNode[(int)_SelectedSide].Stop();
			}

			if ( !IsAutomatic )
			{
				return;
			}

            AddDataPoint( _SelectedSide, false );
		}


        #region Enable / Init

        /// <summary>
        /// Enables or disables the signal generator.
        /// </summary>
		private void EnableSignalGenerator(Side side, bool bEnable)
		{
			// Each side the set contains is handled on its own, so Both enables or disables left
			// and right separately.
			foreach (Side Side in side)
            {
				DoEnableSignalGenerator( (int)Side, bEnable);
			}
		}
		
		/// <summary>
		/// Enabling a generator that isn't enabled yet happens under a busy message and is skipped
		/// if the form is closing. An already enabled generator is enabled again without the
		/// message. Either way the crosshair switches to the measured HTL or UCL line, and the
		/// method returns before DisplayStatus. Disabling applies only to a present, enabled
		/// generator, switches to the simulated line and then refreshes the status.
		/// </summary>
		private void DoEnableSignalGenerator(int side, bool bEnable)
		{
			if ( bEnable )
			{
				IWorkflowContext workflowContext = null;
				if ( !_GeneratorNode[side].IsEnabled )
				{
					string message = GuiStrings.GetString("Paliogram.InitGenerator");
					using (BusyMessage.Show(message, GetAnimations((Side)side)))
                    {
						if (_FormIsClosing)
						{
							return;
						}
						_GeneratorNode[side].Enable( ref workflowContext );
					}
				}
				else
				{
					_GeneratorNode[side].Enable( ref workflowContext );
				}

				CrossHairCtrl[side].SelectedGraphLine = 
					this.CurveSelection == CurveType.HTL ? 
					GetHtl((Side)side) : GetUcl((Side)side);
				
				return;
			}
			else if ( _GeneratorNode[side] != null && _GeneratorNode[side].IsEnabled  )
			{
				_GeneratorNode[side].Disable();
				
				CrossHairCtrl[side].SelectedGraphLine = 
					this.CurveSelection == CurveType.HTL ? 
					GetSimHtl((Side)side) : GetSimUcl((Side)side);
            }
            DisplayStatus();
		}
		
		private void DisableAllSignalGenerators()
		{
			// Every side with a generator node is disabled inside a StopFENTANIX workflow. A
			// failure after the context exists is remembered for all those sides and rethrown
			// through the context.
			Side sides = new Side( new bool[] { _GeneratorNode[ Side.Left ] != null, _GeneratorNode[ Side.Right ] != null } );
			IWorkflowContext workflowContext = null;
            try
            {
                workflowContext = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.StopFENTANIX, sides, true, true);
				foreach ( Side Side in sides )
				{
					_GeneratorNode[(int)Side].Disable();
				}
			}
            catch (Exception e)
            {
                // If preparing the workflow throws, there is no context to remember the problem in,
                // so that error is passed on as it is.
                if (workflowContext == null)
                    throw;
                workflowContext.RememberProblem(e, sides);
                workflowContext.ThrowExceptionIfAnyProblem(sides);
			}
		}

        #endregion

        #region Event Handler

        private void OnMouseDownSignalIndicator(object sender, MouseEventArgs e)
        {
            PlaySignal(Play.Start);
        }

        private void OnMouseUpSignalIndicator(object sender, MouseEventArgs e)
        {
            if (_bTalkToClient)
            {
                return;
            }

            PlaySignal(Play.Stop);
        }

		/// <summary>
		/// Brightness falls as the level rises. The factor is Y / ExtendedLimit * 0.6, clamped to
		/// 0–0.9, and brightness is 1 minus that factor. For example, Y 50 with ExtendedLimit 100
		/// gives 0.3, so brightness is 0.7. Y is truncated to an int first. While playing with no
		/// side selected, only the control state changes and the colour stays.
		/// </summary>
		public void SetSignalIndicator(bool playSignal)
		{

			double bVal = 0.0;
			if ( _SelectedSide != Side.NotSet)
			{
				double y = (int)CrossHairCtrl[(int)_SelectedSide].Y;
				bVal =  ( y / ExtendedLimit ) * 0.6;
                if (bVal > 0.9)
                {
                    bVal = 0.9;
                }
				if ( bVal < 0.0 )
				{
					bVal = 0.0;
				}
			}
			if ( !playSignal )
			{
				SignalIndicator.BackColor = Color.LightGray;
			}
			else if ( _SelectedSide == Side.Right )
			{
				SignalIndicator.BackColor = ColorSpaceHelper.SetBrightness(Color.Red, 1.0 - bVal);
			}
			else if ( _SelectedSide == Side.Left )
			{
				SignalIndicator.BackColor = ColorSpaceHelper.SetBrightness(Color.Blue, 1.0 - bVal);
			}
			SignalIndicator.ControlState = (playSignal ? ZalleRo.AppPlatform.Gui.ControlState.Active : ZalleRo.AppPlatform.Gui.ControlState.Enabled);
		}

		/// <summary>
		/// Switches the selected crosshair to the UCL or HTL line, using the simulated line when
		/// the side is simulated, and clears the other side's line. It then restarts the crosshair
		/// at the automatic sequence's next frequency and level. The optional frequency checkboxes
		/// are enabled only for HTL.
		/// </summary>
		private void OnSelectedGraphTypeChanged(object sender, EventArgs e)
		{
			if ( _SelectedSide == Side.NotSet )
			{
				return;
			}
			CurveType selectedGraphType = this.CurveSelection;
            FALogSelectedGraphChanged();
			if ( IsSimulated( _SelectedSide ) )
			{
				CrossHairCtrl[(int)_SelectedSide].SelectedGraphLine = 
					selectedGraphType == CurveType.UCL ? GetSimUcl(_SelectedSide) : GetSimHtl(_SelectedSide);
			}
			else
			{
				CrossHairCtrl[(int)_SelectedSide].SelectedGraphLine = 
					selectedGraphType == CurveType.UCL ? GetUcl(_SelectedSide) : GetHtl(_SelectedSide);
			}
			// Reset the other crosshair to its original state, maybe he wants to look at two ears at the same time...
			CrossHairCtrl[(int)_SelectedSide.OtherSide].SelectedGraphLine = null;

            //Initial CrossHair
			_CurrentFrequency = _Automatic.NextFrequency(_SelectedSide, Keys.A);
			CrossHairCtrl[(int)_SelectedSide].X = _CurrentFrequency;
			CrossHairCtrl[(int)_SelectedSide].Y = _Automatic.NextLevel(_SelectedSide, _CurrentFrequency);
			CheckYLimits( _SelectedSide );
			bool value = selectedGraphType == CurveType.HTL;
			foreach (ZalleRo.AppPlatform.Gui.CheckBox item in OptionalFrequencies)
			{
				item.Enabled = value;
			}

			DrawFrequencyMarkers();
			SetFocus();
		}

        private void FALogSelectedGraphChanged()
        {
            IpfgFittingLogging.FALogHelper.TraceCommand(
                this, "SelectedGraphChanged", null, "Threshold", audiogramSelector.SelectedGraphType);
        }
		
		/// <summary>
		/// A click is ignored when the side has no current fitting. Otherwise it selects the side
		/// and enables its generator if the hearing instrument is connected. That enabling runs
		/// even in talk mode, where OnClickSide returns early.
		/// </summary>
		private void OnClickRight(object sender, EventArgs e)
		{
			if ( FittingUtils.CurrentPatient.GetCurrentFitting(Side.Right) == null )
			{
				return;
			}
			this.OnClickSide( Side.Right);
			this.EnableIfConnected( Side.Right );
		}
		
		private void OnClickLeft(object sender, EventArgs e)
		{
			if ( FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left) == null )
			{
				return;
			}
			this.OnClickSide( Side.Left );
			this.EnableIfConnected( Side.Left );
		}
		
		private void EnableIfConnected(Side side)
		{
			try
			{
				if ( CommonData.HiNode.IsHiConnected( side ) )
				{
					this.EnableSignalGenerator(side, true);
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// NotSet hides both crosshairs. Picking a new side deletes the temporary HTL, restarts the
		/// automatic sequence for that side and places its crosshair there. Picking the same side
		/// keeps its position. The other side is hidden before this side is shown, so this side
		/// ends up with focus.
		/// </summary>
		private void OnClickSide(Side side)
		{
			if ( _bTalkToClient )
			{
				return;
			}

			if ( side == Side.NotSet )
			{
				InitSide( Side.Left, false);
				InitSide( Side.Right, false);
				return;
			}

			if ( side != _SelectedSide )
			{
				this.DeleteTempHtl();
				_SelectedSide = side;
				_Automatic.Init(side);
				CrossHairCtrl[(int)side].X = _Automatic.NextFrequency(side, Keys.A);
				CrossHairCtrl[(int)side].Y = _Automatic.NextLevel( side, (int)CrossHairCtrl[(int)side].X );
			}
			InitSide( side.OtherSide, false);
			InitSide( side, true );
		}
		
		/// <summary>
		/// A side without a generator node is disabled and always hidden, whatever val asks. A
		/// shown side uses the measured line and switches to the simulated one only when no
		/// measured data exists and the side is simulated. Finally a Modify is sent, so a tone
		/// already playing follows the new position.
		/// </summary>
		private void InitSide(Side side, bool val)
		{
			if ( _GeneratorNode[(int)side] == null )
			{
				CrossHairCtrl[(int)side].Enabled = false;
				val = false;
			}
			CrossHairCtrl[(int)side].HairVisible = val;
			CrossHairCtrl[(int)side].CrossVisible = val;
			CrossHairCtrl[(int)side].LabelVisible = val;
			if ( val )
			{
				GraphLine selectedGraphLine  = 
					( this.CurveSelection == CurveType.HTL ? GetHtl( side ) : GetUcl( side ) );
				if ( !IsMeasuredDataAvailable( side ) )
				{
					if ( IsSimulated( side ) )
					{
						selectedGraphLine = (this.CurveSelection == CurveType.HTL ? GetSimHtl(side) : GetSimUcl( side ));
					}
				}
				((Control)CrossHairCtrl[(int)side]).Focus();
				CrossHairCtrl[(int)side].SelectedGraphLine = selectedGraphLine;
				CheckYLimits( side );
				CheckXLimits( side );
				PlaySignal( Play.Modify );
				return;
			}
            CrossHairCtrl[(int)side].SelectedGraphLine = null;
			CrossHairCtrl[(int)side].Invalidate();
		}
		
		private void OnDeleteButtonClickedLeft(object sender, GraphControl.GraphButtonClickedEventArgs e)
		{
			this.DeleteButtonClicked(Side.Left);
            FALogDeleteButton(sender, Side.Left);
		}

        private void FALogDeleteButton(object sender, Side side)
        {
            IDictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("Side", side);
            logParams.Add("Threshold", audiogramSelector.SelectedGraphType);

            IpfgFittingLogging.FALogHelper.TraceCommand(this, "DeleteWholeCurve", null, logParams);
        }
		
		private void OnDeleteButtonClickedRight(object sender, GraphControl.GraphButtonClickedEventArgs e)
		{
			this.DeleteButtonClicked(Side.Right);
            FALogDeleteButton(sender, Side.Right);
		}
		
		private void OnMouseUpLeft(object sender, MouseEventArgs e)
		{
			// Only a middle-button release records a data point; other buttons are ignored here.
			if (e.Button == MouseButtons.Middle)
			{
				this.AddDataPoint(Side.Left, false);
			}
		}
		
		private void OnMouseUpRight(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle)
			{
				this.AddDataPoint( Side.Right, false);
			}
		}
		
		/// <summary>
		/// The markers are redrawn before the crosshair is placed. The checkbox state is passed on
		/// so the placement can depend on whether the frequency was just checked or unchecked.
		/// </summary>
		private void OnClick250Hz(object sender, EventArgs e)
		{
			DrawFrequencyMarkers();
            PlaceCrosshairXaxis(250, check250.Checked);
		}
		
		private void OnClick750Hz(object sender, EventArgs e)
		{
			DrawFrequencyMarkers();
            PlaceCrosshairXaxis(750, check750.Checked);
		}
		
		private void OnClick1500Hz(object sender, EventArgs e)
		{
			DrawFrequencyMarkers();
            PlaceCrosshairXaxis(1500, check1500.Checked);
		}
		
		private void OnClick3000Hz(object sender, EventArgs e)
		{
			DrawFrequencyMarkers();
            PlaceCrosshairXaxis(3000, check3000.Checked);
		}
		
		private void OnClick6000Hz(object sender, EventArgs e)
		{
			DrawFrequencyMarkers();
            PlaceCrosshairXaxis(6000, check6000.Checked);
		}

        #endregion
    }
}
