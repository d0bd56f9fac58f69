// Stand-in for the platform's language settings of an accessory.
namespace ZalleRo.AppPlatform.IAcP.Features
{
	public interface ILanguageA
	{
		string LanguageName { get; set; }
		string[] SupportedLanguages { get; }
	}
}
