// Stand-in for the platform's trigger agent for buttons: a click executes the bound command.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class ButtonCommandTriggerAgent : CommandTriggerAgent
	{
		public override void TriggerAdded(object item, IAppCommand cmd)
		{
			((Control)item).Click += Button_Click;
			base.TriggerAdded(item, cmd);
		}

		public override void TriggerRemoved(object item, IAppCommand cmd)
		{
			((Control)item).Click -= Button_Click;
			base.TriggerRemoved(item, cmd);
		}

		public override void Enable(object item, bool bEnable)
		{
			((Control)item).Enabled = bEnable;
		}

		public override void Visible(object item, bool bVisible)
		{
			((Control)item).Visible = bVisible;
		}

		public override void Check(object item, bool bCheck)
		{
			Hilite(item, bCheck);
		}

		private void Button_Click(object sender, EventArgs e)
		{
			IAppCommand cmd = GetCommandForTrigger(sender);
			if (cmd != null)
				cmd.Execute(((Control)sender).Tag);
		}
	}
}
