// Stand-in for the platform's conditions of a real-ear-to-coupler difference measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class RecdMeasurementConditions
	{
		public RecdMeasurementConditions()
		{
			MoldType = MoldType.CUSTOM_EAR_MOLD;
			RecdVent = RecdVent.OCCLUDED;
			CouplerSize = CouplerSize.FOAM_TIP;
		}

		/// <summary>The usual coupling for the style: foam tips, vented, for receiver-in-canal and slim styles; else custom molds.</summary>
		public RecdMeasurementConditions(Style style) : this()
		{
			string s = style.ToString();
			if (s.Contains("RIC") || s.Contains("Slim")) {
				MoldType = MoldType.FOAM_EAR_TIP;
				RecdVent = RecdVent.VENTED;
			}
		}

		public MoldType MoldType { get; set; }
		public RecdVent RecdVent { get; set; }
		public CouplerSize CouplerSize { get; set; }
	}
}
