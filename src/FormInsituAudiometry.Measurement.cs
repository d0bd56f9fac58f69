/*
 * Runs the measurement part of an in-situ audiometry form. A keyboard hook and command-key
 * handling move a crosshair for each side across frequencies and levels, and the crosshair's X and
 * Y are the main shared state. AddDataPoint checks that position against the chart bounds, the
 * side's minimum and maximum signal-level curves, the allowed frequencies and the availability of
 * the signal generator. It then writes to the real or the simulated HTL or UCL curve and advances
 * through _Automatic. Deletions look first at the temporary HTL, then the simulated curve, then
 * the measured curve. Talk-to-client mode blocks crosshair input, and communication errors reach
 * the UI thread through Invoke.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;

using ZalleRo.AppPlatform.GuiFramework;

using ZalleRo.AppPlatform.Gui;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public partial class FormInsituAudiometry : FormBase, IMessageFilter
	{
        /// <summary>
        /// Read from configuration on every access. When it is true, AddDataPoint can produce
        /// temporary HTL points, and DeleteButtonClicked restarts the sequence from _Automatic's
        /// next frequency and level.
        /// </summary>
        private bool IsAutomatic
        {
	 
            get { return  ChinookConfig.InsituAudiometryIsAutomaticMode; }
        }

        /// <summary>
        /// Returns true right away when the side is in simulation mode or its generator is already
        /// enabled. Otherwise it tries to enable the generator and returns the resulting IsEnabled.
        /// If enabling throws, simulation is offered only when the side has no measured HTL or UCL
        /// points; with measured points the error is shown and the check fails. If the user
        /// declines simulation the check also fails; if the user accepts, it returns true.
        /// </summary>
        private bool CheckHICommunicationForMeasurement(Side aSide) {
			bool l_HIAvailable = true;
			if (!_UseSimulationMode[(int)aSide] && !_GeneratorNode[(int)aSide].IsEnabled) {
				try {
					EnableSignalGenerator(aSide, true);
					l_HIAvailable = _GeneratorNode[(int)aSide].IsEnabled;
				} catch (Exception l_Exc) {
					if (IsMeasuredDataAvailable(aSide)) {
						FittingTools.ShowResult(l_Exc, aSide, "Paliogram.SignalGeneratorError");
						l_HIAvailable = false;
					} else if (!AskForSimulationMode(l_Exc)) {
						l_HIAvailable = false;
					}	
				}
			}
			return l_HIAvailable;
		}

        /// <summary>
        /// bExtrema marks a point placed at the edge of the level range (no response or always
        /// response). The checks run in order: chart bounds, side level limits, allowed frequency,
        /// generator. If any check fails, the method returns without a message and the crosshair
        /// stays where it is.
        /// </summary>
        private void AddDataPoint(Side side, bool bExtrema) {
            if (CrossHairCtrl[(int)side].X < MinX) {
                return;
            }
            if (CrossHairCtrl[(int)side].X > MaxX) {
                return;
            }
            if (CrossHairCtrl[(int)side].Y < GetYMin(side)) {
                return;
            }
            if (CrossHairCtrl[(int)side].Y > GetYMax(side)) {
                return;
            }
            if (!CheckXLimits(side)) {
                return;
            }
			if (!CheckHICommunicationForMeasurement(side)) {
				return;
			}
            
            // The level is stored before the crosshair moves on, because MoveToNextDataPoint
            // changes Y.
            if (CurveSelection == CurveType.HTL) {
                previousHtlLevel[(int)side] = CrossHairCtrl[(int)side].Y;
            }
            GraphLine selectedGraphLine = (CurveSelection == CurveType.UCL) ? GetUcl(side): GetHtl(side);
            // When the side is simulated, the target switches to the simulated curves. If real HTL
            // or UCL points exist, the add is refused with a message so simulated and measured
            // data are not combined on one side.
            if (IsSimulated(side)) {
                if (IsMeasuredDataAvailable(side)) {
                    DisplayStatus();
                    MsgBox.Show(GuiStrings.GetString("Paliogram.NoSimulatedData"), GuiStrings.GetString("Msg.Failed"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SetFocus();
                    return;
                }
                selectedGraphLine = (CurveSelection == CurveType.UCL) ? GetSimUcl(side) : GetSimHtl(side);
            }
            // A temporary HTL applies only to non-extrema points. In that case no point is
            // written, and the crosshair only drops in level at the same frequency.
            bool bIsTempHtl = IsTempHtl(side);
            if (bIsTempHtl && !bExtrema) {
                SetTempHtl();
            } else {
                DeleteTempHtl();
                // A real measurement removes both simulated curves and sets the reset flag for
                // this side on the facade root.
                if (!IsSimulated(side)) {
                    DeleteSimulatedData(side, true);
                    CommonData.FacadeRoot.SetFlags(Command.MethodufitResetfit, side);
                }
                // An extrema point replaces any existing point at this frequency. The delete
                // ignores Y because it passes false for bOnGivenYAxis.
                if (bExtrema) {
                    DeleteSingleDataPoint(side, false);
                }
                CrossHairCtrl[(int)side].SelectedGraphLine = selectedGraphLine;
                DoAddDataPoint(side, bExtrema);
            }
            MoveToNextDataPoint(side, bIsTempHtl && !bExtrema);
            // MoveToNextDataPoint can move Y outside the side's limits, so the position is clamped
            // afterwards.
            CheckYLimits(side);
        }

        /// <summary>
        /// The always-response check takes precedence over the no-response check. HTL symbols
        /// depend on the side; UCL symbols are bold and the same for both sides. Example: a normal
        /// HTL point on the right side gets crossbox, and an always-response HTL point on the left
        /// gets uparrow.
        /// </summary>
        private void DoAddDataPoint(Side side, bool bExtrema) {
            GraphLine.DataPointSymbols newSymbol = new GraphLine.DataPointSymbols();
            if (bExtrema && IsAlwaysResponse(side)) {
                if (CurveSelection == CurveType.HTL) {
                    newSymbol = (side == Side.Left) ? GraphLine.DataPointSymbols.uparrow : GraphLine.DataPointSymbols.dwnarrow;
                } else {
                    newSymbol = GraphLine.DataPointSymbols.dwnarrowBold;
                }
            } else if (bExtrema && IsNoResponse(side)) {
                if (CurveSelection == CurveType.HTL) {
                    newSymbol = (side == Side.Left) ? GraphLine.DataPointSymbols.lftarrow : GraphLine.DataPointSymbols.rghtarrow;
                } else {
                    newSymbol = GraphLine.DataPointSymbols.lftarrowBold;
                }
            } else if (CurveSelection == CurveType.HTL) {
                newSymbol = (side == Side.Left) ? GraphLine.DataPointSymbols.circleEmpty : GraphLine.DataPointSymbols.crossbox;
            } else {
                newSymbol = GraphLine.DataPointSymbols.circleBold;
            }
            CrossHairCtrl[(int)side].SetDataPoint(newSymbol);
        }

        /// <summary>
        /// Only the real HTL and UCL curves are counted; simulated and temporary points do not make
        /// this true.
        /// </summary>
        private bool IsMeasuredDataAvailable(Side side) {
            if (GetHtl(side).DataPoints.Count > 0) {
                return true;
            }
            if (GetUcl(side).DataPoints.Count > 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The simulated curve of the selected type is used only when the real one is empty. The
        /// temporary HTL is checked last and may be null.
        /// </summary>
        private bool IsSingleDataPointAvailable(Side side) {
            GraphLine graphLine = (CurveSelection == CurveType.UCL) ? GetUcl(side) : GetHtl(side);
            if (graphLine.DataPoints.Count < 1) {
                // take the simulated curve
                graphLine = (CurveSelection == CurveType.UCL) ? GetSimUcl(side) : GetSimHtl(side);
            }
            if (graphLine.DataPoints.Count > 0 && IsPointWithinLimits(side, graphLine)) {
                return true;
            }
            // TempHtl
            graphLine = GetTempHtl();
            if (graphLine != null && IsPointWithinLimits(side, graphLine)) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// The crosshair X must exactly match a point's X. Y must then lie strictly within
        /// ±_YOffset of that point's level.
        /// </summary>
        private bool IsPointWithinLimits(Side side, GraphLine line) {
            double X = CrossHairCtrl[(int)side].X;
            double Y = CrossHairCtrl[(int)side].Y;
            int nDataPointResults = line.DataPoints.IndexOfValueX(X);
            if (nDataPointResults != -1) {
                double yPos = line.DataPoints[nDataPointResults].Y;
                if (Y > yPos - _YOffset && Y < yPos + _YOffset) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when Y is at or above the maximum signal level at X minus 0.9. Example: with a
        /// maximum of 100, Y 99.1 gives true and Y 99 gives false.
        /// </summary>
        private bool IsNoResponse(Side side) {
            double X = CrossHairCtrl[(int)side].X;
            double Y = CrossHairCtrl[(int)side].Y;
            int nDataPointResults = GetMaxSignalLevel(side).DataPoints.IndexOfValueX(X);
            double maxLevel = GetMaxSignalLevel(side).DataPoints[nDataPointResults].Y;
            maxLevel = maxLevel - 0.9;
            if (Y < maxLevel) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when Y is no more than 0.5 above the minimum signal level at X. Example: with a
        /// minimum of 10, Y 10.5 gives true and Y 11 gives false.
        /// </summary>
        private bool IsAlwaysResponse(Side side) {
            double X = CrossHairCtrl[(int)side].X;
            double Y = CrossHairCtrl[(int)side].Y;
            int nDataPointResults = GetMinSignalLevel(side).DataPoints.IndexOfValueX(X);
            if (Y > GetMinSignalLevel(side).DataPoints[nDataPointResults].Y + 0.5) {
                return false;
            }
            return true;
        }

        public bool IsSimulated(Side aSide) {
			// A side counts as simulated when simulation is forced or its generator is not
			// enabled. This dereferences _GeneratorNode without a null check, so DisplayStatus
			// checks for null before calling it.
			return _UseSimulationMode[(int)aSide] || !_GeneratorNode[(int)aSide].IsEnabled;
        }

        /// <summary>
        /// With bAll set, both simulated graph lines are removed; otherwise only the one for the
        /// current selection is removed. Both cached simulated curves are set to null in every
        /// case.
        /// </summary>
        private void DeleteSimulatedData(Side side, bool bAll) {
            if (bAll || CurveSelection == CurveType.HTL) {
                RemoveGraphLine((int)side, TagSimHtlCurve);
            }
            if (bAll || CurveSelection == CurveType.UCL) {
                RemoveGraphLine((int)side, TagSimUclCurve);
            }
            _SimHtl[(int)side] = null;
            _SimUcl[(int)side] = null;
        }

        /// <summary>
        /// For a normal point, frequency and level both come from _Automatic; Keys.A is passed
        /// where MoveToNextFrequency passes an arrow key. For a temporary HTL, Y drops by a fixed
        /// 15, which does not depend on the configured step size.
        /// </summary>
        private void MoveToNextDataPoint(Side side, bool bIsTempHtl) {
            if (!bIsTempHtl) {
                _CurrentFrequency = _Automatic.NextFrequency(side, Keys.A);
                CrossHairCtrl[(int)side].X = _CurrentFrequency;
                CrossHairCtrl[(int)side].Y = _Automatic.NextLevel(side, _CurrentFrequency);
            } else {
                // TempHtl, go down one step size
                CrossHairCtrl[(int)side].Y = CrossHairCtrl[(int)side].Y - 15;
            }
        }

        /// <summary>
        /// Only automatic mode with HTL selected can yield true. With no temporary HTL at X, the
        /// result is false when an HTL point at X lies within ±5.5 of Y. Example: an existing point
        /// at 40, Y 45 gives false and Y 50 gives true. With a temporary HTL present, its first
        /// point shifted by _tempHtlOffset must match X within ±1 and Y within ±5.5 for the result
        /// to be false.
        /// </summary>
        private bool IsTempHtl(Side side) {
            if (!IsAutomatic) {
                return false;
            }
            if (CurveSelection == CurveType.UCL) {
                return false;
            }
            double yPos = CrossHairCtrl[(int)side].Y;
            double xPos = CrossHairCtrl[(int)side].X;

            GraphLine graphLine = (IsSimulated(side)) ? GetSimHtl(side) : GetHtl(side);

            if (GetTempHtl(xPos) == null) {
                int nDataPointResults = graphLine.DataPoints.IndexOfValueX(xPos);
                if (nDataPointResults >= 0) {
                    if (yPos > graphLine.DataPoints[nDataPointResults].Y - 5.5) {
                        if (yPos < graphLine.DataPoints[nDataPointResults].Y + 5.5) {
                            return false;
                        }
                    }
                }
                return true;
            } else {
                DataPoint dp = GetTempHtl().DataPoints[0];
                dp.Y = dp.Y + _tempHtlOffset;
                if (dp.X < xPos + 1 && dp.X > xPos - 1) {
                    if (dp.Y > yPos - 5.5 && dp.Y < yPos + 5.5) {
                        return false;
                    }
                    return true;
                }
                return true;
            }
        }
        /// <summary>
        /// Without a fitting for the side, the limit is MinY. With a fitting but no minimum-level
        /// point at X, it is 0. Otherwise it is the larger of MinY and that level. Example: MinY
        /// -10 and a level of 5 give 5.
        /// </summary>
        private double GetYMin(Side side) {
            if (FittingUtils.CurrentPatient.GetCurrentFitting(side) != null) {
                double xPos = CrossHairCtrl[(int)side].X;
                int nDataPointResults = GetMinSignalLevel(side).DataPoints.IndexOfValueX(xPos);
                if (nDataPointResults < 0) {
                    return 0;
                }
                return Math.Max(MinY, GetMinSignalLevel(side).DataPoints[nDataPointResults].Y);
            }
            return MinY;
        }
        /// <summary>
        /// A checked extended-range box caps the limit at MaxY; otherwise it is capped at
        /// ExtendedLimit, and in both cases it is also capped by the maximum signal level at X. If
        /// there is no maximum-level point at X, the method returns 0, so any positive Y exceeds
        /// the limit.
        /// </summary>
        private double GetYMax(Side side) {
            if (FittingUtils.CurrentPatient.GetCurrentFitting(side) != null) {
                double xPos = CrossHairCtrl[(int)side].X;
                int nDataPointResults = GetMaxSignalLevel(side).DataPoints.IndexOfValueX(xPos);
                if (nDataPointResults < 0) {
                    return 0;
                }
                if (checkExtendedRange.Checked) {
                    return Math.Min(MaxY, GetMaxSignalLevel(side).DataPoints[nDataPointResults].Y);
                }
                return Math.Min(ExtendedLimit, GetMaxSignalLevel(side).DataPoints[nDataPointResults].Y);
            }
            return MaxY;
        }
        private void MoveToNextFrequency(Side side, Keys key) {
            // Frequency changes are ignored while _SignalIsPlaying is set. CheckXLimits likewise
            // snaps X back during playback.
            if (_SignalIsPlaying) {
                return;
            }

			_CurrentFrequency = _Automatic.NextFrequency(side, key);
            CrossHairCtrl[(int)side].X = _CurrentFrequency;
        }

        /// <summary>
        /// The step size is parsed with the invariant culture. The up-arrow setting reverses
        /// direction: bDecrease is true whenever that setting differs from isaDecreaseLevel. Keys
        /// other than Up and Down do not move the crosshair, but they still clamp the level and
        /// replay the signal with Play.Modify.
        /// </summary>
        private void MoveToNextLevel(Side side, Keys key) {
            double nStepSize = Convert.ToDouble(ChinookConfig.InsituAudiometryStepSize, System.Globalization.NumberFormatInfo.InvariantInfo);
            bool bDecrease = false;
            string sArrowKey = ChinookConfig.InsituAudiometryUpArrowKey;
            if (sArrowKey != ChinookConfig.isaDecreaseLevel) {
                bDecrease = true;
            }
            if ((key == Keys.Up && !bDecrease) || (key == Keys.Down && bDecrease == true)) {
                CrossHairCtrl[(int)side].MoveCrosshairUp(nStepSize); 
                RoundToMultipleOfStepSize(side, true);
			} else if ((key == Keys.Down && !bDecrease) || (key == Keys.Up && bDecrease == true)) {
                CrossHairCtrl[(int)side].MoveCrosshairDown(nStepSize); 
                RoundToMultipleOfStepSize(side, false);
            }

			CheckYLimits(side);
			PlaySignal(Play.Modify);
        }

        /// <summary>
        /// Y is rounded to the nearest integer by adding 0.5 and truncating. It then moves in the
        /// direction of travel to the next multiple of MouseWheelStep. Example: step 5 and Y 42.3
        /// give 45 going up and 40 going down. If the rounded value is already a multiple, Y is
        /// left unrounded. MouseWheelStep must be nonzero.
        /// </summary>
        private void RoundToMultipleOfStepSize(Side side, bool bIsUp) {
            int nSign = (bIsUp) ? 1 : -1;
            int nStepSize = (int)CrossHairCtrl[(int)side].MouseWheelStep;
            int nY = (int)(CrossHairCtrl[(int)side].Y + 0.5);
            if (nY % nStepSize != 0) {
                for (int i = 1; i <= nStepSize; i++) {
                    if ((nY + i * nSign) % nStepSize == 0) {
                        CrossHairCtrl[(int)side].Y = nY + i * nSign;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The minimum limit is checked before the maximum. The result is false whenever Y was
        /// clamped or the side is NotSet, so true means the position was already valid.
        /// </summary>
        private bool CheckYLimits(Side side) {
            if (side == Side.NotSet) {
                return false;
            }
            double yMin = GetYMin(side);
            if (CrossHairCtrl[(int)side].Y < yMin) {
                CrossHairCtrl[(int)side].Y = yMin;
                return false;
            }
            double yMax = GetYMax(side);
            if (CrossHairCtrl[(int)side].Y > yMax) {
                CrossHairCtrl[(int)side].Y = yMax;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This applies only to the selected side. X is truncated and then accepted within ±1 of
        /// any mandatory or optional frequency; the manual flag is true for HTL. Example: X 999.7
        /// truncates to 999 and matches 1000 if that frequency is in the list, which becomes
        /// _CurrentFrequency. If there is no match, X is reset to _CurrentFrequency. A null list
        /// allows any X.
        /// </summary>
        private bool CheckXLimits(Side side) {
            if (side != _SelectedSide) {
                return false;
            }
            if (side == Side.NotSet) {
                return false;
            }
            if (_SignalIsPlaying) {
                CrossHairCtrl[(int)side].X = _CurrentFrequency;
                return false;
            }
            int nX = (int)CrossHairCtrl[(int)side].X;
            bool bManualFlag = (CurveSelection == CurveType.HTL) ? true : false;
            ArrayList lstMandAndOpt = _Automatic.MandatoryAndOptionalFrequenciesManual(bManualFlag);
            if (lstMandAndOpt == null) {
                return true;
            }
			foreach (int freq in lstMandAndOpt) {
                if (freq <= nX + 1 && freq >= nX - 1) {
                    _CurrentFrequency = freq;
                    return true;
                }
            }
            CrossHairCtrl[(int)side].X = _CurrentFrequency;
            return false;
        }

        /// <summary>
        /// Clears every point and the legend of the curve selected on the crosshair. Only the
        /// simulated curve of the current type is removed, but both cached simulated curves are set
        /// to null. In automatic mode it also resets the previous HTL level to MinY and restarts at
        /// _Automatic's next frequency and level, clamped.
        /// </summary>
        private void DeleteButtonClicked(Side side) {
            if (!IsDeleteValid(side)) {
                return;
            }
            GraphLine selectedGraphLine = CrossHairCtrl[(int)side].SelectedGraphLine;
            selectedGraphLine.DataPoints.Clear();
            selectedGraphLine.TextLegend = "";

            DeleteSimulatedData(side, false);
            DeleteTempHtl();
            SetStates(side);
            DrawFrequencyMarkers(side);
            if (!IsAutomatic) {
                return;
            }
            previousHtlLevel[(int)side] = MinY;
            _CurrentFrequency = _Automatic.NextFrequency(side, Keys.A);
            CrossHairCtrl[(int)side].X = _CurrentFrequency;
            CrossHairCtrl[(int)side].Y = _Automatic.NextLevel(side, _CurrentFrequency);
            CheckYLimits(side);
        }

        /// <summary>
        /// When measured data exists, a delete needs a working generator; when it does not, a
        /// delete is always allowed.
        /// </summary>
        private bool IsDeleteValid(Side side) {
            if (IsMeasuredDataAvailable(side)) {
                return CheckHICommunicationForMeasurement(side);
            }
            return true;
        }

        /// <summary>
        /// Candidates are checked in order: temporary HTL, then the simulated curve of the selected
        /// type, then the measured point under the crosshair. The first match is deleted and the
        /// method returns.
        /// </summary>
        private void DeleteSingleDataPoint(Side side, bool bOnGivenYAxis) {
            if (!IsDeleteValid(side)) {
                return;
            }
            
            // test whether selected frequency is 'TempHtl'
            GraphLine tempHtlLine = GetTempHtl();
            if (tempHtlLine != null) {
                DataPoint dp = tempHtlLine.DataPoints[0];
                // The temporary HTL matches on an exact X. Y is compared only when bOnGivenYAxis
                // is set, through IsYAxisMet.
                if (dp.X == CrossHairCtrl[(int)side].X && IsYAxisMet(side, bOnGivenYAxis, dp)) {
                    DeleteTempHtl();
                    return;
                }
            }
            // test whether selected frequency is on the simulated curve of the selected curve type
            GraphLine simHtlLine = (CurveSelection == CurveType.HTL) ? GetSimHtl(side) : GetSimUcl(side);
            if (simHtlLine != null) {
                int idx = simHtlLine.DataPoints.IndexOfValueX(CrossHairCtrl[(int)side].X);
                if (idx > -1) {
                    simHtlLine.DataPoints.RemoveAt(idx);
                    DrawFrequencyMarkers(side);
                    return;
                }
            }
            // Standard: frequency is measured
            CrossHairCtrl[(int)side].DeleteDataPoint();
            // The legend is cleared once the curve has no points left, as DeleteButtonClicked also
            // does.
            if (CrossHairCtrl[(int)side].SelectedGraphLine.DataPoints.Count < 1) {
                CrossHairCtrl[(int)side].SelectedGraphLine.TextLegend = "";
            }
            SetStates(side);
        }

        private bool IsYAxisMet(Side side, bool bOnGivenYAxis, DataPoint dp) {
            if (!bOnGivenYAxis) {
                return true; 
            }
            double Y = CrossHairCtrl[(int)side].Y;
            if (Y > dp.Y - _YOffset && Y < dp.Y + _YOffset) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// SetPrecalculationState runs both before and after the checkbox update. The flag is set
        /// if the checkbox is checked at either point.
        /// </summary>
        private void SetStates(Side side) {
            if (IsSimulated(side)) {
                return;
            }
            SetDirtyState(side);
            SetPrecalculationState(side);
            SetUseForPrecalculationStates(side);
            SetPrecalculationState(side);
        }

        private void SetDirtyState(Side side) {
            if (IsSimulated(side)) {
                return;
            }
            _IsDirty[(int)side] = true;
        }

        /// <summary>
        /// The flag is only ever set here and never cleared, and only while the checkbox is
        /// checked.
        /// </summary>
        private void SetPrecalculationState(Side side) {
            if (IsSimulated(side)) {
                return;
            }
            if (!cbUseForPrecalculation[(int)side].Checked) {
                return;
			}
			_IsPrecalculation[(int)side] = true;
		}

		/// <summary>
		/// For each Side that enumerating side yields: when the side has a generator and its
		/// mandatory HTL is complete, the checkbox is checked, but it is enabled only if a ConvAC
		/// curve with points exists. In every other case it is unchecked and disabled.
		/// </summary>
		private void SetUseForPrecalculationStates(Side side) {
			foreach (Side aSide in side) {
				if (_GeneratorNode[(int)aSide] != null) {
					if (IsMandatoryHtlComplete((int)aSide)) {
                        bool bMeasurementExists = (GetConvAC(aSide) != null && GetConvAC(aSide).DataPoints.Count > 0) ? true : false;
                        cbUseForPrecalculation[(int)aSide].Enabled = bMeasurementExists;
                        cbUseForPrecalculation[(int)aSide].Checked = true;
					} else {
						cbUseForPrecalculation[(int)aSide].Checked = false;
						cbUseForPrecalculation[(int)aSide].Enabled = false;
					}
				} else {
					cbUseForPrecalculation[(int)aSide].Checked = false;
					cbUseForPrecalculation[(int)aSide].Enabled = false;
				}
			}
		}
        /// <summary>
        /// Runs for indices 0 and 1 cast to Side. Each status is chosen in priority order: no
        /// fitting, no generator, talk-to-client, simulated, then measurement. Example: a fitting
        /// and a generator with talk-to-client off and a disabled generator show the simulation
        /// text. Off the UI thread, the label update is marshalled through Invoke.
        /// </summary>
        public void DisplayStatus() {
            string sSimulationString = GuiStrings.GetString("Paliogram.Simulation");
            string sMeasurementString = GuiStrings.GetString("Paliogram.Measurement");
            string sTalkToClientString = GuiStrings.GetString("Paliogram.TalkToClient");
            string sNotSupportedString = GuiStrings.GetString("Paliogram.NotSupported");
            string sNoInstrument = GuiStrings.GetString("Paliogram.NoInstrument");
            string sText = "";
            for (int i = 0; i < 2; i++) {
                if (FittingUtils.CurrentPatient.GetCurrentFitting((Side)i) == null) {
                    sText = sNoInstrument;
                } else if (_GeneratorNode[i] == null) {
                    sText = sNotSupportedString;
                } else if (_bTalkToClient) {
                    sText = sTalkToClientString;
                } else if (IsSimulated((Side)i)) {
                    sText = sSimulationString;
                } else {
                    sText = sMeasurementString;
                }
                if (lbStatus[i].InvokeRequired) {
                    AsyncDelegate ad = new AsyncDelegate(SetText);
                    Invoke(ad, new object[] { i, sText });
                } else {
                    SetText(i, sText);
                }
            }
        }

        /// <summary>
        /// Also returns focus through SetFocus after every status update.
        /// </summary>
        private void SetText(int side, string sText) {
            lbStatus[side].Text = sText;
            SetFocus();
        }

        #region IMessageFilter events

        /// <summary>
        /// Events are ignored with no side selected, with HookCode above 0 or in talk-to-client
        /// mode. Bit 31 of lParam is set on key release, and bit 30 on auto-repeat. Key-up events
        /// handle the virtual-key codes for Enter, Delete/Backspace, Left/Right and Space; key-down
        /// events handle only Up and Down.
        /// </summary>
        private void keyboardHook_HookInvoked(object sender, HookEventArgs e) {
            if (_SelectedSide == Side.NotSet) {
                return;
            }
            if (e.HookCode > 0) {
                return;
            }
            if (_bTalkToClient) {
                return;
            }
            int iWparam = e.wParam.ToInt32();
            bool bIsKeyReleased = ((e.lParam.ToInt32() & 0x80000000) != 0);
            if (bIsKeyReleased) {
                switch (iWparam) {
                    case 13:
                        // Enter adds a point only if a key-down reached the end of this handler
                        // first. Each release clears _KeyDown, and a throttled repeat returns
                        // before setting it.
                        if (!_KeyDown) {
                            return;
                        }
                        AddDataPoint(_SelectedSide, false);
                        break;
                    case 46:
                    case 8:
                        FALogProcessCmdKey(Keys.Delete);
                        DeleteSingleDataPoint(_SelectedSide, false);
                        break;
                    case 37:
                        MoveToNextFrequency(_SelectedSide, Keys.Left);
                        break;
                    case 39:
                        MoveToNextFrequency(_SelectedSide, Keys.Right);
                        break;
					case (int)Keys.Space:
						PlaySignal(Play.Stop);
						break;
                }
                _KeyDown = false;
                return;
            }

            // Key is down
            switch (iWparam) {
                case (int)Keys.Up:
                    if (!IsValidKeyStrokeSpeed(e.lParam)) {
                        return;
                    }
                    MoveToNextLevel(_SelectedSide, Keys.Up);
                    break;
                case (int)Keys.Down:
                    if (!IsValidKeyStrokeSpeed(e.lParam)) {
                        return;
                    }
                    MoveToNextLevel(_SelectedSide, Keys.Down);
                    break;
            }
            _KeyDown = true;
        }

        /// <summary>
        /// Control is masked off, so Ctrl+Space also counts as Space. Space is consumed here, and
        /// playback starts on WM_KEYDOWN; the hook stops it on release. Enter is consumed while
        /// talking to the client.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (_SelectedSide == Side.NotSet) {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            Keys nProcessKey = keyData & ~(Keys.Control);
            if (nProcessKey == Keys.Space) {
                if (msg.Msg == WM_KEYDOWN) {
                    PlaySignal(Play.Start);
                }
                return true;
            }
            if (nProcessKey == Keys.Enter && _bTalkToClient) {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Non-repeat events always pass. Repeats increment a counter that is never reset, and only
        /// counts 1, 4, 7 and so on pass, so one repeat in three moves the level, with the phase
        /// carried over between presses.
        /// </summary>
        private bool IsValidKeyStrokeSpeed(IntPtr lParam) {
            bool bKeyRepeatEvent = ((lParam.ToInt32() & 0x40000000) != 0);
            if (bKeyRepeatEvent) {
                _NofKeyPressedEvents++;
                if ((_NofKeyPressedEvents % 3) == 1) {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records the delete command with the selected side; keyToProcess is not written to the
        /// log.
        /// </summary>
        private void FALogProcessCmdKey(Keys keyToProcess) {
            IpfgFittingLogging.FALogHelper.TraceCommand(this, "DeleteDataPoint", null, "Side", _SelectedSide);
        }
        
        /// <summary>
        /// No message is ever filtered, since every path returns false. When this form is not the
        /// active form, the signal is stopped unless talk-to-client is on. A mouse-wheel message
        /// calls SetFocus outside talk-to-client mode.
        /// </summary>
        public bool PreFilterMessage(ref Message m) {
            if (_SelectedSide == Side.NotSet) {
                return false;
            }
            if (TopLevelControl != Form.ActiveForm) {
                if (!_bTalkToClient) {
                    PlaySignal(Play.Stop);
                }
                return false;
            }
            if (m.Msg == WM_MOUSEWHEEL) {
                if (_bTalkToClient) {
                    return false;
                }
                SetFocus();
            }
            return false;
        }

        #endregion

        #region Talk To Client

        /// <summary>
        /// Toggles the mode and refreshes the talk controls. btTalkToClient is enabled after
        /// EnableControls, whatever state that call leaves it in.
        /// </summary>
        private void OnClickTalkToClient(object sender, EventArgs e) {
            _bTalkToClient = !_bTalkToClient;
            InitTalkToPatientCtrls(null, false);
            EnableControls(!_bTalkToClient);
            btTalkToClient.Enabled = true;
        }

        /// <summary>
        /// Can be called from any thread; Invoke always runs the handling on the form's thread.
        /// </summary>
        public void OnCommunicationError(bool bIsCommError) {
            AsyncDelegateCommErr ad = new AsyncDelegateCommErr(AsyncCommError);
            Invoke(ad, new object[] { bIsCommError });
        }

        /// <summary>
        /// On an error, if no side still has a connected instrument, talk-to-client is switched off
        /// and the crosshair is enabled again. Without an error, only the status labels are
        /// refreshed.
        /// </summary>
        private void AsyncCommError(bool bIsCommError) {
            if (bIsCommError) {
                bool bCommunication = false;
                foreach (ESide side in Side.Sides) {
                    Side tmpSide = (Side)side;
                    IHiNode hiNode = FittingUtils.FacadeRoot.GetHiNode();
                    if (hiNode.IsHiConnected(tmpSide)) {
                        bCommunication = true;
                        break;
                    }
                }
                if (!bCommunication) {
                    DisableTalkToClient();
                    EnableCrosshairCtrl(true);
                }
            } else {
                DisplayStatus();
            }
        }

        /// <summary>
        /// With no side selected, the controls show the off state and nothing is sent to the
        /// device. With talk-to-client on, the crosshair is disabled and Talk.Enable is sent and
        /// logged. With it off, the UI is reset, and Talk.Disable is sent and logged unless bInit
        /// is set.
        /// </summary>
        private void InitTalkToPatientCtrls(IWorkflowContext workflowContext, bool bInit) {
            bool bSideIsSelected = (_SelectedSide != Side.NotSet) ? true : false;
            btTalkToClient.Image = null;
            if (!bSideIsSelected) {
                btTalkToClient.ImageIndex = 1;
                lblTalkToClient.Text = GuiStrings.GetString("Text.Off");
                mcOverallGain.Enabled = false;
                return;
            }
            if (_bTalkToClient) {
                btTalkToClient.ImageIndex = 0;
                lblTalkToClient.Text = GuiStrings.GetString("Text.On");
                mcOverallGain.Enabled = true;
                EnableCrosshairCtrl(false);
                TalkToUser(workflowContext, Talk.Enable, new int[] { 0, 0 });
                FALogTalkToUser(Talk.Enable);
                return;
            }
            DisableTalkToClient();
            EnableCrosshairCtrl(true);
            if (bInit) {
                return;
            }
            TalkToUser(workflowContext, Talk.Disable, new int[] { 0, 0 });
            FALogTalkToUser(Talk.Disable);
        }

        private void FALogTalkToUser(Talk talk) {
            IpfgFittingLogging.FALogHelper.TraceCommand(this, "TalkToUser", null, "Talk", talk);
        }

        /// <summary>
        /// Resets only the UI and the flag and refreshes the status; callers that need the device
        /// notified send Talk.Disable themselves.
        /// </summary>
        private void DisableTalkToClient() {
            _bTalkToClient = false;
            btTalkToClient.ImageIndex = 1;
            lblTalkToClient.Text = GuiStrings.GetString("Text.Off");
            mcOverallGain.Enabled = false;
            DisplayStatus();
        }
        #endregion
    }
}
