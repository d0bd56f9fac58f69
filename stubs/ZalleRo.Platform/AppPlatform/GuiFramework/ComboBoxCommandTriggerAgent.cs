// Stand-in for the platform's trigger agent for combo boxes: a selection change executes the bound command
// with the selected value; the command's value selects the matching entry.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class ComboBoxCommandTriggerAgent : CommandTriggerAgent
	{
		private bool _settingValue;

		public override void TriggerAdded(object item, IAppCommand cmd)
		{
			((ComboBox)item).SelectedIndexChanged += ComboBox_SelectedIndexChanged;
			base.TriggerAdded(item, cmd);
		}

		public override void TriggerRemoved(object item, IAppCommand cmd)
		{
			((ComboBox)item).SelectedIndexChanged -= ComboBox_SelectedIndexChanged;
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

		/// <summary>Selects the entry whose value is the command's value, without executing the command.</summary>
		public override void SetValue(object item, object val)
		{
			_settingValue = true;
			try
			{
				((ComboBox)item).SelectedValue = val;
			}
			finally
			{
				_settingValue = false;
			}
		}

		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			IAppCommand cmd = GetCommandForTrigger(sender);
			if (_settingValue || cmd == null || comboBox.SelectedIndex < 0 || Equals(comboBox.SelectedValue, cmd.Value))
				return;
			cmd.Execute(comboBox.SelectedValue);
		}
	}
}
