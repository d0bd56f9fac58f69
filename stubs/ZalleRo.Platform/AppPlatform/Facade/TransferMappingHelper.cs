// Stand-in for the platform's mapping between this application's values and the generic ones of transferred
// fitting data: levels are fractions (0..1) there and percent here; program access methods are selector names.
using System;
using System.Text.RegularExpressions;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class TransferMappingHelper
	{
		public string GetGenericAccessMethod(ProgramSelectorID selector, string applicationId)
		{
			return selector.ToString();
		}

		public ProgramSelectorID GetIpfgAccessMethod(string accessMethod)
		{
			// A manual slot, P<n> or Program<n> as the saving family named it, is the generic manual program n (DefaultManual<n>),
			// which the module puts on the importing family's first free manual slot, whatever that family names its slots.
			Match manual = Regex.Match(accessMethod, "^(?:P|Program)([1-5])$");
			if (manual.Success)
				accessMethod = "DefaultManual" + manual.Groups[1].Value;
			ProgramSelectorID selector;
			return Enum.TryParse(accessMethod, out selector) ? selector : ProgramSelectorID.SelectorIDUnknown;
		}

		/// <summary>The kind of program without "Custom" and numbering: "Custom Speech 2" gives "Speech".</summary>
		public string GetGenericMainUsage(string programType, string applicationId)
		{
			string usage = (programType ?? string.Empty).Trim();
			if (usage.StartsWith("Custom "))
				usage = usage.Substring(7);
			int space = usage.LastIndexOf(' ');
			int number;
			if (space > 0 && int.TryParse(usage.Substring(space + 1), out number))
				usage = usage.Substring(0, space);
			return usage;
		}

		public int GetGenericOcclusionLevel(int occlusion, string applicationId)
		{
			return occlusion;
		}

		public int GetIpfgOcclusionLevel(int occlusionLevel)
		{
			return occlusionLevel;
		}

		public int GetIpfgExperienceLevel(double experienceLevel)
		{
			return (int)Math.Round(experienceLevel * 100);
		}

		public int GetIpfgGlobalDegreeOfCompression(double degreeOfCompression)
		{
			return (int)Math.Round(degreeOfCompression * 100);
		}
	}
}
