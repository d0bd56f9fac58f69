using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;


namespace ZalleRo.FittingApp.Fentanix
{

	public partial class FormInsituAudiometry : FormBase, IMessageFilter
	{

		#region Internal Insitu Functions

		/// <summary>
		/// Sets the temp HTL class with new Temp HTL data
		/// </summary>
		private void SetTempHtl()
		{
			//delete old TempHtl
			DeleteTempHtl();

			Side side = _SelectedSide;

			// DeleteTempHtl has already run, so in manual mode any previous temporary threshold is
			// removed and none replaces it.
			if (IsAutomatic == false)
			{
				//no temporary HTL in manual mode
				return;
			}

			_TempHtl = null;
			_TempHtl = new GraphLine();
			_TempHtl.DataPointSymbol = GraphLine.DataPointSymbols.Diamond;
			_TempHtl.ColorPen = Color.FromArgb(10, Color.Gray);
			_TempHtl.DataPointFillColor = System.Drawing.Color.FromArgb(250, Color.Orange);

			_TempHtl.TextLegend = GuiStrings.GetString("Paliogram.TempHTL");
			_TempHtl.DataPointSize = Size.Round(new Size(11, 11));

			// The temporary threshold is drawn _tempHtlOffset below the current crosshair position
			// at the crosshair frequency, as a single-point line.
			DataPoint tempdp = new DataPoint(this.CrossHairCtrl[(int)side].X, this.CrossHairCtrl[(int)side].Y - _tempHtlOffset);
			_TempHtl.DataPoints.Add(tempdp);

			int iIndex = CrossHairCtrl[(int)side].GraphLines.Add(_TempHtl);
			CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagTempHtl;
		}

		/// <summary>
		/// Returns the current Graphline object containing the Temp HTL array
		/// </summary>
		/// <returns>Instance of Graphline</returns>
		private GraphLine GetTempHtl()
		{
			if (_TempHtl == null)
			{
				return null;
			}

			if (_TempHtl.DataPoints.Count == 0)
			{
				return null;
			}

			return _TempHtl;
		}

		/// <summary>
		/// Returns the current Graphline object containing the Temp HTL array only if one point is inside 0.1kHz range
		/// </summary>
		/// <param name="freq">Frequency where TemPHTL is expected in Hz</param>
		/// <returns>Instance of Graphline or null if no tempHtl on the specified position</returns>
		private GraphLine GetTempHtl(double freq)
		{
			if (GetTempHtl() == null)
			{
				return null;
			}

			double tol = 0.1;
			// Open interval: a point exactly 0.1 away from freq does not match. The unit of freq
			// is not converted, so the tolerance is in the same unit as the X values of the data
			// points.
			if (freq < _TempHtl.DataPoints[0].X + tol  && freq > _TempHtl.DataPoints[0].X - tol)
			{
				return _TempHtl;
			}
			return null;
		}

		/// <summary>
		/// Deletes graphlines with Tag property set to TagTempHtl
		/// </summary>
		private void DeleteTempHtl()
		{
			//exit if no side selected
			if (_SelectedSide == Side.NotSet)
			{
				return;
			}

			Side side = _SelectedSide;
			// Only the first line with this tag is removed, then the loop stops. The loop relies
			// on at most one temporary threshold line existing per side.
			for (int i = 0; i < CrossHairCtrl[(int)side].GraphLines.Count; i++)
			{
				if ((string)CrossHairCtrl[(int)side].GraphLines[i].Tag == TagTempHtl)
				{
					// The points are cleared before removal, so any other holder of the same
					// GraphLine reference, such as _TempHtl, sees it as empty and GetTempHtl
					// returns null for it.
					CrossHairCtrl[(int)side].GraphLines[i].DataPoints.Clear();
					CrossHairCtrl[(int)side].GraphLines.RemoveAt(i);
					break;
				}
			}

			_TempHtl = null;
		}

