// Stand-in for the platform's notification that the maximum output of a program changed.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public delegate void MPOChangedDelegate(Side side, ushort programId, MPOChangedDelegateEventArgs e);
}
