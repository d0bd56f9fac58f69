// Stand-in for the platform's four-part version number (major, minor, functional, non-functional).
using System;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class VersionInt : IComparable<VersionInt>
	{
		public VersionInt(int major, int minor, int functional, int nonFunctional)
		{
			Major = (byte)major;
			Minor = (byte)minor;
			Functional = (byte)functional;
			NonFunctional = (byte)nonFunctional;
		}

		public byte Major { get; private set; }
		public byte Minor { get; private set; }
		public byte Functional { get; private set; }
		public byte NonFunctional { get; private set; }

		public int CompareTo(VersionInt other)
		{
			if (other == null) return 1;
			int c = Major.CompareTo(other.Major);
			if (c == 0) c = Minor.CompareTo(other.Minor);
			if (c == 0) c = Functional.CompareTo(other.Functional);
			if (c == 0) c = NonFunctional.CompareTo(other.NonFunctional);
			return c;
		}

		public override string ToString()
		{
			return Major + "." + Minor + "." + Functional + "." + NonFunctional;
		}
	}
}
