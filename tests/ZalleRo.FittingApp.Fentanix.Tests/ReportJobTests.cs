/*
 * Checks two reporting jobs from the tool bar for a new client. The print dialog's buttons follow
 * whether a report is checked, and sending the fitting status first asks for a save, then
 * validates the sender before a mail file is written. The service folder is pointed at the test
 * home through an environment variable. Message boxes are watched through MsgBox.AfterShow, and
 * the handler is always detached again in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class ReportJobTests
	{
		[Fact]
		public void PrintDialogOffersPrintAndPreviewOnceAReportIsChecked()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				JobSteps.Answer<FormReportingDialog>(() => JobSteps.Click("barButtonItemPrint"), form =>
				{
					Control print = form.Controls.Find("buttonPrint", true)[0];
					Control preview = form.Controls.Find("buttonPreview", true)[0];
					Assert.False(print.Enabled);
					Assert.False(preview.Enabled);

					((MultiCheckBox)form.Controls.Find("multiCheckFittingReport", true)[0]).Items[0].Checked = true;

					Assert.True(print.Enabled);
					Assert.True(preview.Enabled);
					JobSteps.Click(form, "buttonClose");
				});
			});
		}

		[Fact]
		public void FittingStatusIsSavedThenMailedToACheckedAddress()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				string services = Path.Combine(UiThread.HomeDir, "services");
				Environment.SetEnvironmentVariable("ZalleRo.ServiceFolder", services);
				JobSteps.NewClient().GetPersonalData().LastName = "Meier";
				string refused = null;
				// Records the text of each message box shown, so the refusal of a sender without a
				// domain can be checked.
				MsgBoxHandler onBox = (s, e) => refused = e.Text;
				MsgBox.AfterShow += onBox;
				try
				{
					JobSteps.Answer(() => JobSteps.Click("barButtonItemSendFittingStatusNotAnonymized"),
						JobSteps.Reply.To<FormSave>(save => JobSteps.Click(save, "buttonOK")),
						JobSteps.Reply.To<FormSendFitting>(send =>
						{
							send.Controls.Find("txtSender", true)[0].Text = "anna@";
							JobSteps.Answer<Form>(() => JobSteps.Click(send, "buttonOK"), box => box.Close(),
								box => box.GetType().DeclaringType == typeof(MessageBox));
							// The refused sender leaves the dialog open with no DialogResult, so
							// the corrected sender is sent from the same form.
							Assert.StartsWith("Msg.SendFAlogRegExpr", refused);
							Assert.True(send.Visible);
							Assert.Equal(DialogResult.None, send.DialogResult);

							send.Controls.Find("txtSender", true)[0].Text = "anna@example.org";
							JobSteps.Click(send, "buttonOK");
						}));
				}
				finally
				{
					MsgBox.AfterShow -= onBox;
				}
				// Exactly one .eml file must sit in the Mail folder under the service folder,
				// holding the recipient line and an attachment header.
				string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(services, "Mail"), "*.eml").Single());
				Assert.Contains("To: anna@example.org", mail);
				Assert.Contains("X-Attachment: ", mail);
			});
		}
	}
}
