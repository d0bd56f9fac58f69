// Stand-in for the platform's handler of firmware upgrade progress.
namespace ZalleRo.AppPlatform.Hipi
{
	public delegate void UpgradeProgressEventHandler(object sender, UpgradeProgressEventArgs e);
}
