// Stand-in for the platform's shortcut to the features of a program.
using System;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public static class FeatureTools
	{
		/// <summary>The feature of that type in the program; null when the program does not have it.</summary>
		public static IHIFeature GetFeature(IProgramNode program, Type featureType)
		{
			return program != null && program.IsFeatureAvailable(featureType) ? program.GetFeature(featureType) : null;
		}
	}
}
