// Stand-in for the platform's product database, continued: a model of this stand-in for each family and
// performance category that the module's screens branch on (program manager variants, signal processing,
// premium features), and the program selectors (push button, toggle, phone program, program slots) that a model carries.
using System.Collections.Generic;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using HiStyle = ZalleRo.AppFramework.BusinessTypes.Style;

namespace ZalleRo.AppPlatform.Facade
{
	public static partial class ProductCatalog
	{
		private static readonly Dictionary<string, ProgramSelectorID[]> _selectors = new Dictionary<string, ProgramSelectorID[]>
		{
			{ "SIM.BTE.02", new[] { ProgramSelectorID.PushButton } },
			{ "PlatformA_V", new[] { ProgramSelectorID.PushButton } },
			{ "PlatformB_V", new[] { ProgramSelectorID.Toggle } },
			{ "NairobiD_V", new[] { ProgramSelectorID.Toggle } },
			{ "NairobiD_III", new[] { ProgramSelectorID.Program1, ProgramSelectorID.ProgSelector_1 } },
			{ "Bangkok_V", new[] { ProgramSelectorID.EasyTC } },
			{ "MicroPower_III", new[] { ProgramSelectorID.EasyPhone } },
		};

		static ProductCatalog()
		{
			_products.AddRange(new[]
			{
				Product("Hongkong_I", "Hongkong I", FamilyInfo.Atlanta, HiStyle.BTE, HiCategory.Standard, 70, 90, 55, 125, SelectionFeatureInfo.T_Coil),
				Product("Alize_I", "Alize I", FamilyInfo.Lausanne, HiStyle.RIC, HiCategory.Standard, 71, 80, 50, 118, SelectionFeatureInfo.ExternalReceiver),
				Product("Nathos_V", "Nathos V", FamilyInfo.Venus, HiStyle.BTE, HiCategory.Premium, 72, 90, 55, 125, SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.Remote),
				Product("Bangkok_V", "Bangkok V", FamilyInfo.Bangkok, HiStyle.BTE, HiCategory.Premium, 73, 90, 55, 125, SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.FM),
				Product("Chicago_V", "Chicago V", FamilyInfo.Chicago, HiStyle.BTE, HiCategory.Premium, 74, 90, 55, 125, SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.FM),
				Product("MicroExtra_V", "Micro Extra V", FamilyInfo.Chicago, HiStyle.RIC, HiCategory.Standard, 75, 80, 50, 118, SelectionFeatureInfo.ExternalReceiver),
				Product("Jakarta_V", "Jakarta V", FamilyInfo.Jakarta, HiStyle.ITE, HiCategory.Premium, 76, 85, 50, 120, SelectionFeatureInfo.T_Coil),
				Product("MicroPower_III", "MicroPower III", FamilyInfo.MicroPower, HiStyle.Power, HiCategory.Standard, 77, 110, 75, 138, SelectionFeatureInfo.Power, SelectionFeatureInfo.T_Coil),
				Product("MicroPower_IX", "MicroPower IX", FamilyInfo.MicroPower, HiStyle.Power, HiCategory.Premium, 78, 110, 75, 138, SelectionFeatureInfo.Power, SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.FM),
				Product("PlatformA_V", "Platform A V", FamilyInfo.PlatformA, HiStyle.RIC, HiCategory.Premium, 79, 80, 50, 118, SelectionFeatureInfo.ExternalReceiver, SelectionFeatureInfo.Remote),
				Product("PlatformB_V", "Platform B V", FamilyInfo.PlatformB, HiStyle.BTE, HiCategory.Premium, 80, 90, 55, 125, SelectionFeatureInfo.T_Coil),
				Product("PlatformC_III", "Platform C III", FamilyInfo.PlatformC, HiStyle.RIC, HiCategory.Standard, 81, 80, 50, 118, SelectionFeatureInfo.ExternalReceiver),
				Product("NairobiD_V", "Nairobi D V", FamilyInfo.NairobiD, HiStyle.BTE, HiCategory.Premium, 82, 90, 55, 125, SelectionFeatureInfo.T_Coil),
				Product("NairobiD_III", "Nairobi D III", FamilyInfo.NairobiD, HiStyle.BTE, HiCategory.Standard, 83, 90, 55, 125, SelectionFeatureInfo.T_Coil),
				Product("NanoBTE_III", "Nano BTE III", FamilyInfo.NanoBTE, HiStyle.BTE, HiCategory.Standard, 84, 70, 45, 115),
				Product("NanoBTE_V", "Nano BTE V", FamilyInfo.NanoBTE, HiStyle.BTE, HiCategory.Premium, 85, 70, 45, 115),
			});
		}

		/// <summary>The model of the instrument id carries the program selector (a push button, a toggle, a phone program or a program slot).</summary>
		public static bool HasProgramSelector(string hiid, ProgramSelectorID selector)
		{
			ProgramSelectorID[] selectors;
			return hiid != null && _selectors.TryGetValue(ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(hiid), out selectors) && selectors.Contains(selector);
		}
	}
}
