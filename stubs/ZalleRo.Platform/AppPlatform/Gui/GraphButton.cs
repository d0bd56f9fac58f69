// Stand-in for the platform's graph button: a small image button in the corner of a graph.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class GraphButton : System.Windows.Forms.Button
	{
		public GraphButton()
		{
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 1;
			Size = new Size(20, 20);
			ImageAlign = ContentAlignment.MiddleCenter;
		}
	}
}