		/// <summary>
		/// Gets the Graphline that represents the UCL Curve
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		public GraphLine GetUcl(Side side)
		{
			// Built once per side and then cached. Later changes to the in-situ UCL are not reread
			// until the cached entry is reset to null elsewhere.
			if (_Ucl[(int)side] == null)
			{
				_Ucl[(int)side] = new GraphLine();
				_Ucl[(int)side].DataPointSymbol = GraphLine.DataPointSymbols.UCL;
				_Ucl[(int)side].ColorPen = (side == Side.Left ? Color.FromArgb(200, Color.Blue) : Color.FromArgb(200, Color.Red));

				Audiogram ins = FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram;

				if (ins.UCL != null)
				{
					for (int i = 0; i < ins.UCL.Points.Count; i++)
					{
						DataPoint tmpPt = CrossHairCtrl[(int)side].SnapToGrid(new DataPoint(ins.UCL.Points.Key[i], ins.UCL.Points.Value[i]));
						tmpPt.Symbol = GetUclSymbol(side, tmpPt, ins);
						_Ucl[(int)side].DataPoints.Add(tmpPt);
					}
				}


				int iIndex = CrossHairCtrl[(int)side].GraphLines.Add(_Ucl[(int)side]);
				CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagUclCurve;
			}

			// The legend is set only once the line has points, so an empty UCL curve shows no
			// legend entry. Calling this again after points are added sets it.
			if (_Ucl[(int)side].DataPoints.Count > 0)
			{
				_Ucl[(int)side].TextLegend = GuiStrings.GetString("Paliogram.InSituUCL");
			}

			return _Ucl[(int)side];
		}

		/// <summary>
		/// Gets the Graphline that represents the Simulated UCL Curve
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		public GraphLine GetSimUcl(Side side)
		{
			if (_SimUcl[(int)side] == null)
			{
				_SimUcl[(int)side] = new GraphLine();
				_SimUcl[(int)side].DataPointSymbol = GraphLine.DataPointSymbols.UCL;
				_SimUcl[(int)side].ColorPen = (side == Side.Left ? Color.FromArgb(200, Color.Green) : Color.FromArgb(200, Color.Green));

				int iIndex = CrossHairCtrl[(int)side].GraphLines.Add(_SimUcl[(int)side]);
				CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagSimUclCurve;
			}

			if (_SimUcl[(int)side].DataPoints.Count > 0)
			{
				_SimUcl[(int)side].TextLegend = GuiStrings.GetString("Paliogram.SimulatedUCL");
			}
			return _SimUcl[(int)side];
		}

		/// <summary>
		/// Globally draws the AC on the cross hair control, each time reading it from current fitting
		/// </summary>
		/// <param name="side">The side to draw it on</param>
		private void DrawAC(Side side)
		{
			if (_Ac[(int)side] == null)
			{
				//create new graphics line
				_Ac[(int)side] = new GraphLine();
				_Ac[(int)side].DataPointSymbol = (side == Side.Left ? GraphLine.DataPointSymbols.Left : GraphLine.DataPointSymbols.Right);
				_Ac[(int)side].DataPointFillColor = Color.White;
				_Ac[(int)side].ColorPen = Color.FromArgb(80, Color.Gray);

				//calculate the air conduciton curve
				FrequencyResponseEx ac = GetAudiogramInHl(side, ZalleRo.AppPlatform.Facade.CurveType.AirConduction);

				Audiogram afc = FittingUtils.CurrentPatient.GetDiagnostics(side).Audiogram;

				if (afc.AC != null)
				{
					for (int i = 0; i < afc.AC.Points.Count; i++)
					{
						DataPoint tmpPt = CrossHairCtrl[(int)side].SnapToGrid(new DataPoint(afc.AC.Points.Key[i], afc.AC.Points.Value[i]));

						// Each measured AC point has its level replaced by the calculated value at
						// the same snapped frequency. This relies on exact double equality, and
						// where no calculated frequency matches, the snapped audiogram level
						// stays.
						for (int j = 0; j < ac.Count; j++)
						{
							if (ac.Key[j] == tmpPt.X)
							{
								tmpPt.Y = ac.Value[j];
							}
						}

						//get appropriate symbol and put the result to datapoint symbol
						tmpPt.Symbol = GetHtlSymbol(side, tmpPt, afc);
						_Ac[(int)side].DataPoints.Add(tmpPt);
						_Ac[(int)side].TextLegend = GuiStrings.GetString("Paliogram.AC");
					}
				}


				int iIndex = CrossHairCtrl[(int)side].GraphLines.Add(_Ac[(int)side]);
				CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagAcCurve;
			}
		}

