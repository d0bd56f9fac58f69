// Stand-in for the platform's sound calibration states.
namespace ZalleRo.AppPlatform.BizMultiMedia
{
	public enum CalibrationState
	{
		Idle,
		Running,
		Completed,
		Stopped,
		Failed
	}
}
