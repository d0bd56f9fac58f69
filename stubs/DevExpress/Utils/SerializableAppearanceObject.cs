// Stand-in for DevExpress.Utils.SerializableAppearanceObject: an appearance that designer code creates on its own.
namespace DevExpress.Utils
{
	public class SerializableAppearanceObject : AppearanceObject
	{
	}
}
