// Stand-in for the platform's program of a fitting and its feature values.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IProgramNode
	{
	}
}