		/// <summary>
		/// Gets the graphline holding the AC curve in dB HL
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		public GraphLine GetConvAC(Side side)
		{
			return _Ac[(int)side];
		}

		/// <summary>
		/// Gets the Curve in requested type in HL for the given side
		/// </summary>
		/// <param name="side">Requested side</param>
		/// <param name="type">Type of the requested curve</param>
		/// <returns>Frequency response instance containing curve</returns>
		private FrequencyResponseEx GetAudiogramInHl(Side side, ZalleRo.AppPlatform.Facade.CurveType type)
		{
			// Only the frequency 125 is requested. How many points come back is left to the curve
			// calculation, and only the first returned curve is used below.
			ZalleRo.AppPlatform.Facade.CurveArgs ca = new ZalleRo.AppPlatform.Facade.CurveArgs();
			ca.Frequency = new double[] { 125 };
			ca.Type = type;
			ca.Input = null;
			ca.OutputSignalReference = ZalleRo.AppPlatform.Gui.SignalReference.Ear;

			//temporary disable AC curve from autofitting
			bool bufFlag = false;
			if (FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram.AC != null)
			{
				bufFlag = FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram.AC.UseForPrecalculation;
				FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram.AC.UseForPrecalculation = false;
				FittingUtils.CurrentPatient.UpdateDiagnostics(side);
			}

			//calculate the requested curve
			ZalleRo.AppPlatform.Facade.IFittingNode fn = FittingUtils.CurrentPatient.GetCurrentFitting(side);
			ZalleRo.AppPlatform.Facade.IProgramNode pn = fn.GetProgramNode(fn.BaseProgramId);
			ZalleRo.AppPlatform.Hipi.ITwoAssociationArray[] ucl = pn.GetCurves(ca);

			//return AC flag to previous setting
			if (FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram.AC != null)
			{
				FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram.AC.UseForPrecalculation = bufFlag;
				FittingUtils.CurrentPatient.UpdateDiagnostics(side);
			}

			//convert it to HL by using standard audiogram, convert now
			ZalleRo.AppFramework.BusinessTypes.ICatalog c = ZalleRo.AppFramework.ComponentManager.TheManager.GetComponent("Catalog", "Catalog", null, true).GetInterface(typeof(ZalleRo.AppFramework.BusinessTypes.ICatalog).Name) as ZalleRo.AppFramework.BusinessTypes.ICatalog;
			ZalleRo.AppFramework.BusinessTypes.IAudiologicalInfo ai = c.GetAudiologicalInfo(new ZalleRo.AppPlatform.Hipi.ComposedHiid(""));
			ZalleRo.AppFramework.BusinessTypes.FrequencyResponse std = ai.DiagnosticsInfo.NormHearingThresholdRE;

			// The norm hearing threshold is subtracted from the ear-referenced curve to express it
			// in dB HL, for example 40 minus a norm of 15 gives 25 dB HL.
			FrequencyResponseEx result = new FrequencyResponseEx(ucl[0]);
			result.Subtract(std);

			return result;
		}

