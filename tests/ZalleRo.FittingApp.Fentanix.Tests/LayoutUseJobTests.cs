using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class LayoutUseJobTests
	{
		[Fact]
		public void SoundTypeTuningStacksItsFourModifiersInsideTheirRow()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				JobSteps.Answer<FormSTTDialog>(() => Commands.Manager.Commands[Commands.CmdSTTInitialFollowUp].Execute(), form =>
				{
					Application.DoEvents();
					STTModifierContainer container = (STTModifierContainer)JobSteps.Find(form, "sttModifierContainer");
					STTModifierControl[] modifiers = container.STTModifierControls;
					Assert.All(modifiers, m => Assert.True(m.Top >= 0 && m.Bottom <= container.Height, m.Name + " is cut off"));
					for (int i = 1; i < modifiers.Length; i++)
						Assert.True(modifiers[i].Top >= modifiers[i - 1].Bottom, modifiers[i].Name + " overlaps the one above");
				});
			});
		}
	}
}
