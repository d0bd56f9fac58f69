using System;
using System.Linq;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The outcome assessment: the client's needs (COSI) with the degree of change and final
	/// ability answered after the fitting. The answers are kept with the client's assessment as
	/// FormCosi keeps the needs; the assessment date is kept when the screen updates its data with an answer given.
	/// </summary>
	public class FormOutcome : FormCosi
	{
		public FormOutcome()
		{
			// Design mode: FormCosi stops before its rows exist.
			if (cosiRows == null)
			{
				return;
			}

			foreach (CosiRowControl row in cosiRows)
			{
				row.AnswersEnabled = true;
			}
			panelChange.Enabled = true;
			panelAbility.Enabled = true;
			buttonClearAnswers.Enabled = true;
			// An outcome not yet assessed is assessed on the day it is made, unless another date is chosen.
			if (CosiSession.OutcomeAssessedTime == DateTime.MinValue)
			{
				dateTimeAssessed.Value = DateTime.Now;
			}
			dateTimeAssessed.Visible = true;
		}

		#region Overrides

		protected override void OnUpdatingData(UpdateEventArgs e)
		{
			// An outcome is assessed once an answer is given; only looking at the screen assesses nothing.
			if (CommonData.CanLogCommand && cosiRows.Select(row => row.Situation).Any(s => s != null && (s.DegreeOfChange >= 0 || s.FinalAbility >= 0)))
			{
				CosiSession.OutcomeAssessedTime = dateTimeAssessed.Value;
			}
			base.OnUpdatingData(e);
		}

		#endregion
	}
}
