// Stand-in for DevExpress.Utils.KeyShortcut: the key combination that triggers an editor button or item.
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class KeyShortcut
	{
		public KeyShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; private set; }

		public bool IsExist
		{
			get { return Key != Keys.None; }
		}
	}
}
