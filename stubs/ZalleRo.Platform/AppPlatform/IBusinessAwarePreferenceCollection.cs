// Stand-in for fitting preferences that also know the current instruments and can be saved.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform
{
	public interface IBusinessAwarePreferenceCollection : IPreferenceCollection
	{
		/// <summary>Keeps the instrument state of the sides for the ranges until disposed.</summary>
		IDisposable CacheBusinessState(Side side);
		void SavePreferenceChangesToConfigFiles();

		/// <summary>The preference of a feature parameter in the programs of a type.</summary>
		T GetHiFeatureBasedPreference<T>(ZalleRo.AppFramework.BusinessTypes.ProgramTypeBaseType programType, System.Type featureType, ZalleRo.AppFramework.BusinessTypes.HIModelDefs.EParams parameter) where T : class, IPreference;
	}
}
