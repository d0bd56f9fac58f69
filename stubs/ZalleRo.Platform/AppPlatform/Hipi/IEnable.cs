// Stand-in for the platform's feature that can be switched on and off.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IEnable
	{
		bool Enabled { get; set; }
	}
}
