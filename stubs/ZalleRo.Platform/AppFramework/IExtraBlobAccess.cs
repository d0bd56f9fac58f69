// Stand-in for the platform's named extra data blocks stored with a client.
namespace ZalleRo.AppFramework
{
	public interface IExtraBlobAccess
	{
		string[] GetExtraBlobNames();

		/// <summary>The stored block, null when there is none under that name.</summary>
		byte[] GetExtraBlob(string name);
		void SetExtraBlob(string name, int version, byte[] value);
		void RemoveExtraBlob(string name);
	}
}
