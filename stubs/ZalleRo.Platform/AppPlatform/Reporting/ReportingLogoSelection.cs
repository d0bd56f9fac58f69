// Stand-in for the platform's choice of the report header: nothing, a logo image or a text.
namespace ZalleRo.AppPlatform.Reporting
{
	public enum ReportingLogoSelection
	{
		Blank,
		Logo,
		Text
	}
}
