// Stand-in for the platform's curve display graph.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class CurveDisplayControl : GraphControl
	{
	}
}
