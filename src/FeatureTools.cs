using System;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// FeatureTools provides convenient access to features and feature values.
	/// </summary>
	public class FeatureTools
	{
		/// <summary>
		/// Returns the feature of the specified type of the specified program on HIService layer.
		/// If the feature is not available in the program, null is returned.
		/// </summary>
		/// <param name="program">Configuration program.</param>
		/// <param name="featureType">Type of the configuration program option.</param>
		/// <returns>Feature of the specified type of the specified program.</returns>
		public static IHIFeature GetFeature(IProgramNode program, Type featureType)
		{
			// Checks availability first so an absent feature yields null rather than a lookup on
			// the program.
			if (program.IsFeatureAvailable(featureType))
				return program.GetFeature(featureType);
			else return null;
		}

		/// <summary>
		/// Returns the feature of the specified type of the specified program on business layer.
		/// </summary>
		/// <param name="program">Configuration program.</param>
		/// <param name="featureType">Type of the configuration program option.</param>
		/// <returns>Feature of the specified type of the specified program.</returns>
		public static FeatureProvider GetFeatureProvider(IProgramNode program, Type featureType)
		{
			// Wraps each supported feature type in a provider that reads its current value, knows
			// its setter and command key. Unlisted types, and missing features, return null, which
			// callers treat as not available.
			IHIFeature hifeature = GetFeature(program, featureType);
			if (hifeature != null)
			{
				if (featureType == typeof(INoiseCancellerA))
				{
					INoiseCancellerA feature = hifeature as INoiseCancellerA;
					return new FeatureEnumProvider((IHIFeature)feature,
						feature.Strength,
						new SetFeatureEnumValueDelegate(feature.SetStrength),
						Command.NoiseCancellerStrength);
				}
				else if (featureType == typeof(IWindNoiseCancellerA))
				{
					IWindNoiseCancellerA feature = hifeature as IWindNoiseCancellerA;
					return new FeatureEnumProvider((IHIFeature)feature,
						feature.Strength,
						new SetFeatureEnumValueDelegate(feature.SetStrength),
						Command.WindNoiseCancellerStrength);
				}
				else if (featureType == typeof(IReverberationCancellerA))
				{
					IReverberationCancellerA feature = hifeature as IReverberationCancellerA;
					return new FeatureEnumProvider((IHIFeature)feature,
						feature.Strength,
						new SetFeatureEnumValueDelegate(feature.SetStrength),
						Command.ReverberationCancellerStrength);
				}
				else if (featureType == typeof(IFeedbackCancellerA))
				{
					IFeedbackCancellerA feature = hifeature as IFeedbackCancellerA;
					return new FeatureEnumProvider((IHIFeature)feature,
						feature.Strength,
						new SetFeatureEnumValueDelegate(feature.SetStrength),
						Command.FeedbackCancellerStrength);
				}
				else if (featureType == typeof(IInputSelectorA))
				{
					IInputSelectorA feature = hifeature as IInputSelectorA;
					return new FeatureEnumProvider((IHIFeature)feature,
						feature.SelectedInputSource,
						new SetFeatureEnumValueDelegate(feature.SetSelectedInputSource),
						Command.InputSelectorSelection);
				}
				else if (featureType == typeof(IInputMixerA))
				{
					IInputMixerA feature = hifeature as IInputMixerA;
					// Both input mixer types report under the same command key, so their changes
					// share one command name.
					return new FeatureIntProvider((IHIFeature)feature,
						feature.MicAttenuation,
						new SetFeatureIntValueDelegate(feature.SetMicAttenuation),
						Command.InputMixerMicAttenuation);
				}
				else if (featureType == typeof(ISmartControlA))
				{
					ISmartControlA feature = hifeature as ISmartControlA;
					return new FeatureEnumProvider((IHIFeature)feature,
						feature.Strength,
						new SetFeatureEnumValueDelegate(feature.SetStrength),
						Command.WhistlingManagementStrength);
				}
                else if (featureType == typeof(IFrequencyCompressionA))
                {
                    IFrequencyCompressionA feature = hifeature as IFrequencyCompressionA;
                    // Frequency compression has no value setter; the bool provider carries only
                    // the feature and command, and the radio array shows it as on/off.
                    return new FeatureBoolProvider((IHIFeature)feature,
                        Command.FrequencyLowering);
                }
				else if (featureType == typeof(IStreamInputMixerA))
				{
					IStreamInputMixerA feature = hifeature as IStreamInputMixerA;
					return new FeatureIntProvider((IHIFeature)feature,
						feature.MicAttenuation,
						new SetFeatureIntValueDelegate(feature.SetMicAttenuation),
						Command.InputMixerMicAttenuation);
				}
			}
			return null;
		}
	}
}
