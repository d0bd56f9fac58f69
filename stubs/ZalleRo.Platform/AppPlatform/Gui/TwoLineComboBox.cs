// Stand-in for the platform's combo box whose items show two lines.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TwoLineComboBox : ComboBox
	{
	}
}
