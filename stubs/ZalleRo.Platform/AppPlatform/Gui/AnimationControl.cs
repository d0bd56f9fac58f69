// Stand-in for the platform's animation control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class AnimationControl : System.Windows.Forms.PictureBox
	{
	}
}
