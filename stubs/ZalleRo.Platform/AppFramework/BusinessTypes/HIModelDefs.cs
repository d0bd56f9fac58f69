// Stand-in for the platform's names of hearing instrument feature parameters.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public static class HIModelDefs
	{
		public enum EParams
		{
			AMST_DIR_TOGGLE,
			BinauralStreamingEnabled,
			Enumeration,
			InputSource,
			IsActive,
			MicStatus,
			MicStatus_VAL,
			AMST
		}
	}
}
