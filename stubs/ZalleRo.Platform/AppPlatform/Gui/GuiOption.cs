// Stand-in for the platform's GUI options: what the screens show for the hearing instruments of the current client,
// taken from the product data of the fitted models (family, performance category, features). Texts are string keys.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.Gui
{
	public static class GuiOption
	{
		#region Current instruments

		/// <summary>The product data of the model fitted on a side, or null.</summary>
		private static IHiSelectionInfo CurrentInfo(Side side)
		{
			IPatientNode patients = FittingUtils.PatientNode;
			ICurrentPatient patient = patients != null ? patients.GetCurrentPatient() : null;
			ICurrentHiNode hi = patient != null ? patient.GetCurrentHiNode() : null;
			string productId = hi != null ? hi.GetHiProductID(side) : null;
			return productId != null ? ProductCatalog.FindByHiid(productId) : null;
		}

		private static IEnumerable<IHiSelectionInfo> CurrentInfos()
		{
			foreach (Side side in new[] { Side.Left, Side.Right })
			{
				IHiSelectionInfo info = CurrentInfo(side);
				if (info != null) yield return info;
			}
		}

		private static bool Any(Func<IHiSelectionInfo, bool> test)
		{
			foreach (IHiSelectionInfo info in CurrentInfos())
			{
				if (test(info)) return true;
			}
			return false;
		}

		private static bool HasLithiumBattery(IHiSelectionInfo info)
		{
			return info.HasFeature(SelectionFeatureInfo.Lithium_ion_Battery_13) || info.HasFeature(SelectionFeatureInfo.Lithium_ion_Battery_312_10A)
				|| info.HasFeature(SelectionFeatureInfo.Lithium_ion_Battery_675);
		}

		/// <summary>The family's name is one of names, or starts with one of the prefixes ending in '*'.</summary>
		private static bool FamilyIs(FamilyInfo family, params string[] names)
		{
			string name = family.ToString();
			foreach (string n in names)
			{
				if (n.EndsWith("*") ? name.StartsWith(n.TrimEnd('*'), StringComparison.Ordinal) : name == n) return true;
			}
			return false;
		}

		/// <summary>The model's family or its product line (the product id up to its version: "Hongkong_I") is one of names.</summary>
		private static bool FamilyOrLineIs(IHiSelectionInfo info, params string[] names)
		{
			foreach (string n in names)
			{
				if (n.EndsWith("*") && info.ProductID != null && info.ProductID.StartsWith(n.TrimEnd('*'), StringComparison.Ordinal)) return true;
			}
			return FamilyIs(info.Family, names);
		}

		private static bool CurrentFamilyIs(params string[] names)
		{
			return Any(info => FamilyOrLineIs(info, names));
		}

		private static bool CurrentFamilyIs(HiCategory category, params string[] names)
		{
			return Any(info => info.Category == category && FamilyOrLineIs(info, names));
		}

		private static bool IsPremium
		{
			get { return Any(info => info.Category == HiCategory.Premium); }
		}

		private static bool IsFitted
		{
			get { return Any(info => true); }
		}

		#endregion

		#region Families

		public static bool IsNairobiLike { get { return CurrentFamilyIs("Nairobi*"); } }
		public static bool IsBangkokLike { get { return CurrentFamilyIs("Bangkok*"); } }
		public static bool IsLosAngelesLike { get { return CurrentFamilyIs("LosAngeles*"); } }
		/// <summary>The rechargeable (lithium) models of the family.</summary>
		public static bool IsLosAngelesISR { get { return Any(i => FamilyIs(i.Family, "LosAngeles*") && HasLithiumBattery(i)); } }
		public static bool IsManilaLike { get { return CurrentFamilyIs("Manila*"); } }
		public static bool IsManilaISR { get { return Any(i => FamilyIs(i.Family, "Manila*") && HasLithiumBattery(i)); } }
		public static bool IsFlorence { get { return CurrentFamilyIs("Florence"); } }
		public static bool IsFlorenceArt { get { return CurrentFamilyIs("FlorenceArt"); } }
		public static bool IsFlorenceArtLike { get { return CurrentFamilyIs("FlorenceArt*"); } }
		public static bool IsGranada { get { return CurrentFamilyIs("Granada*"); } }
		public static bool IsAudeoWHSLike { get { return CurrentFamilyIs("Audeo*"); } }
		public static bool IsEdinburghLike { get { return CurrentFamilyIs("Edinburgh*"); } }
		public static bool IsNathosLike { get { return CurrentFamilyIs("Nathos*"); } }
		public static bool IsHongkongLike { get { return CurrentFamilyIs("Hongkong*"); } }
		public static bool IsHongkongOnly { get { return CurrentFamilyIs("Hongkong"); } }
		public static bool IsHongkong_I { get { return CurrentFamilyIs(HiCategory.Standard, "Hongkong*"); } }
		public static bool IsHongkongIII { get { return CurrentFamilyIs(HiCategory.Standard, "Hongkong*"); } }
		public static bool IsHongkong_IX { get { return CurrentFamilyIs(HiCategory.Premium, "Hongkong*"); } }
		public static bool IsAlize_I { get { return CurrentFamilyIs(HiCategory.Standard, "Alize*"); } }
		public static bool IsAlize_III { get { return CurrentFamilyIs(HiCategory.Standard, "Alize*"); } }
		public static bool IsCleo { get { return CurrentFamilyIs("Cleo*"); } }
		public static bool IsZhara { get { return CurrentFamilyIs("Zhara*"); } }
		public static bool IsCRT10 { get { return CurrentFamilyIs("CRT10*"); } }
		public static bool IsCRT312_IX { get { return CurrentFamilyIs(HiCategory.Premium, "CRT312*"); } }
		public static bool IsMini100 { get { return CurrentFamilyIs("Mini100*"); } }
		public static bool IsMicroPower_III { get { return CurrentFamilyIs(HiCategory.Standard, "MicroPower"); } }
		public static bool IsMicroPower_IX { get { return CurrentFamilyIs(HiCategory.Premium, "MicroPower"); } }
		public static bool IsMicroExtra { get { return CurrentFamilyIs("MicroExtra*"); } }
		public static bool IsJuniorMicro { get { return CurrentFamilyIs("Juno_Micro"); } }
		public static bool IsNanoBTE_III { get { return CurrentFamilyIs(HiCategory.Standard, "NanoBTE"); } }
		public static bool IsNanoBTE_V { get { return CurrentFamilyIs(HiCategory.Premium, "NanoBTE"); } }

		public static bool GetIsAudeoWHSLike(IHiSelectionInfo info)
		{
			return info != null && FamilyIs(info.Family, "Audeo*");
		}

		public static bool GetIsFlorenceArtLike(IHiSelectionInfo info)
		{
			return info != null && FamilyIs(info.Family, "FlorenceArt*");
		}

		public static bool GetIsLosAngelesLike(IHiSelectionInfo info)
		{
			return info != null && FamilyIs(info.Family, "LosAngeles*");
		}

		public static bool GetIsManilaLike(IHiSelectionInfo info)
		{
			return info != null && FamilyIs(info.Family, "Manila*");
		}

		/// <summary>A fitted model is of this family or of one listed after it.</summary>
		public static bool IsGreaterOrEqualThan(FamilyInfo family)
		{
			return Any(info => info.Family >= family);
		}

		/// <summary>The family's models come in more than one colour, so their pictures are drawn in the chosen colour.</summary>
		public static bool SupportsColoredHiPicture(FamilyInfo family)
		{
			foreach (IHiSelectionInfo info in ProductCatalog.All)
			{
				if (info.Family == family && info.Colors != null && info.Colors.Values.Count > 1) return true;
			}
			return false;
		}

		#endregion

		#region Features

		public static bool HasDataLoggingHistory { get { return IsFitted; } }
		public static bool HasDataLoggingAlerts { get { return IsFitted; } }
		public static bool HasProgramActivity { get { return IsFitted; } }
		public static bool HasMicModeActivity { get { return IsFitted; } }
		public static bool HasSoundCleaningActivity { get { return IsFitted; } }
		public static bool HasAutomaticProgramUserPreference { get { return IsPremium; } }
		public static bool HasManualProgramUserPreference { get { return IsFitted; } }
		public static bool AutomaticProgramActivitySummaryEnabled { get { return IsPremium; } }
		public static bool HasAutoPilotPreferences { get { return IsPremium; } }
		public static bool AFTShowAutopilotProgramsExpanded { get { return IsPremium; } }
		public static bool STTAvailable { get { return IsPremium; } }

		/// <summary>The automatic programs are chosen as one (smart) program: every simulated instrument has them
		/// (ProgramManagerNode), and the AFT's program selector selects nothing else while their list is collapsed.</summary>
		public static bool HasSmartMode()
		{
			return IsFitted;
		}

		/// <summary>Standard models offer the cancellers only on or off, premium ones a range of strengths.</summary>
		public static bool DisplayOnOffFCRange { get { return !IsPremium; } }
		public static bool DisplayOnOffNCRange { get { return !IsPremium; } }
		public static bool DisplayOnOffRCRange { get { return !IsPremium; } }
		public static bool DisplayOnOffWNCRange { get { return !IsPremium; } }

		/// <summary>Levels of the fine tuning modifiers: 1 coarse, 2 fine.</summary>
		public static int ModifierLevelMax { get { return 2; } }

		/// <summary>Steps of the feedback test progress bar: the simulated test reports once per frequency it measures.</summary>
		public static int NbOfStepsProgressBarFBTest { get { return IsFitted ? FittingNode.Frequencies.Length : 0; } }

		public static bool IsModeJunior(FittingMode mode)
		{
			return mode != null && mode.IsJunior;
		}

		public static bool IsOneModeJunior(FittingMode[] modes)
		{
			if (modes == null) return false;
			foreach (FittingMode mode in modes)
			{
				if (IsModeJunior(mode)) return true;
			}
			return false;
		}

		/// <summary>The audiometer transducers offered: with iso389 (or DSL v5) only the insert phones.</summary>
		public static List<TransducerType> GetDisplayableTransducerTypes(bool iso389)
		{
			List<TransducerType> result = new List<TransducerType>();
			foreach (TransducerType type in Enum.GetValues(typeof(TransducerType)))
			{
				if (type == TransducerType.NotDefined) continue;
				if (iso389 && type != TransducerType.InsertPhone && type != TransducerType.DanishInsertPhone) continue;
				result.Add(type);
			}
			return result;
		}

		#endregion

		#region Texts (string keys)

		public static string StringAutoPilot { get { return "GuiOption.StringAutoPilot"; } }
		public static string StringAutoPilotPrograms { get { return "GuiOption.StringAutoPilotPrograms"; } }
		public static string StringAutoPilotPreferences { get { return "GuiOption.StringAutoPilotPreferences"; } }
		public static string StringAutoPilotVolumeCorrections { get { return "GuiOption.StringAutoPilotVolumeCorrections"; } }
		public static string StringNoiseCanceler { get { return "GuiOption.StringNoiseCanceler"; } }
		public static string StringFeedbackCanceler { get { return "GuiOption.StringFeedbackCanceler"; } }
		public static string StringWindNoiseCanceler { get { return "GuiOption.StringWindNoiseCanceler"; } }
		public static string StringReverberationCanceller { get { return "GuiOption.StringReverberationCanceller"; } }
		public static string StringDigitalSurroundZoom { get { return "GuiOption.StringDigitalSurroundZoom"; } }
		public static string StringLabelFittingStrategy { get { return "GuiOption.StringLabelFittingStrategy"; } }
		public static string ModeSelectorChicagoTextCenter { get { return "GuiOption.ModeSelectorChicagoTextCenter"; } }
		public static string ModeSelectorChicagoTextRight { get { return "GuiOption.ModeSelectorChicagoTextRight"; } }
		public static string AutopilotModeEnum { get { return "GuiOption.AutopilotModeEnum"; } }

		public static string GetStringStartUpDelay(string tag)
		{
			return "GuiOption.StartUpDelay." + tag;
		}

		/// <summary>The text of a unit size value; none for no value.</summary>
		public static string GetUnitLengthString(Side side, IHiSelectionInfo info, string value)
		{
			return string.IsNullOrEmpty(value) ? string.Empty : "GuiOption.UnitLength." + value;
		}

		public static string GetStringAutoPilotKey(FamilyInfo family, string productId)
		{
			return "GuiOption.AutoPilot." + family;
		}

		public static string GetKeyNoiseCanceler(FamilyInfo family, string productId)
		{
			return "GuiOption.NoiseCanceler." + family;
		}

		public static string GetKeyFeedbackCanceler(FamilyInfo family, bool phaseInverter)
		{
			return "GuiOption.FeedbackCanceler." + family + (phaseInverter ? ".PhaseInverter" : "");
		}

		public static string GetKeyWindNoiseCanceler(FamilyInfo family)
		{
			return "GuiOption.WindNoiseCanceler." + family;
		}

		public static string GetKeyDigitalSurroundZoom(FamilyInfo family, string productId)
		{
			return "GuiOption.DigitalSurroundZoom." + family;
		}

		#endregion
	}
}
