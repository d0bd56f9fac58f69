/*
 * Checks two custom controls on the UI thread without starting the module host.
 * TestModifierControl exposes the up and down buttons, and Press replays a left mouse down, a
 * mouse up and a click through Control's protected handlers via reflection. The second test counts
 * Paint events on the bar's first child and expects one repaint for one value change.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class ModifierControlTests
	{
		private class TestModifierControl : ModifierControl
		{
			public ModifierButton Up { get { return buttonUp; } }
			public ModifierButton Down { get { return buttonDown; } }
		}

		private static void Press(ModifierButton button)
		{
			MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
			Invoke(button, "OnMouseDown", left);
			Invoke(button, "OnMouseUp", left);
			Invoke(button, "OnClick", EventArgs.Empty);
		}

		private static void Invoke(Control control, string method, EventArgs args)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
		}

		[Fact]
		public void ClickOnEitherButtonStepsByTheIncrementInItsDirection()
		{
			UiThread.Run(() =>
			{
				using (TestModifierControl modifier = new TestModifierControl())
				{
					int steps = 0;
					object source = null;
					modifier.ModifierChanged += (s, e) => { steps = e.Steps; source = s; };
					modifier.Increment = 2;

					Press(modifier.Down);
					// With Increment 2, Down reports Steps of -2 and Up reports +2; the sender is
					// the modifier control itself, not the button.
					Assert.Equal(-2, steps);
					Assert.Same(modifier, source);

					Press(modifier.Up);
					Assert.Equal(2, steps);
				}
			});
		}

		[Fact]
		public void DualProgressBarRedrawsItsBarsWhenTheCurrentValueChanges()
		{
			UiThread.Run(() =>
			{
				using (Form form = new Form())
				{
					// opaque, as Windows treats every bar: Mono also repaints the transparent children of an invalidated control
					DualProgressBar bar = new DualProgressBar { BackColor = System.Drawing.Color.White };
					form.Controls.Add(bar);
					form.Show();
					Control panel = bar.Controls[0];
					// Update flushes the paint pending from showing the form, so the handler added
					// next counts only the repaint caused by SetCurrentValue.
					panel.Update();
					int paints = 0;
					panel.Paint += (s, e) => paints++;
					bar.SetCurrentValue(DualProgressBar.Bar.Upper, 0.5);
					panel.Update();
					Assert.Equal(1, paints);
				}
			});
		}
	}
}
