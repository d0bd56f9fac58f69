// Stand-in for the platform's node of the current hearing instruments: activation, read and write, firmware upgrade.
namespace ZalleRo.AppPlatform.Facade
{
	public interface ICurrentHiNode
	{
	}
}
