/*
 * Manages the per-ear in-situ audiogram data shown in the form. It fills each side's vent combo
 * box from the hearing instrument's vent options and the stored acoustic coupling. It builds
 * tagged threshold, UCL and simulated graph lines on each side's crosshair graph control, and
 * copies edited curves and response limits back into the patient's in-situ audiogram. Graph lines
 * are created lazily by the Get methods and cached in per-side fields; InvalidateData and
 * DrawSignalBorders null those fields so the next Get call rebuilds them. InitAudiogram clears the
 * dirty flag after drawing, while RetrieveAudiogram writes back only dirty sides and then resets
 * the per-side flags.
 */
namespace ZalleRo.FittingApp.Fentanix
{
	#region ... using ...

	using System;
	using System.Collections;
	using System.Drawing;
	using DevExpress.XtraEditors;
    using System.Windows.Forms;
    using ZalleRo.AppFramework;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.AppFramework.GUIResource;
    using ZalleRo.AppPlatform;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.Hipi;
    using ZalleRo.AppPlatform.SoundScenes;

	#endregion

	public partial class FormInsituAudiometry : ZalleRo.AppPlatform.GuiFramework.FormBase, IMessageFilter
	{
        #region ...vent settings...

        /// <summary>
        /// Fills one side's vent combo with the sorted vents of the current vent category, plus an
        /// AO entry and a foam ear tip entry where they apply. It picks the selection from the
        /// in-situ state, then stores category, vent and AO state for the next call.
        /// </summary>
        void InitVent(Side side)
        {
            // With no generator node the side cannot be measured, so its combo is disabled and
            // left unfilled.
            if (_GeneratorNode[side] == null)
            {
                cbVent[side].Enabled = false;
                return;
            }
            cbVent[side].Enabled = true;

            AcousticalCouplingParameters parameters = FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters;
            IHiSelectionInfo hi = CommonData.CurrentHiSelectionInfo[side];
            // The category is derived from an open-ear hook, slim or extra-slim style and the
            // receiver; it limits which vents are offered and is compared with the previous
            // category when mapping the selection.
            VentCategory ventCategory = VentClassification.GetVentCategory(parameters.Hook == Hook.OpenEar, hi.Style == Style.Slim, hi.Style == Style.ExtraSlim, parameters.Receiver);

            VentClassification vc = new VentClassification(hi.AcousticalCouplingParametersInfo.Vents);
            IEnumValueRange range = new EnumValueRange(vc.GetSortedVentValueRange(ventCategory));

            ArrayList ventEntries = new ArrayList(2);


            string name;
            // Each entry is inserted at index 0, so the combo lists the sorted range in reverse: a
            // range A, B, C ends up as C, B, A.
            foreach (string return_value in range.Values)
            {
                // Display text comes from the "Vent.<value>" resource and the value from
                // Enum.Parse, so every range value must be a Vent member name or Parse throws.
                name = GuiStrings.GetString("Vent." + return_value);
                Vent value = (Vent)Enum.Parse(typeof(Vent), return_value);

                ventEntries.Insert(0, new ListEntry(name, value));
            }

            VentCategory aoVentCategory = VentCategory.None;
            AcousticParamsInfo ventComparer = new AcousticParamsInfo(side, hi);
            // The AO vent category follows the coupling's current vent: the XRec check runs first,
            // then the slim check, and anything else counts as plain AoV.
            if (ventComparer.GetIsAovXRecVent(parameters.Vent))
            {
                aoVentCategory = VentCategory.AoVXRec;
            }
            else if (ventComparer.GetIsAovSlimVent(parameters.Vent))
            {
                aoVentCategory = VentCategory.AoVSlim;
            }
            else
            {
                aoVentCategory = VentCategory.AoV;
            }
            Vent aov = Vent.NotDefined;
            IFittingNode node = FittingUtils.CurrentPatient.GetCurrentFitting(side);
            // Plain AoV takes the node's AO vent directly; the other categories need AovMass, and
            // without it aov stays NotDefined.
            if (aoVentCategory == VentCategory.AoV)
            {
                aov = node.GetAcousticOptimizedVent();
            }
            else if (parameters.AovMass != null)
            {
                aov = node.GetAcousticOptimizedVentForFittingAOV(aoVentCategory, (double)parameters.AovMass);
            }

            //If AO vent was selected then add item AO
            if (parameters.AovEnabled || parameters.AovSelected)
            {
                // The AO entry goes on top of the list and carries the AoVent field as its value
                // rather than a Vent, which is why later code tests the selected value for int.
                if (parameters.AovMass != null)
                {
                    ventEntries.Insert(0,new ListEntry(GuiStrings.GetString(TagAOV), this.AoVent));
                }
            }

            // Slim style gets no foam ear tip entry; for other styles it is appended after the
            // vents.
            if (hi.Style != Style.Slim)
            {
                ventEntries.Add(new ListEntry(GuiStrings.GetString(TagFoamEarTip), FoamEarTipVent));
            }

            Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram;
            InSituMeasurement audioInsitu = audi.InSituMeasurement;

            Vent ventValue = Vent.NotDefined;
            
            // if not measured in-situ then set up AO vent control (if AO enabled) or 'normal' vent control
            if (audi.AC == null && audi.UCL== null)
            { 
                if(parameters.AovSelected)
                {
                    //AO vent selected
                    ventValue = aov;
                    InitComboBox(cbVent[side], ventEntries, AoVent);
                }
                else
                {
                    //manual vent selected
                    ventValue = parameters.Vent;
                    InitComboBox(cbVent[side], ventEntries, ventValue);
                }
            }
            // if instant fitted then set up vent for not measured in-situ
            else if (audioInsitu == InSituMeasurement.Instant_Fitting)
            { 
                // After instant fitting the combo shows the foam ear tip entry while the stored
                // previous vent becomes default(Vent).
                ventValue = default(Vent);
                InitComboBox(cbVent[side], ventEntries, FoamEarTipVent);
            }
            //else measured in-situ
            else 
            {
                //if AO and measured in-situ ao vent is selected then set AO vent
                if (parameters.AovEnabled && audi.InSituAovEnabled && aov != Vent.NotDefined)
                { 
                    ventValue = aov;
                    InitComboBox(cbVent[side], ventEntries, AoVent);
                }
                else
                {
                    //check vent category does not changed during S&R switch and if changed select correct in situ vent
                    if (cbVent[side].SelectedValue == null)
                    {
                        // On first fill the combo has no selection, so the vent stored with the
                        // in-situ measurement is used.
                        ventValue = audi.InSituMeasurementVent;
                    }
                    else if (cbVent[side].SelectedValue is int && ((int)cbVent[side].SelectedValue == AoVent))
                    {
                        ventValue = parameters.Vent; //change AO to manual vent used during 'base' measurement
                    }
                    else
                    {
                        // Any other selection is a Vent value from an earlier fill of this combo.
                        ventValue = (Vent)cbVent[side].SelectedValue;
                    }
                    // GetXRefVent maps the chosen vent from the previous call's category into the
                    // current one, so a category change during the switch still selects a vent
                    // from the new list.
                    ventValue = GetXRefVent(ventCategory, _PreviousVentCategory[side], ventValue);
                    InitComboBox(cbVent[side], ventEntries, ventValue);
                }
            }

            // These per-side values let the next InitVent call see what category, vent and AO
            // state were last in use.
            _PreviousVentCategory[side] = ventCategory;
            _PreviousVent[side] = ventValue;
            _PreviousAvoEnabled[side] = audi.InSituAovEnabled;
        }

