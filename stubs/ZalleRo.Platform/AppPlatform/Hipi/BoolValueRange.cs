// Stand-in for the platform's range of an on/off parameter.
namespace ZalleRo.AppPlatform.Hipi
{
	public class BoolValueRange : IBoolValueRange
	{
		public BoolValueRange(bool canBeOff, bool canBeOn)
		{
			CanBeOff = canBeOff;
			CanBeOn = canBeOn;
		}

		public bool CanBeOn { get; private set; }
		public bool CanBeOff { get; private set; }
		public bool DefaultValue { get { return CanBeOn; } }

		public bool IsValueObjectInRange(object value)
		{
			return value is bool && ((bool)value ? CanBeOn : CanBeOff);
		}
	}
}
