/*
 * Checks the help jobs: the About dialog shows its scrolling text and closes on a click, and
 * registration is refused with a message box while the product stays unregistered.
 */
using System.Windows.Forms;
using Xunit;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class HelpJobTests
	{
		[Fact]
		public void AboutShowsTheCopyrightAndClosesOnAClick()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				FormAbout about = JobSteps.Answer<FormAbout>(() => JobSteps.Click("barButtonItemAbout"), form =>
				{
					Assert.NotEqual(string.Empty, form.Controls.Find("scrollingLabel", true)[0].Text);
					// OnClick is not public, so reflection invokes it on the label to stand for a
					// user's click.
					form.Controls.Find("scrollingLabel", true)[0].GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.Invoke(form.Controls.Find("scrollingLabel", true)[0], new object[] { System.EventArgs.Empty });
					Assert.False(form.Visible);
				});
				// Answer returns the form it caught, which must be disposed once closed.
				Assert.True(about.IsDisposed);
			});
		}

		[Fact]
		public void RegistrationIsRefused()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Assert.False(CommonData.IsProductRegistered);
				string refusal = null;
				// the standard container's Help menu doesn't link its registration item: the job runs through its command
				Commands.Manager.Idle();
				Assert.True(Commands.Manager.Commands[Commands.CmdRegistration].Enabled);
				// The nested Answer catches the message box that the register button opens,
				// recognised as a form whose type is nested in MessageBox, and reads its private
				// msgbox_text field.
				JobSteps.Answer<FormRegistration>(() => Commands.Execute(Commands.CmdRegistration), form =>
					JobSteps.Answer<Form>(() => JobSteps.Click(form, "buttonRegister"), box => refusal = (string)box.GetType().GetField("msgbox_text",
						System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box),
						box => box.GetType().DeclaringType == typeof(MessageBox)));
				Assert.Equal("Msg.Registration.NotPossible", refusal);
				Assert.False(CommonData.IsProductRegistered);
			});
		}
	}
}