		/// <summary>
		/// Globally draws the ConvUCL on the cross hair control, each time reading it from current fitting
		/// </summary>
		/// <param name="side">The side to draw it on</param>
		private void DrawConvUcl(Side side)
		{
			if (_ConvUcl[(int)side] == null)
			{
				//create new graphics line
				_ConvUcl[(int)side] = new GraphLine();
				_ConvUcl[(int)side].DataPointSymbol = GraphLine.DataPointSymbols.UCL;
				_ConvUcl[(int)side].ColorPen = Color.FromArgb(80, Color.Gray);

				//calculate the conventional UCL curve
				FrequencyResponseEx convUcl = GetAudiogramInHl(side, ZalleRo.AppPlatform.Facade.CurveType.FInHL95);

				Audiogram afc = FittingUtils.CurrentPatient.GetDiagnostics(side).Audiogram;

				if (afc.UCL != null)
				{
					for (int i = 0; i < afc.UCL.Points.Count; i++)
					{
						DataPoint tmpPt = CrossHairCtrl[(int)side].SnapToGrid(new DataPoint(afc.UCL.Points.Key[i], afc.UCL.Points.Value[i]));

						// Same exact-frequency replacement as in DrawAC, using the conventional
						// UCL calculated as FInHL95.
						for (int j = 0; j < convUcl.Count; j++)
						{
							if (convUcl.Key[j] == tmpPt.X)
							{
								tmpPt.Y = convUcl.Value[j];
							}
						}

						//get appropriate symbol and put the result to datapoint symbol
						tmpPt.Symbol = GetUclSymbol(side, tmpPt, afc);
						_ConvUcl[(int)side].DataPoints.Add(tmpPt);
						_ConvUcl[(int)side].TextLegend = GuiStrings.GetString("Paliogram.ConventionalUCL");
					}
				}


				int iIndex = CrossHairCtrl[(int)side].GraphLines.Add(_ConvUcl[(int)side]);
				CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagConvUclCurve;
			}
		}

		/// <summary>
		/// Gets the graphline holding the conventional UCL in dB HL
		/// </summary>
		/// <param name="side"></param>
		/// <returns></returns>
		public GraphLine GetConvUCL(Side side)
		{
			return _ConvUcl[(int)side];
		}

		#endregion

		#region Frequency Markers

		/// <summary>
		/// Draws unmeasured frequency markers on the cross hair control at requested side.
		/// </summary>
		/// <param name="side">The side</param>
		private void DrawFrequencyMarkers(Side side)
		{
			//remove previous marker lines
			int c = CrossHairCtrl[(int)side].GraphLines.Count - 1;
			// Iterates backwards so RemoveAt does not skip the entry that shifts down into the
			// current index. Both optional and mandatory marker lines are removed here, because
			// DrawMandatoryFrequencyMarkers adds a fresh one each call.
			for (int i = c; i >= 0; i--)
			{
				if ((string)CrossHairCtrl[(int)side].GraphLines[i].Tag == TagFreqMarkers || (string)CrossHairCtrl[(int)side].GraphLines[i].Tag == TagMandatoryFreqMarkers)
				{
					CrossHairCtrl[(int)side].GraphLines[i].DataPoints.Clear();
					CrossHairCtrl[(int)side].GraphLines.RemoveAt(i);
				}
			}

			_FreqMarkers[(int)side] = null;
			_FreqMarkers[(int)side] = new GraphLine();
			_FreqMarkers[(int)side].DataPointSymbol = GraphLine.DataPointSymbols.Diamond;
			_FreqMarkers[(int)side].ColorPen = Color.FromArgb(10, Color.Gray);
			_FreqMarkers[(int)side].DataPointFillColor = Color.FromArgb(250, Color.Black);

			// A null list means nothing is to be tested. The optional markers line is then not
			// added to the chart and the required labels are hidden.
			ArrayList arr = _Automatic.MandatoryAndOptionalFrequenciesAutomatic(CurveSelection == CurveType.UCL ? true : false);
			if (arr == null)
			{
				ShowRequiredLabels(side, false);
				return;
			}
			foreach (int i in arr)
			{
				// Markers are placed at level 129 so they sit at a fixed height on the chart;
				// SnapToGrid may move them to the nearest grid position.
				DataPoint newPt = CrossHairCtrl[(int)side].SnapToGrid(new DataPoint((double)i, 129));
				_FreqMarkers[(int)side].DataPoints.Add(newPt);
			}

			int iFreqIndex = CrossHairCtrl[(int)side].GraphLines.Add(_FreqMarkers[(int)side]);
			CrossHairCtrl[(int)side].GraphLines[iFreqIndex].Tag = TagFreqMarkers;

			//draw mandatory markers on top of optional ones
			DrawMandatoryFrequencyMarkers(side);
		}

