// Stand-in for the platform's country entry (name and ISO code).
namespace ZalleRo.AppFramework.Utils
{
	public class CountryData
	{
		public CountryData(string countryName, string countryIsoCode)
		{
			CountryName = countryName;
			CountryIsoCode = countryIsoCode;
		}

		public string CountryName { get; private set; }
		public string CountryIsoCode { get; private set; }
	}
}