        /// <summary>
        /// Binds entries to the combo, with each entry's Key as display text and Value as item
        /// value, then selects selectedValue, falling back to the first entry. An empty list
        /// returns at once and leaves the combo's items and enabled state unchanged.
        /// </summary>
        void InitComboBox(System.Windows.Forms.ComboBox cb, ArrayList entries, object selectedValue)
        {
            if (entries.Count < 1)
            {
                return;
            }
            cb.BeginUpdate();
            cb.Enabled = true;
            cb.DataSource = entries;
            // A valid index is set before the value lookup; if selectedValue matches no entry,
            // SelectedIndex can end up at -1, which the check below resets to 0.
            cb.SelectedIndex = 0;
            cb.DisplayMember = "Key";
            cb.ValueMember = "Value";
            if (selectedValue != null)
            {
                cb.SelectedValue = selectedValue;
            }

            if (cb.SelectedIndex < 0)
            {
                cb.SelectedIndex = 0;
            }
            cb.EndUpdate();
            // The drop-down height is set to the entry count, so the full list shows at once; the
            // count is at least one here.
            cb.MaxDropDownItems = entries.Count;
        }
        #endregion

        #region ...Init/Refresh controls...

        void RefreshControls()
        {
            // Both sides are repainted, not only the one that changed.
            CrossHairCtrl[Side.Left].Refresh();
            CrossHairCtrl[Side.Right].Refresh();
        }

