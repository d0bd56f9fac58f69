using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.MultiMedia;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs where the host (stubs/Host) meets the module: its closing, its main window's Enter, its movies.</summary>
	public class HostJobTests
	{
		[Fact]
		public void ExitAsksToSaveOnceWhenTheDatabaseIsLeftUnticked()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				FormBase instrument = (FormBase)MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
				((System.Windows.Forms.ComboBox)JobSteps.Find(instrument, "cbExperience")).SelectedIndex = 1;
				// the screen refuses to close, so that the cleanup stops after the save and the module stays for the other tests
				CancelEventHandler stay = (s, e) => e.Cancel = true;
				FormClosingEventHandler close = (s, e) => e.Cancel = !Host.Program.Close(ModuleHost.Container);
				List<FormSave> asked = new List<FormSave>();
				// the first FormSave: database unticked, OK; another one: Cancel
				Timer answer = new Timer { Interval = 50 };
				answer.Tick += delegate
				{
					FormSave form = Application.OpenForms.OfType<FormSave>().FirstOrDefault(f => f.Visible && !asked.Contains(f));
					if (form == null)
						return;
					asked.Add(form);
					if (asked.Count == 1)
						((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxSaveDb")).Checked = false;
					JobSteps.Click(form, asked.Count == 1 ? "buttonOK" : "buttonCancel");
				};
				instrument.Closing += stay;
				ModuleHost.Window.FormClosing += close;
				MsgBox.AutoExporting = false;
				answer.Start();
				try { JobSteps.Click("barButtonItemExit"); }
				finally
				{
					answer.Dispose();
					MsgBox.AutoExporting = true;
					ModuleHost.Window.FormClosing -= close;
					instrument.Closing -= stay;
				}
				Assert.Single(asked);
				Assert.True(ModuleHost.Window.Visible);
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}

		[Fact]
		public void EnterAfterTheClientSearchRecordsTheInsituPoint()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Control clients = MainFormManager.Instance.SelectForm(typeof(FormClientData)).Control;
				((System.Windows.Forms.TabControl)JobSteps.Find(clients, "tab_Main")).SelectedTab = (TabPage)JobSteps.Find(clients, "tpg_Search");
				Assert.Same(JobSteps.Find(clients, "btn_SearchClient"), ModuleHost.Window.AcceptButton);

				Control form = MainFormManager.Instance.SelectForm(typeof(FormInsituAudiometry)).Control;
				Application.DoEvents();
				CrosshairControl right = (CrosshairControl)JobSteps.Find(form, "CrossHairRight");
				double x = right.X, y = right.Y;
				// Enter typed on the screen: the message loop's pre-processing of the press (Form.ProcessDialogKey), which Mono's
				// DoEvents leaves out, then the press and release through the message queue (the screen's keyboard hook)
				Message press = Message.Create(form.Handle, 0x100, (IntPtr)(int)Keys.Return, (IntPtr)1);
				form.PreProcessControlMessage(ref press);
				InsituJobTests.Type(form, Keys.Return);
				Assert.Contains(right.GraphLines.Cast<GraphLine>(), l => l.DataPoints.Any(p => p.X == x && p.Y == y));
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}

		[Fact]
		public void ChosenInstructionMoviePlays()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// the page that the wizard's end step opens
				FormInstructionMovies movies = (FormInstructionMovies)MainFormManager.Instance.SelectForm(typeof(FormInstructionMovies)).Control;
				ListBox list = (ListBox)JobSteps.Find(movies, "listBoxMovies");
				Assert.Equal(12, list.Items.Count);
				list.SelectedIndex = 3;
				Assert.EndsWith("ep_bte.mpg", movies.SelectedVideoFile);
				Assert.Equal(PlayerState.PLAYING, JobSteps.Field<IMediaPlayerEx>(movies, "_mediaPlayer").State);
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}
	}
}
