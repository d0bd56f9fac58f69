/*
 * Event handlers and helpers for the in-situ audiometry form, which measures two curve types per
 * ear and lets the user change the vent used during measurement. Left and right control handlers
 * forward to shared Do* methods with a Side, and per-side state lives in arrays indexed by
 * (int)Side: _IsDirty, _IsPrecalculation, _PreviousVent, _PreviousAvoEnabled, _UseSimulationMode
 * and CrossHairCtrl. A data-point change updates states and markers, then may move automatic
 * measurement to the other ear. A vent change rewrites the in-situ audiogram, shifts existing
 * curves by the vent-loss difference and sends the update to the device. Most user actions end
 * with a FALogHelper.TraceCommand entry built from a name/value dictionary.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	public partial class FormInsituAudiometry : FormBase, IMessageFilter
	{
		/// <summary>
		/// Chooses which curve is being edited; with UCL selected, crosshair placement, the jump to
		/// the other side and the always-response entry are all skipped.
		/// </summary>
		public enum CurveType
		{
			HTL,
			UCL
		};

		private enum Talk
		{
			Enable,
			Disable,
			AddGain
		}

		/// <summary>
		/// Passed to PlaySignal; every handler in this file passes Modify after the crosshair level
		/// or the allowed range changes.
		/// </summary>
		private enum Play
		{
			Start,
			Stop,
			Modify
		}

		private delegate void AsyncDelegate(int side, string sText);
		private delegate void AsyncDelegateCommErr(bool bIsCommError);

		/// <summary>
		/// Keeps the current hearing-instrument node's AdditionalInsituFrequencies in step with a
		/// frequency checkbox, then, in automatic HTL mode, moves the crosshair. Example:
		/// unchecking 1500 while the crosshair sits at 1500 sends it to 1000; checking 3000 moves
		/// it to 3000 only if every other required frequency is already measured. Nothing is logged
		/// or stored when no side is selected.
		/// </summary>
		private void PlaceCrosshairXaxis(int freq,bool bIsChecked)
		{	// --- add additional frequency
			if(_SelectedSide==Side.NotSet)
				return;
			FALogPlaceCrosshairXaxis(freq, bIsChecked);

			// Frequencies are stored as integer text, so IndexOf and Remove match on the exact
			// string, e.g. "1500".
			string data = freq.ToString();
			ICurrentHiNode hiNode = FittingUtils.CurrentPatient.GetCurrentHiNode();
			int index = hiNode.AdditionalInsituFrequencies.IndexOf( data );
			// Adding only when absent and removing only when present keeps the list free of
			// duplicates under repeated clicks.
			if (bIsChecked && index == -1)
			{	  // --- not yet there
				hiNode.AdditionalInsituFrequencies.Add( data );
			}
			else if(!bIsChecked && index >= 0)
			{
				hiNode.AdditionalInsituFrequencies.Remove( data );
			}

			// In UCL mode the frequency list is still updated, but the crosshair is left where it
			// is.
			if(CurveSelection == CurveType.UCL)
				return;

				if (IsAutomatic)
				{
					if (!bIsChecked)
					{ 
						if (freq == CrossHairCtrl[(int)_SelectedSide].X)
						{
							CrossHairCtrl[(int)_SelectedSide].X = 1000;
						}
					}
					else
					{
						// The two-argument overload tolerates freq itself being unmeasured, so
						// this asks whether all other required frequencies are done.
						if (!IsHtlComplete(freq, (int)_SelectedSide))
						{
							return;
						}
						CrossHairCtrl[(int)_SelectedSide].X = freq;
					}
				}
		}

		private void FALogPlaceCrosshairXaxis(int freq, bool bIsChecked)
		{
			IDictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Side", _SelectedSide);
			parameters.Add("AdditionalFrequency", freq);
			parameters.Add("IsChecked", bIsChecked);

			FALogHelper.TraceCommand(this, "PlaceCrosshairXaxis", null, parameters);
		}

		/// <summary>
		/// Redraws markers for each side that has a signal generator node, but draws nothing while
		/// no side is selected, even if nodes exist.
		/// </summary>
		private void DrawFrequencyMarkers()
		{
			if (_SelectedSide == Side.NotSet)
				return;

			for (int iSide = 0; iSide < 2; iSide++)
			{
				if(_GeneratorNode[iSide] != null)
					DrawFrequencyMarkers((Side)iSide); 
			}
		}

		#region Event Handling
		/// <summary>
		/// The threshold entry records the graph type currently shown in audiogramSelector, not one
		/// read from the event arguments.
		/// </summary>
		private void FALogDataPointChanged(Side side, GraphControl.DataPointChangedEventArgs e)
		{
			IDictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Side", side);
			parameters.Add("Threshold", audiogramSelector.SelectedGraphType);
			parameters.Add("DataPoint", FALogHelper.GetGraphLinePointsToString(e.GraphLine));


			FALogHelper.TraceCommand(this, "DataPointChanged", null, parameters);
		}

		/// <summary>
		/// Moves automatic HTL measurement to the other ear once this ear covers every required
		/// frequency and the other ear has a generator but no points yet. The side is switched
		/// through the click handler with null arguments first, then the crosshair is placed at the
		/// automatic's next frequency and level and clamped.
		/// </summary>
		private void JumpToOtherSide(Side currentSide)
		{
			if (!IsAutomatic)
				return;

			if (CurveSelection != CurveType.HTL)
				return;

			if (_GeneratorNode[(int)currentSide.OtherSide] == null)
				return;

			if (!IsHtlComplete((int)currentSide))
				return;

			// Any point already on the other side (or, when this side is simulated, on its
			// simulated HTL) means it was started, so the jump happens at most once per ear.
			if (GetHtl(currentSide.OtherSide).DataPoints.Count > 0)
				return;

			if (IsSimulated(currentSide))
				if (GetSimHtl(currentSide.OtherSide).DataPoints.Count > 0)
					return;

			if (currentSide == Side.Right)
				OnClickLeft(null, null);
			else if (currentSide == Side.Left)
				OnClickRight(null, null);

			// The returned frequency is used as the crosshair X and, truncated to int, as the
			// frequency argument for NextLevel.
			double newFreq = _Automatic.NextFrequency(currentSide.OtherSide, System.Windows.Forms.Keys.A);
			CrossHairCtrl[(int)currentSide.OtherSide].X = newFreq;
			CrossHairCtrl[(int)currentSide.OtherSide].Y = _Automatic.NextLevel(currentSide.OtherSide, (int)newFreq);
			CheckYLimits(currentSide.OtherSide);
		}

		private void OnClickUseForPrecalculationRight(object sender, System.EventArgs e)
		{
			DoClickUseForPrecalculation((int)Side.Right, sender);
		}

		private void OnClickUseForPrecalculationLeft(object sender, System.EventArgs e)
		{
			DoClickUseForPrecalculation((int)Side.Left, sender);
		}

		/// <summary>
		/// The flag is true if either the stored in-situ AC audiogram already says
		/// UseForPrecalculation or the checkbox is checked, so unchecking the box cannot clear it
		/// while the stored flag is set. The side is marked dirty in every case, and the log
		/// records _SelectedSide rather than side.
		/// </summary>
		private void DoClickUseForPrecalculation(int side, object sender)
		{
			bool bPatUseForPre = false;
			Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics((Side)side).InSituAudiogram;
			if (audi.AC != null)
				bPatUseForPre = audi.AC.UseForPrecalculation;

			if (bPatUseForPre || cbUseForPrecalculation[side].Checked)
				_IsPrecalculation[side] = true;
			else
				_IsPrecalculation[side] = false;

			_IsDirty[side] = true;
			FALogUseForPrecalculation(sender);
		}

		private void FALogUseForPrecalculation(object sender)
		{
			IDictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Side", _SelectedSide);

			ZalleRo.AppPlatform.Gui.CheckBox cb = sender as ZalleRo.AppPlatform.Gui.CheckBox;
			if (cb != null)
				parameters.Add("UseForPrecalculation", cb.Checked);

			FALogHelper.TraceCommand(this, "UseForPrecalculation", null, parameters);
		}

		private void OnVentChangedLeft(object sender, EventArgs e)
		{
			DoVentChanged((Side)Side.Left);
		}

		private void OnVentChangedRight(object sender, EventArgs e)
		{
			DoVentChanged((Side)Side.Right);
		}

		/// <summary>
		/// The vent chosen in the combo is written into the audiogram first; if neither the vent
		/// nor the AOV flag differs from the stored previous pair, nothing else happens.
		/// _PreviousVent is updated only at the end, so AdaptCurves still receives the old vent as
		/// its starting point.
		/// </summary>
		private void DoVentChanged(Side side)
		{
				if (cbVent[(int)side].SelectedValue == null)
					return;

				Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram;

				RetrieveVent(side, audi);

				if (_PreviousVent[(int)side] == audi.InSituMeasurementVent && _PreviousAvoEnabled[(int)side] == audi.InSituAovEnabled)
					return;

				AdaptCurves(side, _PreviousVent[(int)side], audi.InSituMeasurementVent);

				// Only a side with measured HTL or UCL points becomes dirty; an empty side still
				// gets its vent sent to the device below.
				if ((GetHtl(side) != null && GetHtl(side).DataPoints.Count > 0) || ( GetUcl(side) != null && GetUcl(side).DataPoints.Count > 0) )
				{
					_IsDirty[(int)side] = true;

					// --- select checkbox if not yet done
					if (cbUseForPrecalculation[(int)side].Checked)
						_IsPrecalculation[(int)side] = true;
				}

				// UpdateDiagnostics runs inside the facade command scope, which is disposed when
				// the block ends, including on an exception.
				using (CommonData.FacadeRoot.Command(Command.SetInsituVentAndAov, side, true))
				{
					FittingUtils.CurrentPatient.UpdateDiagnostics(side);
				}

				DrawSignalBorders((int)side);
				CheckYLimits(side);
				CrossHairCtrl[(int)side].Focus();

				_PreviousVent[(int)side] = audi.InSituMeasurementVent;
				_PreviousAvoEnabled[(int)side] = audi.InSituAovEnabled;
				FALogVentChanged(side);
		}

		private void FALogVentChanged(Side side)
		{
			IDictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Side", side);
			parameters.Add("VentSelected", cbVent[(int)side].Text);

			FALogHelper.TraceCommand(this, "VentChanged", null, parameters);
		}

		/// <summary>
		/// Three cases are chosen by comparing the combo's display text with localized strings: the
		/// foam ear tip text gives a closed vent, EarTip measurement and AOV off; the AOV text
		/// derives the vent from the acoustical coupling; any other entry casts SelectedValue to
		/// Vent with normal coupling and AOV off.
		/// </summary>
		private void RetrieveVent(Side side, Audiogram audi)
		{
			if (cbVent[(int)side].SelectedValue == null)
				return;

			if (cbVent[(int)side].Text == GuiStrings.GetString(TagFoamEarTip))
			{
				audi.InSituMeasurementVent = Vent.Closed;
				audi.InSituMeasurement = InSituMeasurement.EarTip;
				audi.InSituAovEnabled = false;
				return;
			}
			if (cbVent[(int)side].Text == GuiStrings.GetString(TagAOV))
			{
				VentCategory ventCategory;
				AcousticalCouplingParameters patAcoustic = FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters;
				AcousticParamsInfo acousticParamsInfo = new AcousticParamsInfo(side, CommonData.CurrentHiSelectionInfo[(int)side]);
				// The coupling's vent picks the category, and only ConvHsg uses the fitting's
				// plain acoustic-optimized vent; the other two pass the category and the AOV mass.
				if (acousticParamsInfo.GetIsAovXRecVent(patAcoustic.Vent))
				{
					ventCategory = VentCategory.RitEar;
				}
				else if (acousticParamsInfo.GetIsAovSlimVent(patAcoustic.Vent))
				{
					ventCategory = VentCategory.RitThn;
				}
				else
				{
					ventCategory = VentCategory.ConvHsg;
				}
				IFittingNode pat = FittingUtils.CurrentPatient.GetCurrentFitting(side);
				if (ventCategory == VentCategory.ConvHsg)
				{
					audi.InSituMeasurementVent = pat.GetAcousticOptimizedVent();
				}
				else
				{
					audi.InSituMeasurementVent = pat.GetAcousticOptimizedVentForFittingAOV(ventCategory, (double)patAcoustic.AovMass);
				}
				audi.InSituMeasurement = InSituMeasurement.NormalCoupling;
				audi.InSituAovEnabled = true;
				return;
			}

			audi.InSituMeasurementVent = (Vent)cbVent[(int)side].SelectedValue;
			audi.InSituMeasurement = InSituMeasurement.NormalCoupling;
			audi.InSituAovEnabled = false;
		}

		/// <summary>
		/// Computes, per frequency, loss(previous vent) minus loss(new vent) and adds it to the Y
		/// values of the temporary HTL and the side's simulated HTL, simulated UCL, HTL and UCL.
		/// Example: loss at 500 Hz of 10 before and 4 after gives a difference of 6, so a 500 Hz
		/// point at 30 becomes 36.
		/// </summary>
		private void AdaptCurves(Side side, Vent prevVent, Vent newVent)
		{
			ICatalog cat = ((IComponentManagerBase)ComponentManager.TheManager).GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;

			IAudiologicalInfo audInfo = cat.GetAudiologicalInfo(new ComposedHiid(""));
			double? aovMass = FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters.AovMass;
			ITwoAssociationArray ventLossA = audInfo.AcousticalTransferInfo.GetVentLoss(prevVent, aovMass);
			ITwoAssociationArray ventLossB = audInfo.AcousticalTransferInfo.GetVentLoss(newVent, aovMass);

			ITwoAssociationArray ventLossDiffReceived = new TwoAssociationArray(ventLossA);
			ventLossDiffReceived.Subtract(ventLossB);

			DoAdaptCurves(GetTempHtl(), ventLossDiffReceived);
			DoAdaptCurves(GetSimHtl(side), ventLossDiffReceived);
			DoAdaptCurves(GetSimUcl(side), ventLossDiffReceived);
			DoAdaptCurves(GetHtl(side), ventLossDiffReceived);
			DoAdaptCurves(GetUcl(side), ventLossDiffReceived);
		}

		/// <summary>
		/// For each point the first difference entry whose key lies within 0.1 of the point's X is
		/// added to Y; points with no matching key keep their Y. Example: X 1000 matches key
		/// 1000.05 but not 1000.2. Null line or null difference leaves the curve untouched.
		/// </summary>
		private void DoAdaptCurves(GraphLine line, ITwoAssociationArray diffRecd)
		{
			if (line == null)
				return;
			if (diffRecd == null)
				return;

			GraphLine newLine = new GraphLine();

			double diffVal = 0.0;
			const double tolerance = 0.1;

			for (int i = 0; i < line.DataPoints.Count; i++)
			{
				ZalleRo.AppPlatform.Gui.DataPoint newDataPoint = line.DataPoints[i];
				diffVal = newDataPoint.Y;

				for (int j = 0; j < diffRecd.Count; j++)
				{
					if(diffRecd[j].Key < line.DataPoints[i].X + tolerance && diffRecd[j].Key > line.DataPoints[i].X - tolerance)
					{
						diffVal += diffRecd[j].Value;
						break;
					}
				}
				newDataPoint.Y = diffVal;
				newLine.DataPoints.Add(newDataPoint);
			}
			// The points are replaced inside the existing line object rather than swapping in
			// newLine, so every holder of this line sees the shifted values, which are then
			// sorted.
			line.DataPoints.RemoveRange(0, line.DataPoints.Count);
			for (int l = 0; l < newLine.DataPoints.Count; l++)
			{
				line.DataPoints.Add(newLine.DataPoints[l]);
			}
			line.DataPoints.Sort();
		}

		/// <summary>
		/// A positive wheel delta steps up; zero or negative steps down. The level is then snapped
		/// to the step size, clamped and replayed.
		/// </summary>
		private void OnCrossHairMovedLeft(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool upDown;

			if(Math.Sign(e.Delta) > 0)
				upDown = true;
			else
				upDown = false;

			RoundToMultipleOfStepSize(Side.Left, upDown);
			CheckYLimits(Side.Left);
			PlaySignal(FormInsituAudiometry.Play.Modify);
		}

		private void OnCrossHairMovedRight(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool upDown;

			if (Math.Sign(e.Delta) > 0)
				upDown = true;
			else
				upDown = false;

			RoundToMultipleOfStepSize(Side.Right, upDown);
			CheckYLimits(Side.Right);
			PlaySignal(FormInsituAudiometry.Play.Modify);
		}

		/// <summary>
		/// Only switching the extended range off re-clamps the current level and updates the
		/// playing signal; switching it on only logs.
		/// </summary>
		private void checkExtendedRange_Click(object sender, System.EventArgs e)
		{
			if (!checkExtendedRange.Checked)
			{
				CheckYLimits(_SelectedSide);
				PlaySignal(FormInsituAudiometry.Play.Modify);
			}

			FALogExtendedRange(sender);
		}

		private void FALogExtendedRange(object sender)
		{
			IDictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("Side", _SelectedSide);
			parameters.Add("ExtendedRange", checkExtendedRange.Checked);

			FALogHelper.TraceCommand(this, "ExtendedRange", null, parameters);
		}

		/// <summary>
		/// Both double-click handlers act on _SelectedSide rather than on the side whose control
		/// was clicked.
		/// </summary>
		private void OnDoubleClickLeft(object sender, System.EventArgs e)
		{
			CheckXLimits(_SelectedSide);
			CheckYLimits(_SelectedSide);
		}

		private void OnDoubleClickRight(object sender, System.EventArgs e)
		{
			CheckXLimits(_SelectedSide);
			CheckYLimits(_SelectedSide);
		}
		
		/// <summary>
		/// DeleteSingleDataPoint runs only when IsDeleteValid allows it for this side.
		/// </summary>
		private void OnDeletePointLeft(object sender, CancelEventArgs e)
		{
			if (IsDeleteValid(Side.Left))
			{
				DeleteSingleDataPoint(Side.Left, true);
			}
		}

		private void OnDeletePointRight(object sender, CancelEventArgs e)
		{
			if (IsDeleteValid(Side.Right))
			{
				DeleteSingleDataPoint(Side.Right, true);
			}
		}

		private void OnDataPointChangedLeft(object sender, GraphControl.DataPointChangedEventArgs e)
		{
			DoDataPointChanged(Side.Left, e);
		}

		private void OnDataPointChangedRight(object sender, GraphControl.DataPointChangedEventArgs e)
		{
			DoDataPointChanged(Side.Right, e);
		}

		/// <summary>
		/// Order matters: states and markers are refreshed before JumpToOtherSide may switch the
		/// selected side.
		/// </summary>
		private void DoDataPointChanged(Side side, GraphControl.DataPointChangedEventArgs e)
		{
			SetStates(side);
			DrawFrequencyMarkers(side);
			JumpToOtherSide(side);
			FALogDataPointChanged(side, e);
		}

		/// <summary>
		/// Setting Cancel to true blocks the delete entry while a signal plays or when no single
		/// point is available on that side.
		/// </summary>
		private void OnIsDataPointAvailableForDeleteRight(object sender, CancelEventArgs e)
		{
			e.Cancel = _SignalIsPlaying || !IsSingleDataPointAvailable(Side.Right);
		}

		private void OnIsDataPointAvailableForDeleteLeft(object sender, CancelEventArgs e)
		{
			e.Cancel = _SignalIsPlaying || !IsSingleDataPointAvailable(Side.Left);
		}

		private void OnIsNoResponseReachedRight(object sender, CancelEventArgs e)
		{
			e.Cancel = _SignalIsPlaying || !IsNoResponse(Side.Right);
		}

		/// <summary>
		/// The always-response entry is also blocked in UCL mode, unlike the no-response entry.
		/// </summary>
		private void OnIsAlwaysResponseReachedRight(object sender, CancelEventArgs e)
		{
			e.Cancel = _SignalIsPlaying || (CurveSelection == CurveType.UCL) || !IsAlwaysResponse(Side.Right);
		}

		/// <summary>
		/// The no-response and always-response actions both call AddDataPoint for this side with
		/// true.
		/// </summary>
		private void OnNoResponseRight(object sender, System.EventArgs args)
		{
			AddDataPoint(Side.Right, true);
		}

		private void OnAlwaysResponseRight(object sender, System.EventArgs args)
		{
			AddDataPoint(Side.Right, true);
		}

		/// <summary>
		/// Like the right side, the left-side checks block the menu while a signal is
		/// playing.
		/// </summary>
		private void OnIsNoResponseReachedLeft(object sender, CancelEventArgs e)
		{
			e.Cancel = _SignalIsPlaying || !IsNoResponse(Side.Left);
		}

		private void OnIsAlwaysResponseReachedLeft(object sender, CancelEventArgs e)
		{
			e.Cancel = _SignalIsPlaying || (CurveSelection == CurveType.UCL) || !IsAlwaysResponse(Side.Left);
		}

		private void OnNoResponseLeft(object sender, System.EventArgs args)
		{
			AddDataPoint(Side.Left, true);
		}

		private void OnAlwaysResponseLeft(object sender, System.EventArgs args)
		{
			AddDataPoint(Side.Left, true);
		}
		#endregion

		#region Helper Functions

		/// <summary>
		/// When no mandatory frequencies are configured (null), one HTL point of any frequency is
		/// enough. Otherwise each configured frequency must match a point's X exactly. Example:
		/// required {500, 1000, 2000} with points at 500 and 1000 returns false. An empty array
		/// returns true.
		/// </summary>
		private bool IsMandatoryHtlComplete(int side)
		{
			int[] mandatoryFrequencies = ChinookConfig.GetInsituAudiometryMandatoryHTLFrequencies();
			GraphLine HtlCurves = GetHtl((Side)side);

			//no mandatory frequencies explicitly defined --> just require at least 1 measured frequency
			if (mandatoryFrequencies == null)
			{
				if (HtlCurves.DataPoints.Count > 0)
				{
					return true;				
				}
				return false;
			}

			//mandatory frequencies explicitly required to be measured:
			for (int i = 0; i < mandatoryFrequencies.Length; i++)
			{
				double requiredFreq = mandatoryFrequencies[i];
				bool requiredFreqFound = false;
				for (int j = 0; j < HtlCurves.DataPoints.Count; j++)
				{
					if (requiredFreq == HtlCurves.DataPoints[j].X)
					{    
						requiredFreqFound = true;
						break;
					}
				}
				if (!requiredFreqFound)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Uses the simulated HTL when this side is simulated. Each frequency from the automatic's
		/// mandatory and optional list must equal a point's X exactly, with no tolerance; an empty
		/// list returns true.
		/// </summary>
		public bool IsHtlComplete(int side)
		{
			// call it only with already rounded done crosshair jump 

			// calc like this because of mandatory and optional frequencies
			ArrayList Frequencies = _Automatic.MandatoryAndOptionalFrequenciesAutomatic(true);
			// --------Get General Measurement Curve ---------------
			GraphLine HtlCurves = IsSimulated((Side)side) ? GetSimHtl((Side)side) : GetHtl((Side)side);

			foreach (int freq in Frequencies)
			{
				bool bFound = false;
				for (int i = 0; i < HtlCurves.DataPoints.Count; i++)
				{
					if (freq == HtlCurves.DataPoints[i].X)
					{    // --- found, set flag and abort
						bFound = true;
						break;
					}
				}
				if (!bFound)			// --- could not locate this point
					return false;	// so early exit
			}
			return true;
		}

		// call it only with already rounded done crosshair jump 
		public bool IsHtlComplete(int execptFrequence, int side)
		{
			// calc like this because of mandatory and optional frequencies
			ArrayList Frequencies = _Automatic.MandatoryAndOptionalFrequenciesAutomatic(true);
			// --------Get General Measurement Curve ---------------
			GraphLine HtlCurves = IsSimulated((Side)side) ? GetSimHtl((Side)side) : GetHtl((Side)side);

			// Same check as the other overload, except that a missing frequency equal to
			// execptFrequence is tolerated. Example: required {500, 1000, 2000} with points at 500
			// and 1000 gives true for execptFrequence 2000 and false for 4000.
			foreach (int freq in Frequencies)
			{
				bool bFound = false;
				for (int i = 0; i < HtlCurves.DataPoints.Count; i++)
				{
					if (freq == HtlCurves.DataPoints[i].X)
					{    // --- found, set flag and abort
						bFound = true;
						break;
					}
				}
				if (bFound)
					continue;
				else if (!bFound && freq != execptFrequence)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Both texts are resource keys looked up through GuiStrings; focus is restored after the
		/// box closes.
		/// </summary>
		private void DisplayError(string error)
		{
			MsgBox.Show(GuiStrings.GetString(error), 
						  GuiStrings.GetString("Paliogram.SignalGeneratorError"),
						  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

			SetFocus();
		}

		/// <summary>
		/// Offers simulation only when a side is selected, data-logging simulation is enabled and
		/// that side's HTL is still empty. Any other case shows the error through
		/// FittingTools.ShowResult. The side check comes first, so GetHtl is never called with
		/// NotSet.
		/// </summary>
		public bool AskForSimulationMode(Exception aException)
		{
			if (_SelectedSide != Side.NotSet && GuiConfig.EnableDataLoggingSimulationMode && GetHtl(_SelectedSide).DataPoints.Count == 0)		// --- cannot simulate a no-measured audiogram
			{
				string strMessage = "";
				string strFaultLeft = "";
				string strFaultRight = "";
				ResultBoxIcon eIconSymbol = ResultBoxIcon.Error;
				ResultBoxIcon eIconFaultLeft = ResultBoxIcon.Error;
				ResultBoxButtons eButtons = ResultBoxButtons.YesNo;

				// For a BiException the message is taken from result entry 0 when the left side is
				// selected and entry 1 otherwise, and shown in that side's fault column.
				if (aException is BiException)
				{
					if (_SelectedSide == Side.Left)
					{
						strFaultLeft = GuiStrings.GetString("Msg.Failed") + "\n\n";
						strFaultLeft += GuiStrings.GetString(((BiException)aException).Result.ex[0].Message);
					}
					else
					{
						strFaultRight = GuiStrings.GetString("Msg.Failed") + "\n\n";
						strFaultRight += GuiStrings.GetString(((BiException)aException).Result.ex[1].Message);
					}
				}
				else
				{
					if (_SelectedSide == Side.Left)
						strFaultLeft = GuiTools.FormatMessage(aException);
					else
						strFaultRight = GuiTools.FormatMessage(aException);
				}

				strMessage = GuiStrings.GetString("Msg.PaliogramEmulation");

				switch (ResultBox.Show(GuiStrings.GetString("Paliogram.Simulation"), strFaultLeft, strFaultRight,
													eIconSymbol, eIconFaultLeft, strMessage,
													eButtons, ResultBoxDefaultButton.Button2))
				{
					case DialogResult.No:
						break;
					case DialogResult.Yes:	// --- simulate requested
						// Only Yes sets the flag; No and any other result leave it as it was.
						_UseSimulationMode[(int)_SelectedSide] = true;
						break;
				}
			}
			else
				FittingTools.ShowResult(aException, _SelectedSide, "Paliogram.SignalGeneratorError");

			SetFocus();
			// Returns the stored flag for the selected side, so a side switched to simulation
			// earlier returns true even when no dialog was shown this time.
			return _SelectedSide != Side.NotSet && _UseSimulationMode[(int)_SelectedSide];
		}

		/// <summary>
		/// Builds a flat two-point line at constY from the X axis's RangeStart to RangeEnd,
		/// spanning the whole visible axis.
		/// </summary>
		public static GraphLine ConstantGraphLine(GraphControl graphControl, double constY)
		{
			double[] dataArrayX = new double[2];
			dataArrayX[0] = graphControl.XAxis.RangeStart;
			dataArrayX[1] = graphControl.XAxis.RangeEnd;

			double[] dataArrayY = new double[2];
			dataArrayY[0] = constY;
			dataArrayY[1] = constY;
			GraphLine result = new GraphLine();
			result.DataPoints = new DataPointArray(dataArrayX, dataArrayY);
			return result;
		}

		public static GraphLine ConvertResponse2GraphLine(GraphControl graphControl, ITwoAssociationArray response, bool extrapolate, bool mapToLogGrid)
		{
			GraphLine result = new GraphLine();; 
			result.DataPoints = ConvertResponse2DataPointArray(graphControl, response, extrapolate, mapToLogGrid);
			return result;
		}

		/// <summary>
		/// With mapToLogGrid the response is sampled at each X of the axis log grid via
		/// ValueFromKey; otherwise its own key/value pairs are copied. With extrapolate and a graph
		/// control, points at the axis start and end repeat the first and last response values.
		/// Example: response from 250 to 8000 on an axis from 125 to 10000 gains (125, value at
		/// 250) and (10000, value at 8000).
		/// </summary>
		public static DataPointArray ConvertResponse2DataPointArray(GraphControl graphControl, ITwoAssociationArray response, bool extrapolate, bool mapToLogGrid)
		{
			DataPointArray result = new DataPointArray();
	
			// --- prevent AddingLeft or AddingRight if graphControl is null
			if (extrapolate && graphControl != null)
				result.Add(graphControl.XAxis.RangeStart, response.Value[0]);

			if (mapToLogGrid)
			{
				// This path reads graphControl without a null check, so mapToLogGrid needs a graph
				// control.
				DoubleArray grid = graphControl.XAxis.LogGrid; 
				for (int i = 0; i < grid.Count; i++)
				{
					result.Add(grid[i], response.ValueFromKey(grid[i]));
				}
			}
			else
			{
				for (int i = 0; i < response.Count; i++)
				{
					result.Add(response.Key[i], response.Value[i]);
				}
			}

			// --- prevent AddingLeft or AddingRight if graphControl is null
			if (extrapolate && graphControl != null)
				result.Add(graphControl.XAxis.RangeEnd, response.Value[response.Count - 1]);

			return result;
		}
		#endregion

		/// <summary>
		/// Centers the label, a 4-pixel gap and the combo as one group in the panel. Example: panel
		/// 300, label 60, combo 120 gives a group of 184, label at 58 and combo at 122.
		/// </summary>
		private void LayoutVent(System.Windows.Forms.Control panel, System.Windows.Forms.Control label, System.Windows.Forms.Control combo)
		{
			int panelsWidth = label.Width + 4 + combo.Width;

			label.Left = (panel.Width - panelsWidth) / 2;
			combo.Left = label.Right + 4;
		}

		/// <summary>
		/// Runs on every layout pass of the panel, so the vent controls stay centered after
		/// resizing or text changes.
		/// </summary>
		private void panelVentLeft_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			LayoutVent(panelVentLeft, labelVentLeft, cbVentLeft);
		}

		private void panelVentRight_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			LayoutVent(panelVentRight, labelVentRight, cbVentRight);
		}
	}
}
