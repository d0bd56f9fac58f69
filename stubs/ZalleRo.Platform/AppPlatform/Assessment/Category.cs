// Stand-in for the COSI listening situation categories.
namespace ZalleRo.AppPlatform.Assessment
{
	public enum Category
	{
		UnKnown,
		ConversationQuiet,
		ConversationNoise,
		Television,
		Telephone,
		Group,
		Other
	}
}
