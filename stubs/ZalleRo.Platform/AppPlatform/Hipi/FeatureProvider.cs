// Stand-in for the platform's access to one value of a feature for the screens: the feature, its value and the
// command key under which a change is recorded.
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Hipi
{
	public abstract class FeatureProvider
	{
		protected FeatureProvider(IHIFeature feature, Command resKey)
		{
			Feature = feature;
			ResKey = resKey;
		}

		public IHIFeature Feature { get; private set; }
		public Command ResKey { get; private set; }
		public abstract object Value { get; set; }
	}
}
