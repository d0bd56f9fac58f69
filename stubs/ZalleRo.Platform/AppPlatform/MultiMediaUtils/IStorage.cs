// Stand-in for the platform's storage of a multimedia configuration file.
namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	/// <summary>A configuration storage handed to the multimedia manager (see ConfigSettings).</summary>
	public interface IStorage
	{
	}
}
