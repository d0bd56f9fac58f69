// Stand-in for the platform's audiogram graph.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class AudiogramControl : GraphControl
	{
	}
}
