// Stand-in for the platform's four-part version number.
using System;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class VersionInt : IComparable<VersionInt>
	{
		public VersionInt(int major, int minor, int build, int revision)
		{
			Major = major;
			Minor = minor;
			Build = build;
			Revision = revision;
		}

		public int Major { get; private set; }
		public int Minor { get; private set; }
		public int Build { get; private set; }
		public int Revision { get; private set; }

		public static VersionInt Parse(string text)
		{
			string[] parts = (text ?? string.Empty).Split('.');
			int[] values = new int[4];
			for (int i = 0; i < 4 && i < parts.Length; i++)
				int.TryParse(parts[i], out values[i]);
			return new VersionInt(values[0], values[1], values[2], values[3]);
		}

		public int CompareTo(VersionInt other)
		{
			if (other == null) return 1;
			int c = Major.CompareTo(other.Major);
			if (c == 0) c = Minor.CompareTo(other.Minor);
			if (c == 0) c = Build.CompareTo(other.Build);
			if (c == 0) c = Revision.CompareTo(other.Revision);
			return c;
		}

		public override string ToString()
		{
			return Major + "." + Minor + "." + Build + "." + Revision;
		}
	}
}
