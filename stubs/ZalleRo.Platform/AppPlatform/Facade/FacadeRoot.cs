// Stand-in for the platform's facade root (the in-memory root of all facade nodes).
namespace ZalleRo.AppPlatform.Facade
{
	public partial class FacadeRoot : IFacadeRoot
	{
	}
}
