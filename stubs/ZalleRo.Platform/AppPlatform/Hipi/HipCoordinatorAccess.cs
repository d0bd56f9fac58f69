// Stand-in for the platform's access to the one coordinator of the instrument interface.
namespace ZalleRo.AppPlatform.Hipi
{
	public static class HipCoordinatorAccess
	{
		private static readonly HipCoordinator _coordinator = new HipCoordinator();

		public static IHipCoordinator HipCoordinatorIf
		{
			get { return _coordinator; }
		}
	}
}
