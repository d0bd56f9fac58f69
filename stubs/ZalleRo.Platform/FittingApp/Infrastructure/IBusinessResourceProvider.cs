// Stand-in for the platform's provider of texts that the business layer looks up.
namespace ZalleRo.FittingApp.Infrastructure
{
	public interface IBusinessResourceProvider
	{
		string GetString(string key);
	}
}
