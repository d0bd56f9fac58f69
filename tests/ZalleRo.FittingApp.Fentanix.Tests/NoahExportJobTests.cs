/*
 * Saves a named client and runs the export button. No message box may appear during the export.
 * The tool's window text, written to the file named by the environment variable, must name the
 * client and its ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class NoahExportJobTests
	{
		[Fact]
		public void ExportToNoahRunsTheExportToolForTheClientUntilItEnds()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IPersonalData client = JobSteps.NewClient().GetPersonalData();
				client.LastName = "Oberholz";
				client.FirstName = "Vera";
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), save => JobSteps.Click(save, "buttonOK"));
				// the export tool's stand-in writes what its window shows to this file and presses OK itself
				string shown = Path.Combine(UiThread.HomeDir, "noah-export.txt");
				List<string> boxes = new List<string>();
				// Every message box text shown during the click is collected. The handler is
				// removed and the variable cleared in finally, so a failed click leaves neither
				// behind.
				MsgBoxHandler collect = (sender, e) => boxes.Add(e.Text);
				MsgBox.AfterShow += collect;
				Environment.SetEnvironmentVariable("ZalleRo.NoahExportLog", shown);
				try { JobSteps.Click("barButtonItemExportToNoah"); }
				finally
				{
					MsgBox.AfterShow -= collect;
					Environment.SetEnvironmentVariable("ZalleRo.NoahExportLog", null);
				}
				Assert.Empty(boxes);
				Assert.Contains("Export to Noah: Vera Oberholz (" + client.PatientID + ")", File.ReadAllText(shown));
			}, 60);
		}
	}
}
