// Stand-in for the platform's access to an integer value of a feature.
using System;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Hipi
{
	public class FeatureIntProvider : FeatureProvider
	{
		private readonly SetFeatureIntValueDelegate _setter;

		public FeatureIntProvider(IHIFeature feature, IIntParam intParam, SetFeatureIntValueDelegate setter, Command resKey)
			: base(feature, resKey)
		{
			IntParam = intParam;
			_setter = setter;
		}

		public IIntParam IntParam { get; private set; }

		public override object Value
		{
			get { return IntParam.Value; }
			set { _setter(Convert.ToInt32(value)); }
		}
	}
}
