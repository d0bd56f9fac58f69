// Stand-in for one file of a background transfer job.
namespace SharpBits.Base
{
	public class BitsFile
	{
		internal BitsFile(string remoteName, string localName)
		{
			RemoteName = remoteName;
			LocalName = localName;
		}

		public string RemoteName { get; }
		public string LocalName { get; }
	}
}
