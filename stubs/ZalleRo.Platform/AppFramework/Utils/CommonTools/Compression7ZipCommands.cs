// Stand-in for the framework's archive command options.
namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class Compression7ZipCommands
	{
		public enum ArchiveFormat
		{
			Zip,
			SevenZip
		}
	}
}
