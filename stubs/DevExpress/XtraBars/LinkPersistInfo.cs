// Stand-in for DevExpress.XtraBars.LinkPersistInfo: one entry of a bar or menu, the item it shows and whether a group starts there.
namespace DevExpress.XtraBars
{
	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public LinkPersistInfo(BarLinkUserDefines userDefine, bool visible, BarItem item, bool beginGroup) : this(item, beginGroup)
		{
			UserDefine = userDefine;
			Visible = visible;
		}

		public BarItem Item { get; set; }
		public bool BeginGroup { get; set; }
		public BarLinkUserDefines UserDefine { get; set; }
		public bool Visible { get; set; }
	}
}