        /// <summary>
        /// Checks each optional-frequency box whose Tag string is in the current HI node's
        /// additional in-situ frequencies, and clears the others.
        /// </summary>
        void InitOptionalFrequenciesCtrls()
        {
			ICurrentHiNode currentHiNode = FittingUtils.CurrentPatient.GetCurrentHiNode();

            foreach (ZalleRo.AppPlatform.Gui.CheckBox cb in this.OptionalFrequencies)
            {
                cb.Checked = currentHiNode.AdditionalInsituFrequencies.Contains((string)cb.Tag);				
            }

            // restore additional f for in-situ display on frequency ruler
            DrawFrequencyMarkers();
        }
        
        void EnableCrosshairCtrl(bool enable)
        {
            // Index 0 and 1 address the two sides.
            this.CrossHairCtrl[0].Enabled = enable;
            this.CrossHairCtrl[1].Enabled = enable;
        }
        #endregion

        #region ...enable controls...
        /// <summary>
        /// Per-side vent combos follow enable only when that side has a generator node; shared
        /// controls follow enable when at least one side has one.
        /// </summary>
        void EnableControls(bool enable)
        {
            bool leftEnable = (_GeneratorNode[0] == null ? false : enable);
            bool rightEnable = (_GeneratorNode[1] == null ? false : enable);

            bool enable2 = (_GeneratorNode[0] == null && _GeneratorNode[1] == null ? false : enable);
            // enableData ignores the enable argument: extended range and the signal indicator stay
            // enabled while either side has a generator, except that extended range is off during
            // talk-to-client.
            bool enableData = (_GeneratorNode[0] == null && _GeneratorNode[1] == null ? false : true);


            audiogramSelector.Enabled = enable2;
            btTalkToClient.Enabled = enable2;
            this.checkExtendedRange.Enabled = this._bTalkToClient ? false : enableData;
            this.SignalIndicator.Enabled = enableData;


            this.cbVent[0].Enabled = leftEnable;
            this.cbVent[1].Enabled = rightEnable;

            // optional frequencies
            foreach (ZalleRo.AppPlatform.Gui.CheckBox cb in this.OptionalFrequencies)
            {
                // Optional frequency boxes apply only to the threshold (AC) graph type.
                cb.Enabled = (enable2 && this.audiogramSelector.SelectedGraphType == AudiogramControl.GraphTypes.AC );
            }
        }
        #endregion
        #region get/retrieve data
        /// <summary>
        /// Removes every graph line except the simulated HTL, simulated UCL and temporary HTL
        /// lines, then nulls the cached line fields so the Get methods rebuild them.
        /// </summary>
        void InvalidateData(Side side)
        {
            int count = this.CrossHairCtrl[(int)side].GraphLines.Count;
            int i = 0;

            // The loop runs once per original line, but i advances only past kept lines, because
            // RemoveAt shifts the next line into slot i. Lines [SimHtl, Htl, Ucl]: i=0 is kept,
            // Htl at 1 is removed, Ucl shifts to 1 and is removed, leaving SimHtl.
            for (int j = 0; j < count; j++)
            {
                if ((this.CrossHairCtrl[(int)side].GraphLines[i].Tag).ToString() == TagSimHtlCurve)
                {
                    // nop
                    i++;
                }
                else if ((this.CrossHairCtrl[(int)side].GraphLines[i].Tag).ToString() == TagSimUclCurve)
                {
                    // nop
                    i++;
                }
                else if ((this.CrossHairCtrl[(int)side].GraphLines[i].Tag).ToString() == TagTempHtl)
                {
                    //nop
                    i++;
                }
                else
                {
                    this.CrossHairCtrl[(int)side].GraphLines[i].DataPoints.Clear();
                    this.CrossHairCtrl[(int)side].GraphLines.RemoveAt(i);
                }
            }

            _Htl[side] = null;
            _Ucl[side] = null;
            _Ac[side] = null;
            _ConvUcl[side] = null;
            _FreqMarkers[side] = null;
            _MandatoryFreqMarkers[side] = null;
            _MaxOffsideArea[side] = null;
            _MinSignalLevel[side] = null;
            _ExtendedArea[side] = null;
            _MaxSignalLevel[side] = null;
        }

