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
	}
}
