// Stand-in for the platform's in-situ signal generator node.
namespace ZalleRo.AppPlatform.Facade
{
	public interface ISignalGeneratorNode
	{
	}
}
