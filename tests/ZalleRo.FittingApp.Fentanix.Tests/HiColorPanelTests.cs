/*
 * Checks that a two-tone colour code gives the panel two distinct colours, while a code HiColor
 * doesn't know, such as the lower-case f70 or XYZ, falls back to F01 for both colours and for the
 * name.
 */
using System.Drawing;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class HiColorPanelTests
	{
		[Fact]
		public void TwoToneCodeShowsBothColoursAndAnUnknownCodeTheFirstColour()
		{
			UiThread.Run(() =>
			{
				using (HiColorPanel panel = new HiColorPanel())
				{
					panel.SetColor(HiColor.GetColors("F70"));
					Assert.Equal(HiColor.GetColor("F40"), panel.Color1);
					Assert.Equal(HiColor.GetColor("F06"), panel.Color2);
					Assert.NotEqual(panel.Color1, panel.Color2);

					panel.SetColor(HiColor.GetColors("f70"));
					Assert.Equal(HiColor.GetColor("F01"), panel.Color1);
					Assert.Equal(panel.Color1, panel.Color2);
					Assert.Equal("HiColor.Code.F01", HiColor.GetName("XYZ"));
				}
			});
		}
	}
}