        /// <summary>
        /// Copies the first graph line tagged as HTL or UCL into a new measurement, with X as
        /// frequency keys and Y as level values. An empty line yields null.
        /// </summary>
        AudiogramMeasurement RetrieveCurve(Side side, CurveType curveType)
        {
            int index = -1;
            for (int i = 0; i < this.CrossHairCtrl[(int)side].GraphLines.Count; i++)
            {
                string tagValue =  (curveType == CurveType.HTL) ? TagHtlCurve : TagUclCurve;
                if ((String)this.CrossHairCtrl[(int)side].GraphLines[i].Tag == tagValue)
                {
                    index = i;
                    break;
                }
            }

            AudiogramMeasurement measurement = null;
            DataPointArray dataPoints = this.CrossHairCtrl[(int)side].GraphLines[index].DataPoints;
            if (dataPoints.Count > 0)
            {
                measurement = new AudiogramMeasurement(AppFramework.BusinessTypes.DataSource.GuiControl, new FrequencyResponse(dataPoints.Count), new MeasurementConditions());
                for (int i = 0; i < dataPoints.Count; i++)
                {
                    measurement.Points.Key[i] = dataPoints[i].X;
                    measurement.Points.Value[i] = dataPoints[i].Y;
                }
            }
            return measurement;
        }

        AudiogramMeasurement UpdateMeasurement(Side side, AudiogramMeasurement m, CurveType curveType)
        {

            // The graph replaces the stored measurement only for a dirty side that has a
            // generator; otherwise the measurement passed in is returned unchanged.
            if (_IsDirty[side] && _GeneratorNode[side] != null)
            {
                
                m = RetrieveCurve(side, curveType);
            }
            return m;
        }

        void RetrieveAudiogramControl(Side side, Audiogram audi)
        {
            // Threshold and UCL measurements are replaced first, because the response limits below
            // are attached to them and are skipped when they are null.
            audi.AC = UpdateMeasurement(side, audi.AC, CurveType.HTL);
            // Update UCL measurement
            audi.UCL = UpdateMeasurement(side, audi.UCL, CurveType.UCL);

            if (audi.AC != null)
            {
                audi.AC.UseForPrecalculation = this.cbUseForPrecalculation[(int)side].Checked;
                // The limits are read back from point symbols on the cached lines, so they reflect
                // what the graph currently marks.
                audi.AC.NeverRespondsLimit = (FrequencyResponse)UpdateNoResponse(side, GetHtl(side), CurveType.HTL);
                audi.AC.AlwaysRespondsLimit = (FrequencyResponse)UpdateAlwaysResponse(side, GetHtl(side), CurveType.HTL);
            }

            if (audi.UCL != null)
            {
                audi.UCL.NeverRespondsLimit = (FrequencyResponse)UpdateNoResponse(side, GetUcl(side), CurveType.UCL);
                audi.UCL.AlwaysRespondsLimit = (FrequencyResponse)UpdateAlwaysResponse(side, GetUcl(side), CurveType.UCL);
            }
        }

        /// <summary>
        /// Collects the points of a line carrying the no-response symbol into a FrequencyResponse,
        /// counting first so the result is sized exactly and then filling in graph order. HTL uses
        /// the side-specific symbol and UCL the generic one; five points with two NoResponseLeft
        /// symbols give a two-entry response.
        /// </summary>
        FrequencyResponse UpdateNoResponse(Side side, GraphLine data, CurveType curve)
        {
            GraphLine.DataPointSymbols noResponse = GraphLine.DataPointSymbols.NoResponse;
            if(curve == CurveType.HTL)
            {
                noResponse = (side == Side.Left ? GraphLine.DataPointSymbols.NoResponseLeft : GraphLine.DataPointSymbols.NoResponseRight);
            }
            int j = 0;
            for (int i = 0; i < data.DataPoints.Count; i++)
            {
                DataPoint dataPoint = data.DataPoints[i];
                if (dataPoint.Symbol == noResponse)
                {
                    j++;
                }
            }

            FrequencyResponse no = new FrequencyResponse(j);

            int k = 0;
            for (int i = 0; i < data.DataPoints.Count; i++)
            {
                DataPoint dataPoint = data.DataPoints[i];
                if (dataPoint.Symbol == noResponse)
                {
                    no.Key[k] = data.DataPoints[i].X;
                    no.Value[k] = data.DataPoints[i].Y;
                    k++;
                }
            }
            return no;
        }

