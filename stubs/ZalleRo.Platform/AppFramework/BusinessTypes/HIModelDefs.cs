// Stand-in for the platform's names of instrument model parameters.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public static class HIModelDefs
	{
		public enum EParams
		{
			Enumeration,
			IsActive,
			InputSource,
			MicStatus,
			MicStatus_VAL,
			AMST,
			AMST_DIR_TOGGLE,
			BinauralStreamingEnabled,
		}
	}
}