		/// <summary>
		/// Draws mandatory frequency markers on the cross hair control at requested side
		/// </summary>
		/// <param name="side">The side</param>
		private void DrawMandatoryFrequencyMarkers(Side side)
		{
			bool bShow = false;
			// Mandatory markers exist only when the UCL curve is selected. Otherwise no line is
			// added and the required labels are hidden.
			if (CurveSelection == CurveType.UCL)
			{
				_MandatoryFreqMarkers[(int)side] = null;
				_MandatoryFreqMarkers[(int)side] = new GraphLine();
				_MandatoryFreqMarkers[(int)side].DataPointSymbol = GraphLine.DataPointSymbols.Diamond;
				_MandatoryFreqMarkers[(int)side].ColorPen = Color.FromArgb(10, Color.Gray);
				Color col = side == Side.Left ? Color.DeepSkyBlue : Color.Red;
				_MandatoryFreqMarkers[(int)side].DataPointFillColor = Color.FromArgb(250, col);

				ArrayList arr = _Automatic.MandatoryFrequencies(true); //pass always true here, to get wider range
				foreach (int i in arr)
				{
					if (!_Automatic.IsCurrentHtlMeasured(side, i))
					{
						DataPoint newPt = CrossHairCtrl[(int)side].SnapToGrid(new DataPoint((double)i, 129));
						_MandatoryFreqMarkers[(int)side].DataPoints.Add(newPt);
					}
				}

				int iFreqIndex = CrossHairCtrl[(int)side].GraphLines.Add(_MandatoryFreqMarkers[(int)side]);
				CrossHairCtrl[(int)side].GraphLines[iFreqIndex].Tag = TagMandatoryFreqMarkers;
				bShow = _MandatoryFreqMarkers[(int)side].DataPoints.Count > 0;
			}
			ShowRequiredLabels(side, bShow);
		}

		/// <summary>
		/// Helper method, shows label if in ucl mode and sine wave available
		/// </summary>
		/// <param name="side"></param>
		/// <param name="bShow"></param>
		private void ShowRequiredLabels(Side side, bool bShow)
		{
			//if there is signal generator available show required frequencies labels
			foreach (Side s in side)
			{
				// The label appears only when this side has a signal generator and UCL is
				// selected. When either is missing it is hidden regardless of bShow.
				if (_GeneratorNode[(int)s] != null && CurveSelection == CurveType.UCL)
				{
					_LblRequired[(int)s].Visible = bShow;
				}
				else
				{
					//else hide the labels
					_LblRequired[(int)s].Visible = false;
				}
			}
		}
		#endregion

		#region Signal Level Areas

		/// <summary>
		/// Gets the line showing maximum signal level driving signal generator
		/// </summary>
		/// <param name="side">Side</param>
		/// <returns>Instance of GraphLine</returns>
		private GraphLine GetMaxSignalLevel(Side side)
		{
			if (_MaxSignalLevel[(int)side] == null)
			{
				//get max level sine wave and convert to Hl
				_MaxSignalLevel[(int)side] = new GraphLine();
				// Requires a signal generator node for this side; there is no null check before it
				// is used.
				ZalleRo.AppPlatform.Hipi.ITwoAssociationArray arr = _GeneratorNode[(int)side].GetUpperLimitSineMeasurement();
				// The GraphLine created on the line above is replaced here by the converted line.
				_MaxSignalLevel[(int)side] = ConvertDbSplResponse2DbHlGraphLine(side, arr, true, true);
				//add creajeshons
				_MaxSignalLevel[(int)side].ColorPen = Color.FromArgb(100, Color.Gray);
				_MaxSignalLevel[(int)side].DrawMode = GraphLine.DrawModeType.FillArea;
				_MaxSignalLevel[(int)side].ShowLegendTextInToolTip = false;
				_MaxSignalLevel[(int)side].TextLegend = GuiStrings.GetString("Paliogram.SignalLevelBorder");
				int iIndex = this.CrossHairCtrl[(int)side].GraphLines.Add(_MaxSignalLevel[(int)side]);
				this.CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagMaxSignalLevel;
			}
			return _MaxSignalLevel[(int)side];
		}