        /// <summary>
        /// Same two-pass collection as UpdateNoResponse, but for the always-response symbol, which
        /// is side-specific for HTL and generic for UCL.
        /// </summary>
        FrequencyResponse UpdateAlwaysResponse(Side side, GraphLine data, CurveType curve)
        {
            GraphLine.DataPointSymbols alwaysResponse = GraphLine.DataPointSymbols.AlwaysResponse;
            if (curve == CurveType.HTL)
            {
                alwaysResponse = (side == Side.Left ? GraphLine.DataPointSymbols.AlwaysResponseLeft : GraphLine.DataPointSymbols.AlwaysResponseRight);
            }

            int j = 0;
            for (int i = 0; i < data.DataPoints.Count; i++)
            {
                DataPoint dataPoint = data.DataPoints[i];
                if (dataPoint.Symbol == alwaysResponse)
                {
                    j++;
                }
            }

            FrequencyResponse always = new FrequencyResponse(j);

            int k = 0;
            for (int i = 0; i < data.DataPoints.Count; i++)
            {
                DataPoint dataPoint = data.DataPoints[i];
                if (dataPoint.Symbol == alwaysResponse)
                {
                    always.Key[k] = data.DataPoints[i].X;
                    always.Value[k] = data.DataPoints[i].Y;
                    k++;
                }
            }
            return always;
        }

        /// <summary>
        /// Writes a dirty side's graph data and vent into the stored in-situ audiogram and updates
        /// the diagnostics; clean sides are skipped entirely.
        /// </summary>
        void RetrieveAudiogram(Side side)
        {
            if (!_IsDirty[side])
            {
                return;
            }

            Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram;

            RetrieveAudiogramControl(side, audi);
            RetrieveVent(side, audi);

            // The creation time is stamped only once, when InitAudiogram flagged it, and the flag
            // is cleared so later saves only move the modification time.
            if (_SetCreationTime[(int)side])
            {
                audi.CreationTime = DateTime.Now;
                _SetCreationTime[(int)side] = false;
            }

            // This also runs right after the creation stamp, so a new audiogram gets both times.
            if (audi.IsCreationTimeSet())
            {
                audi.ModificationTime = DateTime.Now;
            }


            FittingUtils.CurrentPatient.UpdateDiagnostics(side);

            if (_IsPrecalculation[side])
            {
                // The precalculation command flag is raised only for sides marked for
                // precalculation, and that mark is cleared together with the dirty flag.
                CommonData.FacadeRoot.SetFlags(ZalleRo.AppFramework.GUIResource.Command.Precalculation, side);
            }
            _IsDirty[side] = false;
            _IsPrecalculation[side] = false;
        }
        
        /// <summary>
        /// Loads one side's audiogram into the graph, flags a creation-time stamp when there are no
        /// measurements or no creation time, and clears the dirty flag so just-loaded data is not
        /// written back.
        /// </summary>
        void InitAudiogram(Side side)
        {
            Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram;

            if (audi.MeasurementCount <= 0 || !audi.IsCreationTimeSet()) 
            { 
                _SetCreationTime[side] = true; // (from old elroto-gui)
            }
            InitAudiogramControl(side);

            _IsDirty[side] = false;
        }

