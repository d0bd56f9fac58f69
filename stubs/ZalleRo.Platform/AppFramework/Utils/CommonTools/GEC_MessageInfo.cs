// Stand-in for the GUI events capturer's description of a window message.
namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class GEC_MessageInfo
	{
		public uint msgId;
	}
}
