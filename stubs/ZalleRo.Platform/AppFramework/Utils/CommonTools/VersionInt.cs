// Stand-in for the platform's four-part version number.
namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class VersionInt
	{
		public VersionInt(int major, int minor, int functional, int nonFunctional)
		{
			Major = major;
			Minor = minor;
			Functional = functional;
			NonFunctional = nonFunctional;
		}

		public int Major { get; private set; }
		public int Minor { get; private set; }
		public int Functional { get; private set; }
		public int NonFunctional { get; private set; }

		public override string ToString()
		{
			return Major + "." + Minor + "." + Functional + "." + NonFunctional;
		}
	}
}