        void InitAudiogramControl(Side side)
        {
            // Old lines must be removed and caches nulled first, otherwise the Get calls below
            // would return stale lines instead of rebuilding from the stored audiogram.
            InvalidateData(side);

            DrawAC(side);
            DrawConvUcl(side);

            // AC and ConvUcl are drawn even without a generator node; the editable lines, markers
            // and borders below need one.
            if (_GeneratorNode[side] == null)
            {
                ((System.Windows.Forms.Control)CrossHairCtrl[side]).Enabled = false;
                return;
            }

            CrossHairCtrl[side].LegendSelectEnabled = false;
            CrossHairCtrl[side].LegendMultiLine = true;
            CrossHairCtrl[side].LegendAnchor = side == Side.Left ? GraphControl.LegendAnchors.TopLeft : GraphControl.LegendAnchors.TopRight;
            CrossHairCtrl[side].LegendFloating = true;

            // These calls build and add the lines as a side effect; their return values are not
            // needed here.
            GetHtl(side);
            GetUcl(side);
            GetSimHtl(side);
            GetSimUcl(side);

            DrawFrequencyMarkers(side);
            DrawSignalBorders((int)side);

            // The line the user edits is the simulated HTL when the side is simulated, else the
            // measured HTL.
            CrossHairCtrl[side].SelectedGraphLine = IsSimulated(side) ? GetSimHtl(side) : GetHtl(side);

            // The crosshair starts at the next frequency and level from the automatic sequence;
            // _CurrentFrequency is shared, so the side initialized last sets it.
            _CurrentFrequency = _Automatic.NextFrequency(side, Keys.A);

            CrossHairCtrl[side].X = _CurrentFrequency;
            CrossHairCtrl[side].Y = _Automatic.NextLevel(side, _CurrentFrequency);

        }

        /// <summary>
        /// Rebuilds the four signal border lines: each old line is removed and its cache nulled
        /// before the matching Get call creates a new one.
        /// </summary>
        void DrawSignalBorders(int side)
        {
            if (_GeneratorNode[side] == null)
            {
                return;
            }

            RemoveGraphLine(side, TagMaxSignalLevel);
            RemoveGraphLine(side, TagMaxOffsideArea);
            RemoveGraphLine(side, TagExtendedArea);
            RemoveGraphLine(side, TagMinSignalLevel);

            _MaxSignalLevel[side] = null;
            _MaxOffsideArea[side] = null;
            _ExtendedArea[side] = null;
            _MinSignalLevel[side] = null;

            GetMaxSignalLevel((Side)side);
            GetMaxOffsideArea((Side)side);
            GetExtendedArea((Side)side);
            GetMinSignalLevel((Side)side);
        }

        /// <summary>
        /// Removes only the first line with the tag; the break is also needed because RemoveAt
        /// shifts later indexes.
        /// </summary>
        void RemoveGraphLine(int side, string tag)
        {
            for (int i = 0; i < this.CrossHairCtrl[side].GraphLines.Count; i++)
            {
                if ((String)this.CrossHairCtrl[side].GraphLines[i].Tag == tag)
                {
                    this.CrossHairCtrl[side].GraphLines[i].DataPoints.Clear();
                    this.CrossHairCtrl[side].GraphLines.RemoveAt(i);
                    break;
                }
            }
        }


        /// <summary>
        /// Returns the hearing threshold level line of the selected ear (left or right).
        /// Refer to <see cref="Side"/> for possible parameter.
        /// </summary>

