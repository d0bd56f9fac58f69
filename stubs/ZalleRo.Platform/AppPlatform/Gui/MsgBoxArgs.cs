// Stand-in for the platform's message box event data: what the box showed and the button pressed.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class MsgBoxArgs : EventArgs
	{
		public MsgBoxArgs(string text, string caption, DialogResult result)
		{
			Text = text;
			Caption = caption;
			Result = result;
		}

		public string Text { get; private set; }

		public string Caption { get; private set; }

		public DialogResult Result { get; private set; }
	}
}
