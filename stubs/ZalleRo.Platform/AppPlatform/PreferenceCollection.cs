// Stand-in for the fitting preferences of one fitting mode over the preferences store. The plain collection
// (PreferencesNode.GetFittingPreferences) has no save: a value set in it goes to the configuration at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform
{
	public class PreferenceCollection : IBusinessAwarePreferenceCollection
	{
		private readonly PreferenceStore _store;
		private readonly FittingMode _mode;
		private readonly bool _writesThrough;

		public PreferenceCollection(PreferenceStore store, FittingMode mode, bool writesThrough = false)
		{
			_store = store;
			_mode = mode;
			_writesThrough = writesThrough;
		}

		public FittingMode Mode
		{
			get { return _mode; }
		}

		public IPreference GetPreference(PreferenceId id)
		{
			return new Preference(_store, _mode, id);
		}

		public IEnumPreference GetEnumPreference(PreferenceId id)
		{
			return new Preference(_store, _mode, id);
		}

		public IBoolPreference GetBoolPreference(PreferenceId id)
		{
			return new Preference(_store, _mode, id);
		}

		public void SetPreferenceValue(PreferenceId id, object value)
		{
			IPreference pref = GetPreference(id);
			bool open = id.InterfaceType == PreferenceInterfaceType.Enumeration && id.Values.Length == 0;
			if (value != null && !open && !pref.OverallFactoryRange.IsValueObjectInRange(value is bool ? Preference.Format(value) : value))
				throw new ArgumentOutOfRangeException("value", value, "Not allowed for " + id.Name);
			if (_writesThrough)
				_store.Write(_mode, id, value);
			else
				_store.Set(_mode, id, value);
		}

		public T GetHiFeatureBasedPreference<T>(ZalleRo.AppFramework.BusinessTypes.ProgramTypeBaseType programType, Type featureType, ZalleRo.AppFramework.BusinessTypes.HIModelDefs.EParams parameter) where T : class, IPreference
		{
			return new Preference(_store, _mode, PreferenceIdFeature.Get(programType.ToString(), featureType.Name, parameter.ToString())) as T;
		}

		public IDisposable CacheBusinessState(Side side)
		{
			return new BusinessStateScope();
		}

		public void SavePreferenceChangesToConfigFiles()
		{
			_store.Save(_mode);
		}

		public IEnumerator<IPreference> GetEnumerator()
		{
			return PreferenceId.All.Select(id => (IPreference)new Preference(_store, _mode, id)).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>The instrument state is read on each access, so there is nothing to release.</summary>
		private class BusinessStateScope : IDisposable
		{
			public void Dispose()
			{
			}
		}
	}
}
