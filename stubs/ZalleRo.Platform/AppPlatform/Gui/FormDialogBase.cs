// Stand-in for the platform's dialog form base.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class FormDialogBase : System.Windows.Forms.Form
	{
	}
}
