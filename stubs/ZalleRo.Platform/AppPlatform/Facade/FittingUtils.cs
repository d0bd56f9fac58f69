// Stand-in for the platform's shortcuts to the facade's current client and fitting.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public static partial class FittingUtils
	{
		/// <summary>The text shown where no hearing instrument is selected.</summary>
		public const string HiNone = "-";

		public static IFacadeRoot FacadeRoot
		{
			get
			{
				return (IFacadeRoot)ComponentManager.TheManager.GetComponent("Facade", "Facade", null, true)
					.GetInterface("ZalleRo.AppPlatform.Facade.IFacadeRoot");
			}
		}

		/// <summary>Updates the curve displays on the screen after a change of the fitting.</summary>
		public static void UpdateCurveDisplay()
		{
			foreach (ZalleRo.AppPlatform.Gui.CurveDisplayControl display in ZalleRo.AppPlatform.Gui.CurveDisplayControl.Shown.ToArray())
				display.UpdateCurves();
		}

		public static IPatientNode PatientNode
		{
			get { return FacadeRoot.GetPatientNode(); }
		}

		public static IHiSelectionNode HiSelectionNode
		{
			get { return FacadeRoot.GetSelectionNode().GetHiSelection(); }
		}

		public static FittingMode CurrentFittingMode
		{
			get { return FacadeRoot.GetPreferencesNode().ActiveFittingMode; }
		}

		/// <summary>The product data of the instrument fitted on the side, null when none is.</summary>
		public static IHiSelectionInfo GetCurrentHiSelectionInfo(Side side)
		{
			IFittingNode fitting = GetCurrentFitting(side);
			return fitting == null || fitting.ComposedHiid == null ? null : HiSelectionNode.QueryHISelectionInfoByHIID(fitting.ComposedHiid.Id);
		}

		public static string GetCurrentHiProductID(Side side)
		{
			IHiSelectionInfo info = GetCurrentHiSelectionInfo(side);
			return info == null ? string.Empty : info.ProductID;
		}

		public static string GetCurrentHiName(Side side)
		{
			IHiSelectionInfo info = GetCurrentHiSelectionInfo(side);
			return info == null ? string.Empty : info.ModelName;
		}

		/// <summary>The style of the instrument on the side; the first style when none is fitted.</summary>
		public static ZalleRo.AppFramework.BusinessTypes.Style GetCurrentStyle(Side side)
		{
			IHiSelectionInfo info = GetCurrentHiSelectionInfo(side);
			return info == null ? default(ZalleRo.AppFramework.BusinessTypes.Style) : info.Style;
		}

		/// <summary>The family of the fitted instruments (left first), Unknown when none is fitted.</summary>
		public static FamilyInfo GetCurrentFamily()
		{
			IHiSelectionInfo info = GetCurrentHiSelectionInfo(Side.Left) ?? GetCurrentHiSelectionInfo(Side.Right);
			return info == null ? FamilyInfo.Unknown : info.Family;
		}

		/// <summary>True if an instrument fitted on either side has the feature.</summary>
		public static bool HasFeature(SelectionFeatureInfo feature)
		{
			foreach (Side side in Side.Both)
			{
				IHiSelectionInfo info = GetCurrentHiSelectionInfo(side);
				if (info != null && info.HasFeature(feature))
					return true;
			}
			return false;
		}

		/// <summary>The side worked on: the left one when it is fitted, else the right one when it is, else the left.</summary>
		public static Side SelectedSide
		{
			get { return GetCurrentFitting(Side.Left) == null && GetCurrentFitting(Side.Right) != null ? Side.Right : Side.Left; }
		}

		/// <summary>The client's formula on the selected side, else the fitting mode's preferred one.</summary>
		public static FormulaID SelectedFittingFormula
		{
			get
			{
				FormulaID formula;
				return CurrentPatient != null && Enum.TryParse(CurrentPatient.GetTargetFormula(SelectedSide), out formula) ? formula : PreferredFittingFormula;
			}
		}

		/// <summary>The fitting mode's preferred formula, which a client's fitting takes until another one is set.</summary>
		public static FormulaID PreferredFittingFormula
		{
			get
			{
				FormulaID formula;
				string preferred = FacadeRoot.GetPreferencesNode().GetFittingPreferences().GetEnumPreference(PreferenceIdCalculation.FittingFormula).Value;
				return Enum.TryParse(preferred, out formula) ? formula : FormulaID.AdaptiveDigital;
			}
		}

		/// <summary>The formulas of the instrument on the selected side, with the selected formula as default.</summary>
		public static IEnumValueRange GetCurrentFittingFormula()
		{
			IHiSelectionInfo info = GetCurrentHiSelectionInfo(SelectedSide);
			IEnumValueRange range = FacadeRoot.GetFittingFormulaNode().GetTargetFormulas(info == null ? null : info.HIID);
			if (range.IsInRange(SelectedFittingFormula.ToString()))
				range.DefaultValue = SelectedFittingFormula.ToString();
			return range;
		}

		/// <summary>The client loaded, null while none is selected.</summary>
		public static ICurrentPatient CurrentPatient
		{
			get { return PatientNode.GetCurrentPatient(); }
		}
	}
}
