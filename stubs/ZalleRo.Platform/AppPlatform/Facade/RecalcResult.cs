// Stand-in for the platform's need of recalculation of one side.
namespace ZalleRo.AppPlatform.Facade
{
	public enum RecalcResult
	{
		None,
		UpdateDirty,
		Recalculated,
	}
}
