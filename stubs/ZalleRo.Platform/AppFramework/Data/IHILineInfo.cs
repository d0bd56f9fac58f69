// Stand-in for a product line (family) of the platform's product database.
namespace ZalleRo.AppFramework.Data
{
	public interface IHILineInfo
	{
		string Name { get; }
	}
}
