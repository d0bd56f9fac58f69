// Stand-in for the platform's state of the data found in a detected instrument, numbered like DetailedSituation.
namespace ZalleRo.AppPlatform.Facade
{
	public enum DetailHiState
	{
		/// <summary>The instrument holds the current fitting (DetailedSituation.Standard).</summary>
		CurrentDataKnown = (int)DetailedSituation.Standard,
	}
}
