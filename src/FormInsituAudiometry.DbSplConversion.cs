using System.Windows.Forms;
using System.Security.Principal;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;



using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix {
	#region class FormInsituAudiometry

	public partial class FormInsituAudiometry : FormBase, IMessageFilter {
		/// <summary>
		/// Converts the DbSPL response obtained from SendValue/GetValue for LOUDNESS:DELTA into a graph line
		/// meaning dB HL hearing loss values.
		/// Depends on side, current ear coupling vent and whether extrapolate is true or not.
		/// </summary>
		/// <param name="side">Left or Right</param>
		/// <param name="responseDbSpl">The dB HL - dB SPL response obtained from SendValue/GetValue for LOUDNESS:DELTA</param>
		/// <param name="extrapolate">whether extrapolate should be used or not</param>
		/// <param name="mapToLogGrid">whether response frequncy should be mapped to log grid or not</param>
		/// <returns></returns>
		protected GraphLine ConvertDbSplResponse2DbHlGraphLine( Side side, ITwoAssociationArray responseDbSpl, bool extrapolate, bool mapToLogGrid )
		{
			IInSituNode inSituNode = FittingUtils.CurrentPatient.GetCurrentFitting(side).GetInSituNode();
			Vent curVent = Vent.None;
			InSituMeasurement responseKnown = InSituMeasurement.Open;

			// The coupling is chosen by comparing the combobox's displayed text with localized
			// strings, so the foam tip and AOV entries must use exactly these strings.
			if (cbVent[(int)side].Text == GuiStrings.GetString( TagFoamEarTip ))
			{
				curVent = Vent.None;
				// Foam tip is converted with no vent and the FoamEarTip measurement; every other
				// choice uses Open.
				responseKnown = InSituMeasurement.FoamEarTip;
			}
				// if the user selected AOV we build the name of the vent dependend on the current hearing instrument type
			else if (cbVent[(int)side].Text == GuiStrings.GetString( TagAOV ))
			{
				VentCategory aovVentType = VentCategory.ClosedFitting;
				AcousticalCouplingParameters coupling = FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters;
				AcousticParamsInfo api = new AcousticParamsInfo( side, CommonData.CurrentHiSelectionInfo[(int)side] );
				
				// The XRec check runs before the slim check, so a vent matching both is treated as
				// AovXRec.
				if (api.GetIsAovXRecVent( coupling.Vent ))
				{
					aovVentType = VentCategory.AovXRec;
				}
				else if (api.GetIsAovSlimVent( coupling.Vent ))
				{
					aovVentType = VentCategory.AovSlimMono;
				}
				else // it is default AOV
				{
					aovVentType = VentCategory.AovDefault;
				}

				IFittingNode ifNode = FittingUtils.CurrentPatient.GetCurrentFitting(side);
				// Default AOV asks the fitting for its optimized vent directly; the other AOV
				// categories also pass the category and the coupling's AovMass.
				if (aovVentType == VentCategory.AovDefault)
				{
					curVent = ifNode.GetAcousticOptimizedVent();
				}
				else
				{
					// AovMass.Value is read here, so it must have a value for XRec and slim AOV
					// couplings.
					curVent = ifNode.GetAcousticOptimizedVentForFittingAOV( aovVentType, coupling.AovMass.Value );
				}
				responseKnown = InSituMeasurement.Open;
			}
			else // the user selected a vent in the combobox
			{
				// In the remaining case the combobox's SelectedValue must be a Vent, or the cast
				// fails.
				curVent = (Vent)cbVent[(int)side].SelectedValue;
				responseKnown = InSituMeasurement.Open;
			}
			
			// A null response is passed through as null rather than converted;
			// ConvertResponse2GraphLine then receives null.
			ITwoAssociationArray responseDbHl = responseDbSpl == null ? null : inSituNode.ConvertDbSpl2DbHl(responseDbSpl, responseKnown, curVent);

			return ConvertResponse2GraphLine(CrossHairCtrl[(int)side], responseDbHl, extrapolate, mapToLogGrid);
		}
	}
	#endregion
}
