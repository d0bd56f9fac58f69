// Stand-in for the platform's access to the on/off state of a feature.
using System;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Hipi
{
	public class FeatureBoolProvider : FeatureProvider
	{
		public FeatureBoolProvider(IHIFeature feature, Command resKey) : base(feature, resKey)
		{
		}

		public override object Value
		{
			get { return Feature.Enabled; }
			set { Feature.Enabled = Convert.ToBoolean(value); }
		}
	}
}
