/*
 * Chooses the next frequency and the starting level for HTL and UCL measurements on a
 * FormInsituAudiometry screen. InsituAudiogramAutomatic builds frequency lists from the configured
 * mandatory frequencies, plus the checked optional-frequency boxes for HTL. It steps through these
 * lists with the arrow keys, or with the A key in an automatic order that goes from 1 kHz upward
 * and then back down. NextLevel hands off to InsituHtl or InsituUcl according to the screen's
 * curve selection. Both try an existing point on the current curve first, then a conventional
 * audiogram curve, then further fallbacks. _LastUsedIndex is the only state carried between
 * automatic HTL calls, and Init resets it.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Automatic version of InsituAudiometry
    /// </summary>
    public class InsituAudiogramAutomatic
    {
        #region variables

        /// <summary>
        /// Built with a reference back to this object so they can use GetAcLevel for their fallback
        /// levels.
        /// </summary>
        private InsituHtl Htl;
        private InsituUcl Ucl;

        private FormInsituAudiometry screen;

        // position inside the list of automatically chosen frequencies
        private int _LastUsedIndex = -1;

        #endregion variables

        public InsituAudiogramAutomatic(FormInsituAudiometry form)
        {
            Htl = new InsituHtl(form, this);
            Ucl = new InsituUcl(form, this);
            screen = form;
        }

        /// <summary>
        /// Initializes all automatic types
        /// </summary>
        /// <param name="side"></param>
        public void Init(Side side)
        {
            // With the crosshair at 0, the next Right key press lands on the lowest listed
            // frequency.
            _LastUsedIndex = -1;
            ((CrosshairControl)screen.CrossHairCtrl[(int)side]).X = 0;
        }

        /// <summary>
        /// Returns Is the current Task HTL?
        /// </summary>
        private bool IsHtl
        {
            get
            {
                // Any curve selection other than HTL is treated as UCL by NextFrequency and
                // NextLevel.
                if (screen.CurveSelection != FormInsituAudiometry.CurveType.HTL)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Do we want automatic measurement ?
        /// </summary>
        private bool IsAutomatic
        {
            get
            {
                return ChinookConfig.InsituAudiometryIsAutomaticMode;
            }
        }

        /// <summary>
        /// Returns the next or previous frequency depending, on which key is pressed
        /// By searching through the Manual Arraylist for mandatory and optional frequencies for 
        /// HTL and/or UCL
        /// </summary>
        /// <param name="side"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public int NextFrequency(Side side, Keys key)
        {
            // the current frequency
            int current = (int)((CrosshairControl)screen.CrossHairCtrl[(int)side]).X;

            // Null only when the configuration returns no mandatory frequencies; the crosshair
            // then stays where it is.
            ArrayList listManual =
                MandatoryAndOptionalFrequenciesManual(IsHtl);

            // if no valid frequencies are found
            if (listManual == null)
            {
                return current;
            }

            // Returned only for keys other than Right, Left and A; those three branches overwrite
            // it or return directly.
            int next = IsHtl ? 1000 : 500;

            if (key == Keys.Right)
            {
                #region PageDown
                // fall back value
                int last = listManual.Count - 1;
                // Right returns the first listed frequency above the current one, e.g. list 250,
                // 500, 1000, 2000 at 500 gives 1000; at 2000 nothing is higher, so the highest
                // entry is returned.
                next = (int)listManual[last];

                foreach (int i in listManual)
                {
                    if (i > current)
                    {
                        return i;
                    }
                }
                #endregion PageDown
            }
            else if (key == Keys.Left)
            {
                #region PageUp

                // fall back value
                int last = listManual.Count - 1;
                // Left scans downward for the first frequency below the current one, e.g. at 1000
                // it gives 500; at 250 it falls back to the lowest entry.
                next = (int)listManual[0];

                for (int i = last; i >= 0; i--)
                {
                    int k = (int)listManual[i];
                    if (k < current)
                    {
                        return k;
                    }
                }
                #endregion PageUp
            }
            else if (key == Keys.A)
            {
                if (IsHtl)
                {
                    // HTL walks the automatic scan order, while UCL walks the ascending manual
                    // list.
                    return GetNextHtlFreqAutomatic(side, current);
                }
                else
                {
                    return GetNextUclFreqAutomatic(side, current, listManual);
                }
            }
            return next;
        }

        private int GetNextHtlFreqAutomatic(Side side, int freqCurrent)
        {
            // all chosen frequencies
            ArrayList listChosen = MandatoryAndOptionalFrequenciesAutomatic(IsHtl);

            // At the top of the scan, an HTL that the screen does not report as complete sends the
            // crosshair back to 1 kHz for the downward half.
            int highestFreq = GetHighestFreq(listChosen);

            // at the highest frequency, so returning back to 1 kHz
            if ((freqCurrent == highestFreq) && (!screen.IsHtlComplete((int)side)))
            {
                // do required backranging down to 1 kHz
                return 1000;
            }

            // Measured points come from the simulated curve in simulation mode and from the HTL
            // curve otherwise.
            GraphLine line = screen.IsSimulated(side)
                ? screen.GetSimHtl(side)
                : screen.GetHtl(side);

            // Returns the first frequency in scan order that has no point yet, and resets the
            // cycle index so cycling starts over once all are measured.
            foreach (int i in listChosen)
            {
                if (line.DataPoints.IndexOfValueX(i) < 0)
                {
                    _LastUsedIndex = -1; // reset
                    return i;
                }
            }

            // if the list pointer is not valid e.g. not initialized or at the end
            if (++_LastUsedIndex >= listChosen.Count)
            {
                // Once every frequency has a point, calls step through the scan order one entry at
                // a time, wrapping back to the first entry.
                _LastUsedIndex = 0;
            }

            int nextFreq = (int)listChosen[_LastUsedIndex];

            // but only for the 1 kHz case, because the start is here
            if ((freqCurrent == 1000) && (nextFreq == 1000))
            {
                // skip the 1kHz position, because we're currently here
                if (++_LastUsedIndex >= listChosen.Count)
                {
                    _LastUsedIndex = 0;
                }

                // 1 kHz appears twice in the scan order, e.g. 1000, 2000, 4000, 1000, 500, 250.
                // Landing on 1000 while already at 1000 moves one entry further.
                nextFreq = (int)listChosen[_LastUsedIndex];
            }

            return nextFreq;
        }

        private int GetNextUclFreqAutomatic(Side side, int freqCurrent, ArrayList listManual)
        {
            // The same source choice as HTL, taken from the UCL curves instead.
            GraphLine line = screen.IsSimulated(side)
                ? screen.GetSimUcl(side)
                : screen.GetUcl(side);

            // Unmeasured frequencies come first, in ascending order.
            foreach (int i in listManual)
            {
                if (line.DataPoints.IndexOfValueX(i) < 0)
                {
                    return i;
                }
            }

            int highestFreq = GetHighestFreq(listManual);
            int lowstFreq = GetLowestFreq(listManual);

            // Once all are measured, the highest frequency wraps to the lowest, e.g. 500, 1000,
            // 2000 at 2000 gives 500. Any other frequency moves to the next higher entry.
            if (freqCurrent == highestFreq)
            {
                return lowstFreq;
            }

            foreach (int i in listManual)
            {
                if (i > freqCurrent)
                {
                    return i;
                }
            }

            return freqCurrent;
        }

        /// <summary>
        /// Copies the configured mandatory HTL or UCL frequencies into a new ascending list, with
        /// no optional frequencies added.
        /// </summary>
        public ArrayList MandatoryFrequencies(bool bHtl)
        {
            int[] mfrequencies = null;

            if (bHtl)
            {
                mfrequencies = ChinookConfig.GetInsituAudiometryMandatoryHTLFrequencies();
            }
            else
            {
                mfrequencies = ChinookConfig.GetInsituAudiometryMandatoryUCLFrequencies();
            }

            ArrayList listManual = new ArrayList(mfrequencies.Length);

            for (int i = 0; i < mfrequencies.Length; i++)
            {
                listManual.Add(mfrequencies[i]);
            }

            listManual.Sort();

            return listManual;
        }

        public ArrayList MandatoryAndOptionalFrequenciesManual(bool bHtl)
        {
            int[] mfrequencies = null;

            if (bHtl)
            {
                mfrequencies = ChinookConfig.GetInsituAudiometryMandatoryHTLFrequencies();
            }
            else
            {
                mfrequencies = ChinookConfig.GetInsituAudiometryMandatoryUCLFrequencies();
            }

            // Null is passed on so callers can treat it as no frequencies at all.
            if (mfrequencies == null)
            {
                return null;
            }

            int allCount = mfrequencies.Length + screen.OptionalFrequencies.Count;
            ArrayList listManual = new ArrayList(allCount);

            for (int i = 0; i < mfrequencies.Length; i++)
            {
                listManual.Add(mfrequencies[i]);
            }

            if (bHtl)
            {
                // Optional boxes exist only for HTL; UCL uses the mandatory list alone.
                foreach (ZalleRo.AppPlatform.Gui.CheckBox cb in screen.OptionalFrequencies)
                {
                    // Each box's Tag holds its frequency as text and is parsed before Checked is
                    // tested, so an unchecked box with a non-numeric Tag still throws. A frequency
                    // that is both mandatory and checked appears twice.
                    int value = Convert.ToInt32(
                        (string)cb.Tag, NumberFormatInfo.InvariantInfo);

                    if (cb.Checked)
                    {
                        listManual.Add(value);
                    }
                }
            }

            listManual.Sort();

            return listManual;
        }

        public ArrayList OptionalFrequencies(bool bHtl)
        {
            ArrayList list = null;

            if (bHtl)
            {
                // For HTL, only the checked optional boxes are collected.
                int allCount = screen.OptionalFrequencies.Count;
                list = new ArrayList(allCount);

                foreach (ZalleRo.AppPlatform.Gui.CheckBox cb in screen.OptionalFrequencies)
                {
                    int value = Convert.ToInt32(
                        (string)cb.Tag, NumberFormatInfo.InvariantInfo);

                    if (cb.Checked)
                    {
                        list.Add(value);
                    }
                }
            }
            else
            {
                // UCL has no optional boxes, so its mandatory configured frequencies are returned
                // here.
                int[] mfreq = ChinookConfig.GetInsituAudiometryMandatoryUCLFrequencies();
                list = new ArrayList(mfreq.Length);

                for (int i = 0; i < mfreq.Length; i++)
                {
                    list.Add(mfreq[i]);
                }
            }

            list.Sort();

            return list;
        }

        public ArrayList MandatoryAndOptionalFrequenciesAutomatic(bool bHtl)
        {
            ArrayList listAll = MandatoryAndOptionalFrequenciesManual(bHtl);

            // 1kHz upwards, then back down from 1kHz

            ArrayList list1 = new ArrayList();
            ArrayList list2 = new ArrayList();

            ArrayList listFreqScan = new ArrayList();

            if (listAll == null)
            {
                return null;
            }

            // The upper half is everything at or above 1 kHz, in ascending order.
            foreach (int i in listAll)
            {
                if (i >= 1000)
                {
                    list1.Add(i);
                }
            }

            list1.Sort();

            foreach (int i in listAll)
            {
                // The lower half is everything at or below 1 kHz, sorted and then reversed into
                // descending order. 1000 lands in both halves, e.g. 250, 500, 1000, 2000 becomes
                // 1000, 2000, 1000, 500, 250.
                if (i <= 1000)
                {
                    list2.Add(i);
                }
            }

            list2.Sort();
            list2.Reverse();

            foreach (int i in list1)
            {
                listFreqScan.Add(i);
            }

            foreach (int i in list2)
            {
                listFreqScan.Add(i);
            }

            return listFreqScan;
        }

        #region private methods

        /// <summary>
        /// Takes the highest values of a list
        /// </summary>
        /// <param name="list"></param>
        private int GetHighestFreq(ArrayList list)
        {
            // An empty list yields 0.
            int highest = 0;

            foreach (int i in list)
            {
                if (i > highest)
                {
                    highest = i;
                }
            }

            return highest;
        }

        /// <summary>
        /// Takes the lowest values of a list
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private int GetLowestFreq(ArrayList list)
        {
            // Starts at 10000, so an empty list yields 10000 and larger entries are never
            // reported.
            int heighest = 10000;

            foreach (int i in list)
            {
                if (i < heighest)
                {
                    heighest = i;
                }
            }

            return heighest;
        }

        #endregion private methods

        /// <summary>
        /// Returns the next level
        /// </summary>
        /// <param name="side"></param>
        /// <param name="freq"></param>
        public int NextLevel(Side side, int freq)
        {
            if (IsHtl)
            {
                // Picks the helper by the current curve selection, so switching the curve changes
                // the starting-level rules.
                return Htl.NextLevel(side, freq);
            }
            else
            {
                return Ucl.NextLevel(side, freq);
            }
        }

        /// <summary>
        /// Is Current HTL point done manually or in simulation mode
        /// </summary>
        public bool IsCurrentHtlMeasured(Side side, int frequency)
        {
            // The level that is computed is discarded; only whether a point exists at this
            // frequency matters.
            int level = 0;
            return Htl.IsCurrentHtlPoint(side, frequency, ref level);
        }

        /// <summary>
        /// GetAcLevel
        /// </summary>
        /// <param name="side"></param>
        /// <param name="freq"></param>
        public bool GetAcLevel(Side side, int freq, ref int level)
        {
            // Without a conventional AC curve there is no level to offer.
            GraphLine line = screen.GetConvAC(side);

            if (line == null)
            {
                return false;
            }

            // Copies the curve's points into a key/value array, frequency as key and level as
            // value, for the measurement object.
            ITwoAssociationArray pts = new TwoAssociationArray(line.DataPoints.Count);

            for (int i = 0; i < line.DataPoints.Count; i++)
            {
                pts.Key[i] = line.DataPoints[i].X;
                pts.Value[i] = line.DataPoints[i].Y;
            }

            // Create an AudiogramMeasurement instance
            AudiogramMeasurement meas = new AudiogramMeasurement(
                DataSource.InstrumentManual,
                pts,
                new MeasurementConditions());

            int maxFreq = 0;
            int minFreq = 9000;

            // Finds the span of measured frequencies; the scan starts from 0 and 9000.
            for (int i = 0; i < meas.Points.Count; i++)
            {
                if (maxFreq < meas.Points[i].Key)
                {
                    maxFreq = (int)meas.Points[i].Key;
                }

                if (minFreq > meas.Points[i].Key)
                {
                    minFreq = (int)meas.Points[i].Key;
                }
            }

            // check valid range
            if ((freq < minFreq) || (freq > maxFreq))
            {
                return false;
            }

            // level is written only on success, so callers keep their own default when this
            // returns false.
            level = (int)meas.Points.ValueFromKey(freq);

            return true;
        }
    }

    public class InsituHtl
    {
        private FormInsituAudiometry screen;
        private InsituAudiogramAutomatic automatic;

        public InsituHtl(FormInsituAudiometry form, InsituAudiogramAutomatic auto)
        {
            screen = form;
            automatic = auto;
        }

        /// <summary>
        /// Get next HTL Level
        /// </summary>
        public int NextLevel(Side side, int freq)
        {
            // Each check below writes level only when it returns true, so 30 survives when all
            // three fail.
            int level = 30;

            // 1.) if in data, take this as starting level for next freq
            if (IsCurrentHtlPoint(side, freq, ref level))
            {
                return level;
            }

            // 2.) if there is a conv. AC threshold, take this - 15 dB
            if (IsAcPoint(side, freq, ref level))
            {
                return level;
            }

            // 3.) previous
            if (IsPreviousHtlPoint(side, freq, ref level))
            {
                return level;
            }

            // 4.) if all fails, return 30 dB
            return level;
        }

        /// <summary>
        /// IsCurrentHtlPoint
        /// </summary>
        public bool IsCurrentHtlPoint(Side side, int freq, ref int level)
        {
            GraphLine line = screen.GetHtl(side);

            // A point on the HTL curve wins; in simulation mode the simulated curve is tried next.
            // The start is 15 dB below that point, e.g. 45 gives 30.
            int index = line.DataPoints.IndexOfValueX(freq);

            if (index >= 0)
            {
                // take 15 dB less
                level = (int)line.DataPoints[index].Y - 15;

                return true;
            }

            if (screen.IsSimulated(side))
            {
                line = screen.GetSimHtl(side);
                index = line.DataPoints.IndexOfValueX(freq);

                if (index >= 0)
                {
                    // take 15 dB less
                    level = (int)line.DataPoints[index].Y - 15;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// IsAcPoint
        /// </summary>
        private bool IsAcPoint(Side side, int freq, ref int level)
        {
            // level is left untouched on failure; on success the AC level is lowered by 15, e.g.
            // 55 gives 40.
            if (!automatic.GetAcLevel(side, freq, ref level))
            {
                return false;
            }

            level = level - 15;

            return true;
        }

        private bool IsPreviousHtlPoint(Side side, int freq, ref int level)
        {
            // A stored level at or below the screen's MinY counts as having no previous value for
            // that side.
            if (screen.previousHtlLevel[(int)side] <= screen.MinY)
            {
                return false;
            }

            level = (int)screen.previousHtlLevel[(int)side]
                - 15;

            return true;
        }
    }

    public class InsituUcl
    {
        private FormInsituAudiometry screen;
        private InsituAudiogramAutomatic automatic;

        public InsituUcl(FormInsituAudiometry form, InsituAudiogramAutomatic auto)
        {
            screen = form;
            automatic = auto;
        }

        /// <summary>
        /// NextUclMeasurementController
        /// </summary>
        public int NextLevel(Side side, int freq)
        {
            // Default kept when every check below fails, because each writes level only on
            // success.
            int level = 75;

            if (IsCurrentUclPoint(side, freq, ref level))
            {
                return level;
            }

            // 2.) if there is a conv. UCL, take this 
            // - 20 dB  (nice padding for too loud sounds ) 
            // - but not higher than 80 dB
            if (IsConvUclPoint(side, freq, ref level))
            {
                return level;
            }

            // 3.) if nothing found -> derive from HTL or AC threshold
            if (IsThePhonakWay(side, freq, ref level))
            {
                return level;
            }

            return level;
        }

        private bool IsCurrentUclPoint(Side side, int freq, ref int level)
        {
            GraphLine line = screen.IsSimulated(side)
                ? screen.GetSimUcl(side)
                : screen.GetUcl(side);

            int index = line.DataPoints.IndexOfValueX(freq);

            if (index >= 0)
            {
                // The start is 20 dB below the existing point and capped at 80, e.g. 110 gives 90,
                // capped to 80, while 95 gives 75.
                level = (int)line.DataPoints[index].Y - 20;

                level = level > 80
                    ? 80
                    : level;

                return true;
            }

            return false;
        }

        /// <summary>
        /// IsConvUclPoint
        /// </summary>
        private bool IsConvUclPoint(Side side, int freq, ref int level)
        {
            // The same range check as GetAcLevel, applied to the conventional UCL curve.
            GraphLine line = screen.GetConvUCL(side);

            if (line == null)
            {
                return false;
            }

            ITwoAssociationArray pts = new TwoAssociationArray(line.DataPoints.Count);

            for (int i = 0; i < line.DataPoints.Count; i++)
            {
                pts.Key[i] = line.DataPoints[i].X;
                pts.Value[i] = line.DataPoints[i].Y;
            }

            // Create an AudiogramMeasurement instance
            AudiogramMeasurement meas = new AudiogramMeasurement(
                DataSource.InstrumentManual,
                pts,
                new MeasurementConditions());

            int maxFreq = 0;
            int minFreq = 9000;

            for (int i = 0; i < meas.Points.Count; i++)
            {
                if (maxFreq < meas.Points[i].Key)
                {
                    maxFreq = (int)meas.Points[i].Key;
                }

                if (minFreq > meas.Points[i].Key)
                {
                    minFreq = (int)meas.Points[i].Key;
                }
            }

            // check valid range
            if ((freq < minFreq) || (freq > maxFreq))
            {
                return false;
            }

            level = (int)meas.Points.ValueFromKey(freq);
            // The same 20 dB reduction and 80 dB cap as for an existing UCL point, e.g. 90 gives
            // 70.
            level = level - 20;

            level = level > 80
                ? 80
                : level;

            return true;
        }

        private bool IsThePhonakWay(Side side, int freq, ref int level)
        {
            GraphLine line = screen.IsSimulated(side)
                ? screen.GetSimHtl(side)
                : screen.GetHtl(side);

            // Uses the HTL point at this frequency if there is one, otherwise the conventional AC
            // level; false when neither exists.
            int index = line.DataPoints.IndexOfValueX(freq);

            int htlOrAcLevel = 0;

            if (index < 0)
            {
                if (!automatic.GetAcLevel(side, freq, ref htlOrAcLevel))
                {
                    return false;
                }
            }
            else
            {
                htlOrAcLevel = (int)line.DataPoints[index].Y;
            }

            // Integer arithmetic, e.g. level 80 gives max(100, 20 + 100) = 120; level 40 gives
            // 100; level 20 gives (-20)/2 = -10, so 90, raised to 100.
            int voLevel = Math.Max(100,
                (htlOrAcLevel - 40) / 2
                + 100);

            // Halfway from the threshold up to voLevel, with a floor of 75, e.g. 80 and 120 give
            // 100, while 40 and 100 give 70, raised to 75.
            level = Math.Max(75, (voLevel - htlOrAcLevel) / 2 + htlOrAcLevel);

            return true;
        }
    }
}
