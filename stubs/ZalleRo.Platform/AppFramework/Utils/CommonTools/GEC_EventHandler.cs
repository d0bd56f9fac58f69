// Stand-in for the GUI events capturer's callback.
namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public delegate void GEC_EventHandler(GEC_EventInfo eventInfo);
}