		/// <summary>
		/// Gets the line showing max output level driving signal generator
		/// </summary>
		/// <param name="side">Side</param>
		/// <returns>Instance of GraphLine</returns>
		private GraphLine GetMaxOffsideArea(Side side)
		{
			if (_MaxOffsideArea[(int)side] == null)
			{
				_MaxOffsideArea[(int)side] = new GraphLine();
				InSituCrosshairControl ucl = this.CrossHairCtrl[(int)side];
				ZalleRo.AppPlatform.Hipi.ITwoAssociationArray arr = _GeneratorNode[(int)side].GetUpperLimitSineMeasurement();
				_MaxOffsideArea[(int)side] = ConvertDbSplResponse2DbHlGraphLine(side, arr, true, true);
				// The fill runs from the generator's upper limit up to 2 past the axis end, or to
				// the axis start if that is larger, so the shading reaches the chart edge.
				_MaxOffsideArea[(int)side].AreaBoundsLine = ConstantGraphLine(ucl, Math.Max(ucl.YAxis.RangeStart, ucl.YAxis.RangeEnd + 2));
				_MaxOffsideArea[(int)side].AreaBoundsLine.DrawMode = GraphLine.DrawModeType.FillAreaGrayscale;
				//add creajeshons
				_MaxOffsideArea[(int)side].ColorPen = Color.FromArgb(100, Color.Gray);
				_MaxOffsideArea[(int)side].ColorFill = Color.FromArgb(160, Color.DarkGray);
				_MaxOffsideArea[(int)side].ColorFill2 = Color.FromArgb(20, Color.DarkGray);
				_MaxOffsideArea[(int)side].TextToolTip = "";
				_MaxOffsideArea[(int)side].DrawMode = GraphLine.DrawModeType.FillAreaGrayscale;
				_MaxOffsideArea[(int)side].ShowLegendTextInToolTip = false;
				int iIndex = this.CrossHairCtrl[(int)side].GraphLines.Add(_MaxOffsideArea[(int)side]);
				this.CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagMaxOffsideArea;

			}
			return _MaxOffsideArea[(int)side];
		}

		/// <summary>
		/// Gets the line showing minimal output of signal generator
		/// </summary>
		/// <param name="side">Side</param>
		/// <returns>Instance of GraphLine</returns>
		private GraphLine GetMinSignalLevel(Side side)
		{
			if (_MinSignalLevel[(int)side] == null)
			{
				_MinSignalLevel[(int)side] = new GraphLine();
				InSituCrosshairControl ucl = this.CrossHairCtrl[(int)side];
				ZalleRo.AppPlatform.Hipi.ITwoAssociationArray arr = _GeneratorNode[(int)side].GetLowerLimitSineMeasurement();
				_MinSignalLevel[(int)side] = ConvertDbSplResponse2DbHlGraphLine(side, arr, true, true);
				// The fill runs from the generator's lower limit down to the smaller end of the y
				// axis.
				_MinSignalLevel[(int)side].AreaBoundsLine = ConstantGraphLine(ucl, Math.Min(ucl.YAxis.RangeStart, ucl.YAxis.RangeEnd));
				_MinSignalLevel[(int)side].AreaBoundsLine.DrawMode = GraphLine.DrawModeType.FillArea;
				_MinSignalLevel[(int)side].AreaBoundsLine.ShowLegendTextInToolTip = false;
				//add creajeshons
				_MinSignalLevel[(int)side].ColorPen = Color.FromArgb(100, Color.Gray);
				_MinSignalLevel[(int)side].ColorFill = Color.FromArgb(10, Color.DarkGray);
				_MinSignalLevel[(int)side].ColorFill2 = Color.FromArgb(120, Color.DarkGray);
				_MinSignalLevel[(int)side].DrawMode = GraphLine.DrawModeType.FillAreaGrayscale;
				_MinSignalLevel[(int)side].ShowLegendTextInToolTip = false;
				int iIndex = this.CrossHairCtrl[(int)side].GraphLines.Add(_MinSignalLevel[(int)side]);
				this.CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagMinSignalLevel;
			}
			return _MinSignalLevel[(int)side];
		}

