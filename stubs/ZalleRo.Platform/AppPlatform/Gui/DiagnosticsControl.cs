// Stand-in for the platform's diagnostics graph: a graph control for measured and target curves of one ear, whose
// lines take the colour of that ear.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class DiagnosticsControl : GraphControl
	{
		protected override void OnEarSideChanged()
		{
			if (EarSide == EarSides.None) return;
			Color color = SideColor.Get(EarSideInt);
			foreach (GraphLine line in GraphLines)
			{
				line.ColorPen = color;
			}
			Invalidate();
		}
	}
}
