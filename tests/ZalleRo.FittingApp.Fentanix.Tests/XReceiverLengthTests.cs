using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class XReceiverLengthTests
	{
		[Fact]
		public void ChosenReceiverLengthIsReadBackAndAnUnknownLengthChoosesNone()
		{
			UiThread.Run(() =>
			{
				using (XReceiverLength receiverLength = new XReceiverLength())
				{
					receiverLength.SelectedLength = "30";
					Assert.Equal("30", receiverLength.SelectedLength);

					receiverLength.SelectedLength = "25";
					Assert.Equal("0", receiverLength.SelectedLength);
				}
			});
		}
	}
}
