// Stand-in for the facade's product tool tip data.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IHIInfoToolTip
	{
		/// <summary>The keys of the features of the model.</summary>
		string[] GetFeatureKeys(string productId);
	}
}
