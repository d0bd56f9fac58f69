/*
 * Builds an AudiogramSelector with buttons for the first two graph types. A button clicked by its
 * name, "button" plus the type, must select that type and raise SelectedGraphTypeChanged exactly
 * once.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class AudiogramSelectorTests
	{
		[Fact]
		public void ClickedCurveButtonSelectsTheCurveToEdit()
		{
			UiThread.Run(() =>
			{
				using (AudiogramSelector selector = new AudiogramSelector())
				{
					int changed = 0;
					selector.SelectedGraphTypeChanged += (s, e) => changed++;
					AudiogramControl.GraphTypes[] types = (AudiogramControl.GraphTypes[])System.Enum.GetValues(typeof(AudiogramControl.GraphTypes));
					foreach (AudiogramControl.GraphTypes type in types.Take(2))
						selector.InitButton(type, null);
					// Initialising the second type again must not add a button, so the count stays
					// 2, not 3.
					selector.InitButton(types[1], null);
					Assert.Equal(2, selector.Controls.Count);

					((System.Windows.Forms.Button)selector.Controls["button" + types[1]]).PerformClick();

					Assert.Equal(types[1], selector.SelectedGraphType);
					Assert.Equal(1, changed);
				}
			});
		}
	}
}