        public GraphLine GetHtl(Side side)
        {
            // Creates the threshold line on first use: blue for left and red for right at alpha
            // 200, with points from the stored AC snapped to the grid and tagged so RetrieveCurve
            // and InvalidateData can find it.
            if (_Htl[side] == null)
            {
                _Htl[side] = new GraphLine();
                _Htl[side].DataPointSymbol = side == Side.Left ? GraphLine.DataPointSymbols.ThresholdLeft : GraphLine.DataPointSymbols.ThresholdRight;
                _Htl[side].ColorPen = side == Side.Left ? Color.FromArgb(200, Color.Blue) : Color.FromArgb(200, Color.Red);
                _Htl[side].DataPointFillColor = Color.Transparent;

                Audiogram audi = FittingUtils.CurrentPatient.GetDiagnostics(side).InSituAudiogram;

                if (audi.AC != null)
                {
                    for (int i = 0; i < audi.AC.Points.Count; i++)
                    {
                        DataPoint dataPoint = CrossHairCtrl[side].SnapToGrid(new DataPoint(audi.AC.Points.Key[i], audi.AC.Points.Value[i]));
                        // Each point's symbol marks whether its frequency is also in the stored
                        // always-response or never-response limits.
                        dataPoint.Symbol = GetHtlSymbol(side, dataPoint, audi);

                        _Htl[side].DataPoints.Add(dataPoint);
                    }
                }

                int index = CrossHairCtrl[side].GraphLines.Add(_Htl[side]);
                this.CrossHairCtrl[side].GraphLines[index].Tag = TagHtlCurve;
            }

            // The legend is set on every call once points exist, so it appears after the first
            // point is added to an empty line.
            if (_Htl[side].DataPoints.Count > 0)
            {
                _Htl[side].TextLegend = GuiStrings.GetString("Paliogram.InSituHTL");
            }

            return _Htl[side];
        }
        /// <summary>
        /// Matches the point's frequency against each limit point after snapping it to the same
        /// grid. Always-response is checked before never-response, so a frequency in both limits
        /// gets the always-response symbol; no match keeps the side's threshold symbol.
        /// </summary>
        GraphLine.DataPointSymbols GetHtlSymbol(Side side, DataPoint dp, Audiogram audi)
        {
            GraphLine.DataPointSymbols ret = (side == Side.Left ? GraphLine.DataPointSymbols.ThresholdLeft : GraphLine.DataPointSymbols.ThresholdRight);
            double x = dp.X;

            if (audi.AC != null)
            {
                for (int i = 0; i < audi.AC.AlwaysRespondsLimit.Count; i++)
                {
                    DataPoint data = CrossHairCtrl[side].SnapToGrid(new DataPoint(audi.AC.AlwaysRespondsLimit.Key[i], audi.AC.AlwaysRespondsLimit.Value[i]));
                    if (data.X == x)
                    {
                        return side == Side.Left ? GraphLine.DataPointSymbols.AlwaysResponseLeft : GraphLine.DataPointSymbols.AlwaysResponseRight;
                    }
                }

                for (int i = 0; i < audi.AC.NeverRespondsLimit.Count; i++)
                {
                    DataPoint data = CrossHairCtrl[side].SnapToGrid(new DataPoint(audi.AC.NeverRespondsLimit.Key[i], audi.AC.NeverRespondsLimit.Value[i]));
                    if (data.X == x)
                    {
                        return side == Side.Left ? GraphLine.DataPointSymbols.NoResponseLeft : GraphLine.DataPointSymbols.NoResponseRight;
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Same matching as GetHtlSymbol for UCL points, using the generic symbols, with the UCL
        /// symbol as the default.
        /// </summary>
        GraphLine.DataPointSymbols GetUclSymbol(Side side, DataPoint dp, Audiogram audi)
        {
            GraphLine.DataPointSymbols ret = GraphLine.DataPointSymbols.Ucl;
            double x = dp.X;

            if (audi.UCL != null)
            {
                for (int i = 0; i < audi.UCL.AlwaysRespondsLimit.Count; i++)
                {
                    DataPoint data = CrossHairCtrl[side].SnapToGrid(new DataPoint(audi.UCL.AlwaysRespondsLimit.Key[i], audi.UCL.AlwaysRespondsLimit.Value[i]));
                    if (data.X == x)
                    {
                        return GraphLine.DataPointSymbols.AlwaysResponse;
                    }
                }

                for (int i = 0; i < audi.UCL.NeverRespondsLimit.Count; i++)
                {
                    DataPoint data = CrossHairCtrl[side].SnapToGrid(new DataPoint(audi.UCL.NeverRespondsLimit.Key[i], audi.UCL.NeverRespondsLimit.Value[i]));
                    if (data.X == x)
                    {
                        return GraphLine.DataPointSymbols.NoResponse;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates the simulated threshold line on first use, green on both sides with white-filled
        /// points and no initial data; its tag keeps it through InvalidateData, and the legend
        /// appears once it has points.
        /// </summary>
        public GraphLine GetSimHtl(Side side)
        {
            if (_SimHtl[(int)side] == null)
            {
                _SimHtl[(int)side] = new GraphLine();
                _SimHtl[(int)side].DataPointSymbol = side == Side.Left ? GraphLine.DataPointSymbols.ThresholdLeft : GraphLine.DataPointSymbols.ThresholdRight;
                _SimHtl[(int)side].ColorPen = side == Side.Left ? Color.FromArgb(200, Color.Green) : Color.FromArgb(200, Color.Green);
                _SimHtl[(int)side].DataPointFillColor = Color.White;
                int index = CrossHairCtrl[side].GraphLines.Add(_SimHtl[side]);
                this.CrossHairCtrl[side].GraphLines[index].Tag = TagSimHtlCurve;
            }

            if ((_SimHtl[side].DataPoints.Count > 0))
            {
                _SimHtl[(int)side].TextLegend = GuiStrings.GetString("Paliogram.SimulatedHTL");
            }
            return _SimHtl[(int)side];
        }
        #endregion
	}
}
