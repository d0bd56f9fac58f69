// Stand-in for the platform's GUI string lookup. There is no string table: every lookup answers its key.
using System.Linq;

namespace ZalleRo.AppPlatform.Facade.GuiFramework
{
	public class GuiStrings
	{
		public enum EStringExtension
		{
			None,
			Append,
			Prepend
		}

		protected GuiStrings()
		{
		}

		public static string GetString(string key)
		{
			return key;
		}

		/// <summary>The key, followed by the arguments that the text would hold.</summary>
		public static string GetString(string key, params object[] args)
		{
			if (args == null || args.Length == 0)
				return key;
			return key + ": " + string.Join(", ", args.Select(a => a == null ? string.Empty : a.ToString()).ToArray());
		}

		/// <summary>The key with a blank appended or prepended, for texts that are joined.</summary>
		public static string GetString(string key, EStringExtension extension)
		{
			switch (extension)
			{
				case EStringExtension.Append:
					return key + " ";
				case EStringExtension.Prepend:
					return " " + key;
				default:
					return key;
			}
		}

		/// <summary>The key of an item (program, enum value...): its name.</summary>
		public static string GetString(object item)
		{
			return item == null ? string.Empty : item.ToString();
		}

		public static string GetCaptionString(object key)
		{
			return "Caption." + key;
		}

		public static string GetHintString(object hint)
		{
			return "Hint." + hint;
		}

		public static string GetProblemString(object problemId)
		{
			return "Problem." + problemId;
		}

		public static string GetSoundTypeString(object situationId)
		{
			return "SoundType." + situationId;
		}

		public static string GetSoundTypeToolTip(object situationId)
		{
			return "SoundType.ToolTip." + situationId;
		}

		public static string GetFeatureParamValueString(object value)
		{
			return "FeatureParamValue." + value;
		}

		public static string GetStandardAreaLegendString(object selection)
		{
			return "Legend.StandardArea." + selection;
		}

		public static string GetExtendedAreaLegendString(object selection)
		{
			return "Legend.ExtendedArea." + selection;
		}

		public static string GetString4Feature(string feature)
		{
			return "Feature." + feature;
		}

		public static string GetString4Param(object param)
		{
			return "Param." + param;
		}

		/// <summary>The key of a parameter value of a program of the fitting.</summary>
		public static string GetString4Value(object fitting, object programId, object feature, object param, object value)
		{
			return "Value." + feature + "." + param + "." + value;
		}

		public static string GetTubingString(object side, string key)
		{
			return key;
		}

		/// <summary>The key of a program item; the flags ask for the short and for the generic form.</summary>
		public static string GetProgramItemKey(object programItem, bool shortName, bool generic)
		{
			string key = "Program." + programItem;
			if (shortName)
				key += ".Short";
			if (generic)
				key += ".Generic";
			return key;
		}

		/// <summary>The name of a program item: its key, and after a blank its variation where it has one (an Audibility program's number).</summary>
		public static string GetProgramItemString(object programItem)
		{
			ZalleRo.AppFramework.BusinessTypes.IProgramItem item = programItem as ZalleRo.AppFramework.BusinessTypes.IProgramItem;
			return GetProgramItemKey(programItem, false, false) + (item != null && !string.IsNullOrEmpty(item.Variation) ? " " + item.Variation : string.Empty);
		}

		public static string GetProgramItemString(object programItem, ZalleRo.AppFramework.CustomResources.DictionaryOwner owner)
		{
			return GetProgramItemString(programItem);
		}

		/// <summary>The program's custom name (NoahCustom) in the UI language; null where it has none. The automatic dictionary (Auto),
		/// which the module asks for a program without a slot (a program manager's tile), answers that name, else the program's name.</summary>
		public static string GetProgramItemStringExplicit(object programItem, ZalleRo.AppFramework.CustomResources.DictionaryOwner owner)
		{
			if (owner == ZalleRo.AppFramework.CustomResources.DictionaryOwner.Auto)
				return GetProgramItemStringExplicit(programItem, ZalleRo.AppFramework.CustomResources.DictionaryOwner.NoahCustom) ?? GetProgramItemString(programItem);
			return owner == ZalleRo.AppFramework.CustomResources.DictionaryOwner.NoahCustom
				? ZalleRo.AppFramework.CustomResources.CustomResources.ProgramName(GetProgramItemKey(programItem, false, true), ZalleRo.FittingApp.Languages.Instance.CurrentUILanguage)
				: null;
		}

		/// <summary>The text of a message description: its keys.</summary>
		public static string GetStringComplete(object messageDescription)
		{
			return messageDescription == null ? string.Empty : messageDescription.ToString();
		}

		public static string GetStringDebug(object messageDescription)
		{
			return messageDescription == null ? string.Empty : messageDescription.ToString();
		}
	}
}
