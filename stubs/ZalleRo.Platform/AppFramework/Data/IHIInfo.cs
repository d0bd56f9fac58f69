// Stand-in for one model of the platform's product database.
namespace ZalleRo.AppFramework.Data
{
	public interface IHIInfo
	{
		string HIID { get; }
		string Name { get; }
	}
}
