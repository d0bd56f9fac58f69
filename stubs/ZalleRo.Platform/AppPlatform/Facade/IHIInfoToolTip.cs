// Stand-in for the facade's product tool tip data.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IHIInfoToolTip
	{
		string GetDescriptionKey(string productId);

		/// <summary>The keys of the built-in features of the model.</summary>
		string[] GetFeatureKeys(string productId);

		/// <summary>The keys of the options (accessories and couplings) of the model.</summary>
		string[] GetOptionKeys(string productId);
	}
}
