/*
 * Holds the curve display settings that all registered CurveDisplayControl instances share, and
 * pushes them onto each display. Display type, signal reference, optional curve and input type are
 * read from and written to GuiConfig, while the frequency is cached in a field and saved as a
 * string under a config key. Each setter does nothing if the value is unchanged; otherwise it
 * stores the value, and its On... method copies it to every display, redraws them and then raises
 * the matching event. Displays join through RegisterCurveDisplay, and UpdateCurves re-applies
 * every setting at once. The class also builds the ListEntry lists used to fill the selection
 * combo boxes.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using SignalReference = ZalleRo.AppPlatform.Gui.SignalReference;

namespace ZalleRo.FittingApp.Fentanix
{
	public class CurveDisplayController
	{
		/// <summary>
		/// Shared instance, created by Initialize; Instance returns null until Initialize has run.
		/// </summary>
		private static CurveDisplayController _instance;
		/// <summary>
		/// Parsed with the invariant culture so that the setter's saved string reads back the same
		/// on any locale; with no saved value it starts at 1000.0.
		/// </summary>
		private double _selectedFrequency = Convert.ToDouble(GuiConfig.GetValue("CurveDisplay.Frequency", "1000.0"), System.Globalization.NumberFormatInfo.InvariantInfo);
		private CurveDisplayCollection _curveDisplays = new CurveDisplayCollection();
		
		public CurveDisplayController()
		{
			// If the saved frequency is not found in the list of offered frequencies, the value of
			// the first entry is used instead.
			ArrayList frequencies = FrequencyEntries;
			if (frequencies.Contains(_selectedFrequency) == false) 
			{
				_selectedFrequency = Convert.ToDouble( ((ListEntry)frequencies[0]).Value);
			}
		}
		/// <summary>
		/// Creates the shared instance on the first call and returns that same instance on later
		/// calls.
		/// </summary>
		public static CurveDisplayController Initialize()
		{
			if (_instance == null)
			{
				_instance = new CurveDisplayController();
			}

			return _instance;
		}
		public static CurveDisplayController Instance
		{
			get
			{
				return _instance;
			}
		}

		public CurveDisplayCollection CurveDisplays
		{
			get
			{
				// Recreates the collection if the field is null, so callers always get a usable
				// collection.
				if (_curveDisplays == null)
				{
					_curveDisplays = new CurveDisplayCollection();
				}
				return _curveDisplays;
			}
		}

		/// <summary>
		/// Empties the list of displays without raising CurveDisplayRemoved for any of them.
		/// </summary>
		public void Reset()
		{
			_curveDisplays.Clear();
		}

		#region Shared Combox Entries
		public ListEntry DisplayTypeEntry(DisplayType displayType)
		{
			// The label is looked up under "DisplayType." plus the enum name, for example
			// "DisplayType.OutputDB", and the enum value is stored as the entry's value.
			return new ListEntry(GuiStrings.GetString("DisplayType." + displayType.ToString()), displayType);
		}

		public ArrayList DisplayTypeListEntries
		{
			get
			{
				ArrayList list = new ArrayList();
				// The order of these entries is the order in which they appear in the combo box.
				list.AddRange(new object[]{
					DisplayTypeEntry(DisplayType.OutputDB),
					DisplayTypeEntry(DisplayType.OutputPressure),
					DisplayTypeEntry(DisplayType.OutputStimulus),
					DisplayTypeEntry(DisplayType.OutputDBSPL),
                    DisplayTypeEntry(DisplayType.EarSimulator)
                });
                return list;
			}
		}

		public ListEntry SignalReferenceEntry(SignalReference signalReference)
		{
			// The label comes from the "SignalReference." string key, and the entry's value is the
			// SignalReference itself.
			return new ListEntry(GuiStrings.GetString("SignalReference." + signalReference.ToString()), signalReference);
		}

		public ArrayList OutputListEntries
		{
			get
			{
				ArrayList list = new ArrayList();
				list.AddRange(new object[]{
					SignalReferenceEntry(SignalReference.Artificial),
					SignalReferenceEntry(SignalReference.Coupler),
					SignalReferenceEntry(SignalReference.EarCanal)
				});
				return list;
			}
		}
		#endregion

		public ArrayList OptionalCurveListEntries
		{
			get
			{
				ArrayList list = new ArrayList();
				if (CurveDisplays.Count > 0)
				{
					// Only the most recently registered display supplies the optional curves, so
					// with no registered display the list is empty.
					CurveDisplayControl cd = CurveDisplays[CurveDisplays.Count - 1]; // use the last for the creation of the optional curve list
					ArrayList ocList = cd.OptionalCurveList;
					foreach(DisplayCurveType dct in ocList)
					{
						// The 50-percentile curves are left out because choosing the matching
						// 90-percentile curve adds them automatically in
						// UpdateCurvesVisibleCurveList.
						if ( !(dct == DisplayCurveType.AidedIndex50Percentile || dct == DisplayCurveType.UnaidedIndex50Percentile) )
						{
						    list.Add(new ListEntry(cd.GetTextLegend(dct, true), dct));
						}
					}
				}
				return list;
			}
		}
		#region Property FrequencyEntries

		public ArrayList FrequencyEntries
		{
			get
			{
				ArrayList list = new ArrayList();
				double[] frequencyArray;
				// The development version offers the larger FrequencyArray91 set, and other builds
				// offer FrequencyArray11.
				if (ChinookConfig.IsDevelopmentVersion() == true)
				{
					frequencyArray = CurveDisplayControl.FrequencyArray91;
				}
				else
				{
					frequencyArray = CurveDisplayControl.FrequencyArray11;
				}
				for (int i = 0; i < frequencyArray.Length; ++i)
				{
					// The label is rounded to whole hertz while the value keeps the exact double,
					// for example 1000.0 gives "1000 Hz".
					list.Add(new ListEntry(frequencyArray[i].ToString("F0") + " Hz", frequencyArray[i]));
				}
				return list;
			}
		}

		#endregion
		#region Property DisplayCurveInputTypeEntries

		public ListEntry DisplayCurveInputTypeEntry(DisplayCurveInputType inputType)
		{
			// The label is looked up under the "VerificationType." prefix rather than under the
			// type's own name.
			return new ListEntry(GuiStrings.GetString("VerificationType."+inputType), inputType);
		}

		public ArrayList DisplayCurveInputTypeEntries
		{
			get
			{
				ArrayList list = new ArrayList();
				list.AddRange(new object[]{
											  DisplayCurveInputTypeEntry(DisplayCurveInputType.FreeField45Azimuth0Elevation),
											  DisplayCurveInputTypeEntry(DisplayCurveInputType.HeadTelephone)
										  });
				return list;
			}
		}
		#endregion

		public void RegisterCurveDisplay(CurveDisplayControl curveDisplay)
		{
			CurveDisplays.Add(curveDisplay);
			// Only the new display is given the visible curve list here; the other settings reach
			// it when UpdateCurves is called.
			UpdateCurvesVisibleCurveList(curveDisplay); // set only new displays
			if (CurveDisplayAdded != null) 
			{
				CurveDisplayAdded(this, new CurveDisplayEventArgs(curveDisplay));
			}
		}


		public void UnregisterCurveDisplay(CurveDisplayControl curveDisplay)
		{
			CurveDisplays.Remove(curveDisplay);
			if (CurveDisplayRemoved != null) 
			{
				CurveDisplayRemoved(this, new CurveDisplayEventArgs(curveDisplay));
			}
		}

		/// <summary>
		/// Pushes every current setting to every display, with the visible curve list last; each
		/// step redraws each display again.
		/// </summary>
		public void UpdateCurves()
		{
			UpdateCurvesDisplayType();
			UpdateCurvesOutput();
			UpdateCurvesDisplayCurveInputType();
			UpdateCurvesFrequency();
			UpdateCurvesVisibleCurveList();
		}

		#region public properties

		public DisplayType SelectedDisplayType
		{
			get
			{
				return GuiConfig.CurveDisplay_DisplayType;
			}
			set
			{
				DisplayType oldDisplayType = GuiConfig.CurveDisplay_DisplayType;

				if (oldDisplayType != value)
				{
					// The new value is stored before the change is announced, so the update
					// methods and event handlers read it back through the getter.
					GuiConfig.CurveDisplay_DisplayType = value;
					OnSelectedDisplayTypeChanged(EventArgs.Empty);
					// A change of display type also rebuilds the visible curve lists, which the
					// other setters do not do.
					UpdateCurvesVisibleCurveList();
				}
			}
		}

		public SignalReference SelectedOutput
		{
			get
			{
				return GuiConfig.SignalReference;
			}
			set
			{
				SignalReference oldSignalReference = GuiConfig.SignalReference;

				if (oldSignalReference != value)
				{
					GuiConfig.SignalReference = value;
					OnSelectedOutputChanged(EventArgs.Empty);
				}
			}
		}

		public DisplayCurveType SelectedOptionalCurve
		{
			get {
				return GuiConfig.OptionalCurve;
			}
			set
			{
				DisplayCurveType ocOld = GuiConfig.OptionalCurve;
				if (ocOld != value)
				{
					GuiConfig.OptionalCurve = value;
					OnSelectedOptionalCurveChanged(EventArgs.Empty);
				}
			}
		}

		public double SelectedFrequency
		{
			get
			{
				return _selectedFrequency;
			}
			set
			{
				if (_selectedFrequency != value)
				{
					_selectedFrequency = value;
					// The value is saved with the invariant culture so that the constructor can
					// parse it again.
					GuiConfig.SetValue("CurveDisplay.Frequency", _selectedFrequency.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					OnSelectedFrequencyChanged(EventArgs.Empty);
				}
			}
		}

		public DisplayCurveInputType SelectedDisplayCurveInputType
		{
			get
			{
				return GuiConfig.DisplayCurveInputType;
			}
			set
			{
				DisplayCurveInputType curveInputTypeOld = GuiConfig.DisplayCurveInputType;
				if (curveInputTypeOld != value)
				{
					GuiConfig.DisplayCurveInputType = value;
					OnSelectedDisplayCurveInputTypeChanged(EventArgs.Empty);
				}
			}
		}
		#endregion


		#region event update methods


		private void UpdateCurvesOutput()
		{
			foreach (CurveDisplayControl cd in CurveDisplays)
			{
				cd.OutputSignalReference = this.SelectedOutput;
				cd.UpdateCurves();
			}
		}

		private void UpdateCurvesDisplayType()
		{
			foreach (CurveDisplayControl cd in CurveDisplays)
			{
				cd.DisplayType = this.SelectedDisplayType;
				cd.UpdateCurves();
			}
		}

		private void UpdateCurvesVisibleCurveList()
		{
			foreach (CurveDisplayControl cd in CurveDisplays)
			{
				UpdateCurvesVisibleCurveList(cd);
			}
		}
		private void UpdateCurvesVisibleCurveList(CurveDisplayControl cd)
		{
			// The list starts from the display's default curves, and the selected optional curve
			// is added only if this display offers it.
			ArrayList visibleCurveList = cd.DefaultCurveList;
			if (cd.OptionalCurveList.Contains(this.SelectedOptionalCurve))
			{
				visibleCurveList.Add(this.SelectedOptionalCurve);
			}
			// Choosing a 90-percentile index curve also shows the matching 50-percentile curve,
			// but only when the display offers it.
			if (this.SelectedOptionalCurve == DisplayCurveType.AidedIndex90Percentile)
			{
				if (cd.OptionalCurveList.Contains(DisplayCurveType.AidedIndex50Percentile)) 
				{
					visibleCurveList.Add(DisplayCurveType.AidedIndex50Percentile);
				}
			}
			if (this.SelectedOptionalCurve == DisplayCurveType.UnaidedIndex90Percentile)
			{
				if (cd.OptionalCurveList.Contains(DisplayCurveType.UnaidedIndex50Percentile))
				{
					visibleCurveList.Add(DisplayCurveType.UnaidedIndex50Percentile);
				}
			}
			// The list is assigned and the display is redrawn, so the change takes effect right
			// away.
			cd.VisibleCurveList = visibleCurveList;
			cd.UpdateCurves();
		}

		private void UpdateCurvesFrequency()
		{
			foreach (CurveDisplayControl cd in CurveDisplays)
			{
				// Each display gets the shared frequency and is then redrawn.
				cd.IOFrequency = this.SelectedFrequency;
				cd.UpdateCurves();
			}
		}

		private void UpdateCurvesDisplayCurveInputType()
		{
			foreach (CurveDisplayControl cd in CurveDisplays)
			{
				cd.DisplayCurveInputType = this.SelectedDisplayCurveInputType;
				cd.UpdateCurves();
			}
		}

		#endregion

		#region event handling

		#region On Event
		/// <summary>
		/// Pushes the new display type to every display before telling subscribers, so handlers
		/// already see the displays updated.
		/// </summary>
		public virtual void OnSelectedDisplayTypeChanged(EventArgs e)
		{
			UpdateCurvesDisplayType();
			if (SelectedDisplayTypeChanged != null)
				SelectedDisplayTypeChanged(this, e);
		}

		protected virtual void OnSelectedOutputChanged(EventArgs e)
		{
			UpdateCurvesOutput();
			if (SelectedOutputChanged != null)
				SelectedOutputChanged(this, e);
		}

		protected virtual void OnSelectedOptionalCurveChanged(EventArgs e)
		{
			UpdateCurvesVisibleCurveList();
			if (SelectedOptionalCurveChanged != null)
				SelectedOptionalCurveChanged(this, e);
		}

		protected virtual void OnSelectedFrequencyChanged(EventArgs e)
		{
			UpdateCurvesFrequency();
			if (SelectedFrequencyChanged != null)
				SelectedFrequencyChanged(this, e);
		}

		public virtual void OnSelectedDisplayCurveInputTypeChanged(EventArgs e)
		{
			UpdateCurvesDisplayCurveInputType();
			if (SelectedDisplayCurveInputTypeChanged != null)
				SelectedDisplayCurveInputTypeChanged(this, e);
		}
		#endregion

		// Event declarations
		public event EventHandler SelectedDisplayTypeChanged;
		public event EventHandler SelectedOutputChanged;
		public event EventHandler SelectedOptionalCurveChanged;
		public event EventHandler SelectedFrequencyChanged;
		public event EventHandler SelectedDisplayCurveInputTypeChanged;
		/// <summary>
		/// Raised after a display has been added and given its visible curve list.
		/// </summary>
		public event CurveDisplayAddedEventHandler CurveDisplayAdded;
		/// <summary>
		/// Raised after a display has been removed from the collection.
		/// </summary>
		public event CurveDisplayRemovedEventHandler CurveDisplayRemoved;
		#endregion
	}

	/// <summary>
	/// Carries the display that was added or removed to the handlers of CurveDisplayAdded and
	/// CurveDisplayRemoved.
	/// </summary>
	public class CurveDisplayEventArgs : EventArgs
	{
		private CurveDisplayControl _curveDisplay;
		public CurveDisplayEventArgs(CurveDisplayControl cd)
		{
			_curveDisplay = cd;
		}

		public CurveDisplayControl CurveDisplay
		{
			get { return _curveDisplay;}
		}
	}

}
