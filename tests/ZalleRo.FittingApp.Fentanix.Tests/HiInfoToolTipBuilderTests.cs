/*
 * Builds the tooltip for the left instrument of a new patient into two rich text boxes. The left
 * text must start with the model name and the description key for its product ID, and every
 * feature and option must appear in one of the boxes.
 */
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class HiInfoToolTipBuilderTests
	{
		[Fact]
		public void ToolTipOfTheDetectedInstrumentNamesItWithItsFeaturesAndOptions()
		{
			UiThread.Run(() =>
			{
				FittingUtils.PatientNode.CreateNewPatient();
				IHiSelectionInfo detected = FittingUtils.GetCurrentHiSelectionInfo(Side.Left);
				using (RichTextBox left = new RichTextBox())
				using (RichTextBox right = new RichTextBox())
				{
					HiInfoToolTipBuilder builder = new HiInfoToolTipBuilder(left, right, detected);
					Assert.True(builder.Show);
					Assert.True(builder.HasOptions);

					builder.Create();

					// Features and options may land in either box, so both texts are searched
					// together.
					string text = left.Text + "\n" + right.Text;
					Assert.NotEmpty(builder.Features);
					Assert.NotEmpty(builder.Options);
					Assert.StartsWith(detected.ModelName + " ToolTip.HiDescription." + detected.ProductID, left.Text);
					foreach (string feature in builder.Features.Values)
						Assert.Contains(feature, text);
					foreach (string option in builder.Options.Values)
						Assert.Contains(option, text);
				}
			});
		}
	}
}
