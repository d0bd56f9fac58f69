// Stand-in for the platform's trigger agent: binds items of one kind (menu item, button...) to commands.
using System.Collections.Generic;
using System.Drawing;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class CommandTriggerAgent
	{
		private readonly Dictionary<object, IAppCommand> _commands = new Dictionary<object, IAppCommand>();

		public virtual void TriggerAdded(object item, IAppCommand cmd)
		{
			_commands[item] = cmd;
		}

		public virtual void TriggerRemoved(object item, IAppCommand cmd)
		{
			_commands.Remove(item);
		}

		public IAppCommand GetCommandForTrigger(object item)
		{
			IAppCommand cmd;
			return item != null && _commands.TryGetValue(item, out cmd) ? cmd : null;
		}

		public virtual void Enable(object item, bool bEnable)
		{
		}

		public virtual void EnableTag(object item, object tag, bool bEnable)
		{
		}

		public virtual void Visible(object item, bool bVisible)
		{
		}

		public virtual void Check(object item, bool bCheck)
		{
		}

		public virtual void Hilite(object item, bool bHilite)
		{
		}

		public virtual void SetValue(object item, object val)
		{
		}

		public virtual void SetImage(object item, Image image)
		{
		}

		public virtual void SetImageIndex(object item, int imageIndex)
		{
		}

		public virtual void SetToolTip(object item, string toolTip)
		{
		}
	}
}
