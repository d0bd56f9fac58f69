// Stand-in for the instrument side of the platform's product data: the acoustic coupling parts of a model,
// from its style (slim tubes and domes for the small behind-the-ear and receiver-in-canal styles, hooks and
// shells for the others).
using System;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial class HiSelectionInfo
	{
		private AcousticalCouplingParametersInfo _acousticalCouplingParametersInfo;

		public AcousticalCouplingParametersInfo AcousticalCouplingParametersInfo
		{
			get
			{
				if (_acousticalCouplingParametersInfo == null) {
					bool small = Style.ToString().Contains("RIC") || Style.ToString().Contains("Slim");
					_acousticalCouplingParametersInfo = new AcousticalCouplingParametersInfo(
						Range(small ? new[] { "Slim", "STD" } : new[] { "STD", "Slim" }),
						Range(small ? new[] { "SlimTube" } : new[] { "LockIn2", "OpenEar", "SlimTube" }),
						Range(Enum.GetNames(typeof(Vent))),
						Range(small ? new[] { "DomeWithVent", "DomeWithoutVent", "xRec" } : new[] { "Det", "DomeWithVent", "DomeWithoutVent" }),
						Range(small ? new[] { "Standard", "Power", "RIC_XP" } : new[] { "Standard" }));
				}
				return _acousticalCouplingParametersInfo;
			}
		}

		private static IEnumValueRange Range(string[] names)
		{
			EnumValueRange range = new EnumValueRange();
			foreach (string name in names)
				if (name != "n")
					range.Add(name, (byte)range.Length);
			return range;
		}
	}
}
