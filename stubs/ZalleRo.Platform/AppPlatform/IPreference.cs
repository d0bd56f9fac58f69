// Stand-in for one fitting preference: its value in one fitting mode, its factory default and range.
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform
{
	public interface IPreference
	{
		PreferenceId Id { get; }
		PreferenceInterfaceType InterfaceType { get; }
		bool HasValue { get; }
		bool HasNonNullValue { get; }

		/// <summary>The value (bool, string, string[] or int by kind), null when it has none.</summary>
		object NullableValue { get; }
		object FactoryDefaultValue { get; }
		bool IsModeSensitive { get; }
		bool IsReadOnly { get; }
		IValueRange OverallFactoryRange { get; }

		/// <summary>The range that the instruments on the sides allow.</summary>
		IValueRange IntersectedRange(Side side);
	}
}
