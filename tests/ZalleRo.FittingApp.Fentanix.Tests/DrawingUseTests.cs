/*
 * Opens the target screen for a new client, presses the zoom button of its right curve display and
 * checks the size and place of the I/O shape window that this opens.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Windows that the screens open, drawn at a size that shows them.</summary>
	public class DrawingUseTests
	{
		[Fact]
		public void TargetIOShapeCoversTheCurveDisplayAboveTheComboRow()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Control target = (Control)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormTarget));
				Control right = target.Controls.Find("curveDisplayRight", true).Single();
				right.Controls.OfType<AppPlatform.Gui.GraphButton>().Single(b => b.Text == "graphButtonZoomRight").PerformClick();
				FormIOShape shape = Application.OpenForms.OfType<FormIOShape>().Single(f => f.Visible);
				try
				{
					Control comboRow = target.Controls.Find("rowControl2", true).Single();
					Assert.True(shape.Height > right.Height / 2, "I/O shape height " + shape.Height);
					// The row's bounds are relative to its parent, so they are turned into screen
					// coordinates before they are compared with the window's bounds.
					Assert.True(shape.Bounds.Bottom <= comboRow.Parent.RectangleToScreen(comboRow.Bounds).Top, "I/O shape runs into the combo row");
				}
				finally
				{
					shape.Close();
				}
			}, 60);
		}
	}
}
