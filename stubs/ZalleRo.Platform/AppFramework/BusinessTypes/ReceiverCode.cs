// Stand-in for the framework's special receiver sub-codes of an acoustical coupling code.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public static class ReceiverCode
	{
		/// <summary>Sub-code of a generic receiver (no specific receiver chosen).</summary>
		public const int GenericValue = 99;
	}
}
