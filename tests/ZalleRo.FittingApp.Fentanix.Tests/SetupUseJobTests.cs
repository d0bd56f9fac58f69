/*
 * Checks two system-setup jobs end to end on the UI thread of a started module host. The first
 * test prints the first fitting report twice into one print folder, which is named through an
 * environment variable. One printout has a blank logo and the other a three-line text header, and
 * the test compares how many rows of each page image hold ink. The second test drives the system
 * setup form through a refused password and then mismatched confirmations. It checks that settings
 * are written only when the form finally closes with OK, and it restores the changed settings
 * afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class SetupUseJobTests
	{
		[Fact]
		public void CustomisedReportHeaderTextIsPrintedAboveTheReport()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				string folder = Path.Combine(UiThread.HomeDir, "printer-header");
				// The folder is set before either printout, so both land in the same place and
				// each new file is found by comparing file lists.
				Environment.SetEnvironmentVariable("ZalleRo.PrintFolder", folder);
				JobSteps.NewClient();
				int plain = InkRows(PrintFittingReport(folder, "radioButtonLogoBlank", null));
				int header = InkRows(PrintFittingReport(folder, "radioButtonLogoText", "Hoerzentrum Bern\r\nMarktgasse 5\r\n3011 Bern"));
				// The header adds dark rows, so the header page must have strictly more ink rows
				// than the blank page; 400 against 460 passes, equal counts fail.
				Assert.True(header > plain, "the header's lines are not on the page (" + plain + " / " + header + " rows)");
			});
		}

		[Fact]
		public void SystemSetupStaysOpenOnARefusedPasswordAndSavesTheCorrectedOne()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The simulation flag is kept so the checkbox can be set to its opposite and the
				// finally block can put it back whether or not the asserts pass.
				bool simulation = GuiConfig.EnableDataLoggingSimulationMode;
				try
				{
					JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
					{
						MsgBox.AutoExporting = true; // the refusals' messages take their default answers
						((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxEnableDLSimulationMode")).Checked = !simulation;
						((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxEnableProtectedFitting")).Checked = true;
						((Control)JobSteps.Find(form, "textBoxPassword")).Text = "pw123";
						JobSteps.Click(form, "buttonOK");
						// A refused OK leaves DialogResult at None, and the unchanged simulation
						// flag shows that none of the form's other settings were written either.
						Assert.Equal(DialogResult.None, form.DialogResult); // stays open
						Assert.Equal(simulation, GuiConfig.EnableDataLoggingSimulationMode);
						((Control)JobSteps.Find(form, "textBoxPassword")).Text = "pw123456";
						((Control)JobSteps.Find(form, "tbPassWord1")).Text = "geheim42";
						((Control)JobSteps.Find(form, "tbPassWord2")).Text = "geheim4";
						// The two confirmation boxes differ by one character, so this OK must also
						// leave the form open.
						JobSteps.Click(form, "buttonOK");
						Assert.Equal(DialogResult.None, form.DialogResult);
						((Control)JobSteps.Find(form, "tbPassWord2")).Text = "geheim42";
						JobSteps.Click(form, "buttonOK");
						// Only with matching confirmation boxes does OK close the form.
						Assert.Equal(DialogResult.OK, form.DialogResult);
					});
					Assert.Equal(!simulation, GuiConfig.EnableDataLoggingSimulationMode);
					// The stored password is the textBoxPassword text, not the text of the
					// confirmation boxes.
					Assert.Equal("pw123456", AppFramework.Utils.ChinookConfig.ProtectedFittingPassword);
				}
				finally
				{
					// Protected fitting is switched off and simulation restored, so later tests
					// see the configuration as it was before.
					AppFramework.Utils.ChinookConfig.EnableProtectedFitting = false;
					GuiConfig.EnableDataLoggingSimulationMode = simulation;
				}
			}, 60);
		}

		/// <summary>Sets the header on the customise-reports page of the system setup, then prints the first fitting report.</summary>
		private static string PrintFittingReport(string folder, string selection, string text)
		{
			// The page lives in a throwaway shown form only until its choice is saved; the using
			// block disposes that form before printing.
			using (Form setup = new Form())
			{
				ReportingCustomiseLogo page = new ReportingCustomiseLogo();
				setup.Controls.Add(page);
				setup.Show();
				// With null text the header dialog is never opened, so the blank-logo run keeps
				// whatever text is stored.
				if (text != null)
					JobSteps.Answer<FormReportingText>(() => JobSteps.Click(page, "buttonUpdateLogoText"), form =>
					{
						Control box = form.Controls.Find("customizedTextBox", true)[0];
						box.Text = text;
						// The CRLF breaks in the text must give exactly three lines in the box.
						Assert.Equal(3, ((System.Windows.Forms.TextBox)box).Lines.Length);
						JobSteps.Click(form, "buttonClose");
					});
				((System.Windows.Forms.RadioButton)JobSteps.Find(page, selection)).PerformClick();
				page.Save();
			}
			// An empty array stands for a folder that does not exist yet, so the first printout
			// still counts as one new file.
			string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
			JobSteps.Answer<FormReportingDialog>(() => JobSteps.Click("barButtonItemPrint"), form =>
			{
				((MultiCheckBox)form.Controls.Find("multiCheckFittingReport", true)[0]).Items[0].Checked = true;
				JobSteps.Click(form, "buttonPrint");
			});
			// Single throws unless exactly one file appeared, so a print that writes nothing or
			// several files fails the test.
			return Directory.GetFiles(folder).Except(before).Single();
		}

		/// <summary>The rows of the page that hold ink.</summary>
		private static int InkRows(string png)
		{
			// A row counts once the first pixel darker than 0.5 brightness is found, so the result
			// runs from 0 to the page height.
			using (Bitmap page = new Bitmap(png))
				return Enumerable.Range(0, page.Height).Count(y => Enumerable.Range(0, page.Width).Any(x => page.GetPixel(x, y).GetBrightness() < 0.5f));
		}
	}
}
