// Stand-in for the platform's message balloon.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class MessageBalloon : System.Windows.Forms.ToolTip
	{
	}
}
