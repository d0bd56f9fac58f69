// Stand-in for the platform's setting names.
namespace ZalleRo.AppFramework.Utils
{
	public static class ChinookConfigurationConst
	{
		public const string AppInstallationID = "AppInstallationID";
		public const string ChinookCountry = "ChinookCountry";
		public const string ChinookLanguage = "ChinookLanguage";
		public const string EMailOutlook = "EMailOutlook";
		public const string HelpLanguage = "HelpLanguage";
		public const string LocalKey = "LocalKey";
		public const string NoahLanguage = "NoahLanguage";
		public const string SmtpAuthUser = "SmtpAuthUser";
		public const string SmtpPassword = "SmtpPassword";
		public const string SmtpPortNumber = "SmtpPortNumber";
		public const string SmtpServerName = "SmtpServerName";
		public const string VoiceMessagesLanguage = "VoiceMessagesLanguage";
	}
}