		/// <summary>
		/// Gets the area between 100 dB HL line and upper limit signal generator output level
		/// </summary>
		/// <param name="side">Side</param>
		/// <returns>Instance of GraphLine</returns>
		private GraphLine GetExtendedArea(Side side)
		{
			if (_ExtendedArea[(int)side] == null)
			{
				bool bNeedExt = false;
				// Reuses, and if needed creates and adds, the max signal level line for the same
				// side.
				GraphLine gl = GetMaxSignalLevel(side);
				DataPointArray arr = gl.DataPoints;
				DataPointArray modArr = new DataPointArray();
				for (int i = 0; i < arr.Count; i++)
				{				
					DataPoint pt = arr[i];
					// Points at or below the limit are clamped onto it, so the filled area is only
					// the part of the max-level curve that lies above ExtendedLimit. The cast
					// truncates Y, so a value such as 100.7 with a limit of 100 counts as not
					// above it here, while the neighbour checks below compare the untruncated
					// values.
					if ((int)pt.Y <= ExtendedLimit)
					{
						if (i > 0)
						{
							DataPoint prevPoint = arr[i - 1];
							if (prevPoint.Y > ExtendedLimit)
							{
								//add starting point
								modArr.Add(new DataPoint(arr[i - 1].X + (arr[i - 1].Y - ExtendedLimit) / (arr[i - 1].Y - pt.Y) * (pt.X - arr[i - 1].X), ExtendedLimit));
							}
						}
						// add line
						modArr.Add(new DataPoint(pt.X, ExtendedLimit));
						if (i < arr.Count - 1)
						{
							DataPoint nextPoint = arr[i + 1];
							if (nextPoint.Y > ExtendedLimit)
							{
								//add ending point
								modArr.Add(new DataPoint(pt.X + (ExtendedLimit - pt.Y) / (arr[i + 1].Y - pt.Y) * (arr[i + 1].X - pt.X), ExtendedLimit));
							}
						}
					}
					else
					{
						//area > 100 dB HL exists switch on the feature
						bNeedExt = true;
						modArr.Add(pt);
					}
				}
				// If no point lies above the limit, nothing is added to the chart and the field
				// stays null, so every later call rescans the max-level line and still returns
				// null.
				if (bNeedExt)
				{
					//create new gl
					_ExtendedArea[(int)side] = new GraphLine();
					_ExtendedArea[(int)side].DataPoints = modArr;
					_ExtendedArea[(int)side].AreaBoundsLine = ConstantGraphLine(this.CrossHairCtrl[(int)side], ExtendedLimit);
					_ExtendedArea[(int)side].AreaBoundsLine.DrawMode = GraphLine.DrawModeType.FillArea;
					_ExtendedArea[(int)side].ColorPen = Color.FromArgb(50, Color.White);
					_ExtendedArea[(int)side].ColorFill = Color.FromArgb(120, side == Side.Left ? SideColor.GetLeft() : SideColor.GetRight());
					_ExtendedArea[(int)side].ColorFill2 = Color.FromArgb(20, side == Side.Left ? SideColor.GetLeft() : SideColor.GetRight());
					_ExtendedArea[(int)side].DrawMode = GraphLine.DrawModeType.FillAreaGrayscale;
					_ExtendedArea[(int)side].TextToolTip = "";
					_ExtendedArea[(int)side].TextLegend = GuiStrings.GetString("Paliogram.ExtendedRange");
					int iIndex = this.CrossHairCtrl[(int)side].GraphLines.Add(_ExtendedArea[(int)side]);
					_ExtendedArea[(int)side].ShowLegendTextInToolTip = false;
					//make it ready for the show
					this.CrossHairCtrl[(int)side].GraphLines[iIndex].Tag = TagExtendedArea;
				}
			}
			return _ExtendedArea[(int)side];
		}
		#endregion

	}
}
