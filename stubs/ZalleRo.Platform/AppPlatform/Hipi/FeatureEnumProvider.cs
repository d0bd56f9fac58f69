// Stand-in for the platform's access to an enumeration value of a feature.
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Hipi
{
	public class FeatureEnumProvider : FeatureProvider
	{
		private readonly SetFeatureEnumValueDelegate _setter;

		public FeatureEnumProvider(IHIFeature feature, IEnumParam enumParam, SetFeatureEnumValueDelegate setter, Command resKey)
			: base(feature, resKey)
		{
			EnumParam = enumParam;
			_setter = setter;
		}

		public IEnumParam EnumParam { get; private set; }

		public override object Value
		{
			get { return EnumParam.Value; }
			set { _setter(value == null ? null : value.ToString()); }
		}
	}
}
