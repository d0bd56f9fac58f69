// Stand-in for the platform's in-situ crosshair: a crosshair graph laid out as an audiogram (0 dB at the top).
namespace ZalleRo.AppPlatform.Gui
{
	public class InSituCrosshairControl : CrosshairControl
	{
		/// <summary>The level axis, drawn with 0 dB at the top.</summary>
		public new Axis YAxis
		{
			get { return base.YAxis; }
			set
			{
				base.YAxis = value;
				if (value != null) value.IsInverted = true;
			}
		}
	}
}
