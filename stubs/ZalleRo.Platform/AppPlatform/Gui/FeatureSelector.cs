// Stand-in for the platform's selector of feature pages.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class FeatureSelector : System.Windows.Forms.TabControl
	{
	}
}
