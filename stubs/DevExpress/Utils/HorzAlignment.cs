// Stand-in for DevExpress.Utils.HorzAlignment: horizontal text alignment of an appearance.
namespace DevExpress.Utils
{
	public enum HorzAlignment
	{
		Default,
		Near,
		Center,
		Far
	}
}
