// Stand-in for the current client's side that tells whether its audiograms changed since the client was loaded or saved.
using System.Text;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class CurrentPatient
	{
		/// <summary>The audiograms as loaded or last saved (DiagnosticsText).</summary>
		private string _keptDiagnostics;

		/// <summary>True when the audiograms differ from the ones loaded or last saved, so that a value that a screen sets
		/// and sets back (as the in-situ screen does with the precalculation flag while it draws) leaves nothing to save.</summary>
		private bool DiagnosticsChanged
		{
			get { return DiagnosticsText() != _keptDiagnostics; }
		}

		/// <summary>Everything that the audiograms and in-situ audiograms of both ears hold, as text.</summary>
		private string DiagnosticsText()
		{
			StringBuilder sb = new StringBuilder();
			foreach (Diagnostics d in _record.Diagnostics)
				foreach (Audiogram a in new[] { d.Audiogram, d.InSituAudiogram })
				{
					sb.Append(a.SpeechUCL).Append(';').Append(a.InSituMeasurement).Append(';').Append(a.InSituAovEnabled).Append(';').Append(a.InSituMeasurementVent)
						.Append(';').Append(a.CreationTime.Ticks).Append(';').Append(a.ModificationTime.Ticks).AppendLine();
					foreach (AudiogramMeasurement m in new[] { a.AC, a.BC, a.UCL })
						sb.AppendLine(m == null ? "-" : m.Source + Points(m.Points) + Points(m.NeverRespondsLimit) + Points(m.AlwaysRespondsLimit) + ";" + m.UseForPrecalculation
							+ (m.Conditions == null ? null : ";" + m.Conditions.TransDucer + ";" + m.Conditions.SignalSpectrum));
				}
			return sb.ToString();
		}

		private static string Points(ITwoAssociationArray points)
		{
			return points == null ? ";-" : ";" + string.Join(",", points.Key) + "/" + string.Join(",", points.Value);
		}
	}
}
