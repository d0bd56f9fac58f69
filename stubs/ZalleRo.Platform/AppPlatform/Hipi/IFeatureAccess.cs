// Stand-in for the platform's typed access to the features of a fitting or program.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IFeatureAccess
	{
		bool IsFeatureAvailable(Type featureType);
		/// <summary>The feature of the given interface type, or null when it is not there.</summary>
		IHIFeature GetFeature(Type featureType);
		/// <summary>The feature of the given interface type, or null when it is not there.</summary>
		T GetFeature<T>() where T : class;
	}
}
