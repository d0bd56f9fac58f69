/*
 * Checks on the UI thread that setting one ear's modifications fills that ear's table with a row
 * per parameter and a row of band labels, leaving the other ear's table empty, and that clearing
 * the ear removes the rows and empties its label. The culture is set to invariant for the test and
 * restored in finally, even when an assertion throws.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class BinauralModificationDisplayTests
	{
		[Fact]
		public void ModificationsOfOneEarAreShownPerBandAndCleared()
		{
			UiThread.Run(() =>
			{
				CultureInfo culture = CultureInfo.CurrentCulture;
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
				try
				{
					using (BinauralModificationDisplay display = new BinauralModificationDisplay())
					{
						Control table = display.Controls.Find("modificationInfoTableLeft", true)[0];
						Control label = display.Controls.Find("modificationInfoLabelLeft", true)[0];
						Hashtable modifications = new Hashtable { { "Gain", new[] { "+2", "-1" } } };

						// Bands are given as pairs of numbers; the test expects {500, 1000} to
						// show as "0.5-1.0", each edge divided by a thousand with one decimal, in
						// the row with an empty name.
						display.SetModifications(Side.Left, modifications, new[] { new[] { 500, 1000 }, new[] { 2000, 4000 } });

						ModificationInfo[] rows = table.Controls.OfType<ModificationInfo>().ToArray();
						ModificationInfo gain = rows.Single(r => r.ParamName == "Gain");
						Assert.Equal(new[] { "+2", "-1" }, gain.Values);
						Assert.Contains(rows, r => r.ParamName == "" && r.Values.SequenceEqual(new[] { "0.5-1.0", "2.0-4.0" }));
						Assert.Equal(Color.White, label.BackColor);
						// The right table must stay without rows, so setting the left side touches
						// that side only.
						Assert.Empty(display.Controls.Find("modificationInfoTableRight", true)[0].Controls.OfType<ModificationInfo>());

						display.ClearModifications(Side.Left);

						Assert.Empty(table.Controls.OfType<ModificationInfo>());
						Assert.Equal(string.Empty, label.Text);
					}
				}
				finally
				{
					CultureInfo.CurrentCulture = culture;
				}
			});
		}
	}
}
