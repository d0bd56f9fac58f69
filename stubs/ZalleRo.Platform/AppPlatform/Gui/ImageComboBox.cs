// Stand-in for the platform's combo box whose items show an image.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ImageComboBox : ComboBox
	{
	}
}
