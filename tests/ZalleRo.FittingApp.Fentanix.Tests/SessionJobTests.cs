using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>
	/// What a user does in the started module (ModuleHost): clicks a menu item or button by its name, answers the
	/// dialog that the click opens.
	/// </summary>
	internal static class JobSteps
	{
		/// <summary>The field of that name, private or not, of the object.</summary>
		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
		}

		/// <summary>The program of that side's fitting that is being tuned.</summary>
		public static ProgramNode ActiveProgram(Side side)
		{
			IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
			return (ProgramNode)fitting.GetProgramNode(fitting.ActiveProgramId);
		}

		/// <summary>Starts the feedback test on the dialog and lets it run until that ear's threshold is measured and the
		/// dialog has taken the test's end (its start button is enabled again).</summary>
		public static void MeasureFeedback(Control form, IFeedbackManagerNode ear)
		{
			Click(form, "buttonStartTest");
			Control start = (Control)Find(form, "buttonStartTest");
			for (int i = 0; i < 3000 && !(ear.IsFeedbackThresholdMeasured && start.Enabled); i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>Runs the message loop until the condition holds, for at most 20 s.</summary>
		public static void Until(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>The next test finds the default model on both sides, no client selected and the client screen.</summary>
		public static void RestoreDefaultInstruments()
		{
			UiThread.Run(() =>
			{
				ZalleRo.AppPlatform.Hipi.SimulatedProgrammingInterface.Configure(ZalleRo.AppPlatform.Hipi.SimulatedProgrammingInterface.DefaultModel, ZalleRo.AppPlatform.Hipi.SimulatedProgrammingInterface.DefaultModel);
				ClientTools.UnSelectPatient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
			});
		}

		/// <summary>The control or menu/tool strip item of that name in the window, its dialogs included.</summary>
		public static object Find(Control root, string name)
		{
			Control control = root.Controls.Find(name, true).FirstOrDefault();
			if (control != null)
				return control;
			foreach (ToolStrip strip in Descendants(root).OfType<ToolStrip>())
			{
				ToolStripItem item = Items(strip.Items).FirstOrDefault(i => i.Name == name);
				if (item != null)
					return item;
			}
			return null;
		}

		/// <summary>A new client, selected as the client list selects one (with the instruments of the simulated pair).</summary>
		public static ICurrentPatient NewClient()
		{
			// what the last job posted runs first, as the idle loop runs it between a user's actions
			Commands.Manager.Idle();
			ClientTools.UnSelectPatient();
			ICurrentPatient patient = FittingUtils.PatientNode.CreateNewPatient();
			ClientTools.SelectedPatientID = patient.GetPersonalData().PatientID;
			Assert.Same(patient, FittingUtils.CurrentPatient);
			return patient;
		}

		/// <summary>Updates the commands as the idle loop does, then clicks the item of the main window.</summary>
		public static void Click(string name)
		{
			Click(ModuleHost.Window, name);
		}

		public static void Click(Control root, string name)
		{
			Commands.Manager.Idle();
			object found = Find(root, name);
			Assert.True(found != null, name + " not found");
			ToolStripItem item = found as ToolStripItem;
			if (item != null)
			{
				Assert.True(item.Enabled, name + " is disabled");
				item.PerformClick();
			}
			else
			{
				Assert.True(((Control)found).Enabled, name + " is disabled");
				((IButtonControl)found).PerformClick();
			}
		}

		/// <summary>Clicks the first link of the link label (WinForms has no PerformClick for it).</summary>
		public static void ClickLink(Control root, string name)
		{
			LinkLabel link = (LinkLabel)Find(root, name);
			typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
		}

		/// <summary>
		/// Runs open; once a dialog of type T shows, runs answer on it and closes it if still open. The module's dialogs
		/// show while open runs (the tests' module answers message boxes, and so skips its dialogs, otherwise).
		/// </summary>
		public static T Answer<T>(Action open, Action<T> answer, Func<T, bool> match = null) where T : Form
		{
			T seen = null;
			Answer(open, Reply.To<T>(form => { seen = form; answer(form); }, match));
			return seen;
		}

		/// <summary>Runs open and answers the dialogs that it shows one after another, each with its reply.</summary>
		public static void Answer(Action open, params Reply[] replies)
		{
			int next = 0;
			Exception error = null;
			System.Collections.Generic.List<Form> seen = new System.Collections.Generic.List<Form>();
			MsgBox.AutoExporting = false;
			// one timer per dialog: a reply that opens the next dialog (nested) runs in its timer's tick, which Mono doesn't re-enter
			Timer[] timers = replies.Select(r => new Timer { Interval = 50 }).ToArray();
			foreach (Timer timer in timers)
			{
				timer.Tick += delegate
				{
					if (next >= replies.Length)
						return;
					Reply reply = replies[next];
					Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !seen.Contains(f) && reply.Match(f));
					if (form == null)
						return;
					seen.Add(form);
					next++;
					try { reply.Act(form); }
					catch (Exception e) { error = error ?? e; }
					if (!form.IsDisposed && form.Visible)
						form.Close();
				};
				timer.Start();
			}
			try { open(); }
			finally
			{
				MsgBox.AutoExporting = true;
				foreach (Timer timer in timers)
					timer.Dispose();
			}
			if (error != null)
				throw new Exception("answering a dialog failed", error);
			Assert.True(next == replies.Length, (replies.Length - next) + " of the dialogs were not shown");
		}

		/// <summary>Checks the name that the file dialog (Mono's own) suggests, types the path and presses Save/Open.</summary>
		public static Reply FileDialog(string suggested, string path, string button)
		{
			return Reply.To<Form>(form =>
			{
				System.Windows.Forms.ComboBox name = form.Controls.OfType<System.Windows.Forms.ComboBox>()
					.Single(c => c.GetType() == typeof(System.Windows.Forms.ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
				Assert.Equal(suggested, name.Text);
				name.Text = path;
				form.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == button).PerformClick();
			}, form => form.GetType().DeclaringType == typeof(CommonDialog));
		}

		/// <summary>The answer to a dialog of type T (that matches).</summary>
		public class Reply
		{
			public Func<Form, bool> Match;
			public Action<Form> Act;

			public static Reply To<T>(Action<T> act, Func<T, bool> match = null) where T : Form
			{
				return new Reply { Match = f => f is T && (match == null || match((T)f)), Act = f => act((T)f) };
			}
		}

		public static System.Collections.Generic.IEnumerable<Control> Descendants(Control root)
		{
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control c in Descendants(child))
					yield return c;
			}
		}

		private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				yield return item;
				ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
				if (dropDown != null)
					foreach (ToolStripItem child in Items(dropDown.DropDownItems))
						yield return child;
			}
		}
	}

	public class SessionJobTests
	{
		[Fact]
		public void ExitClosesTheHostWindowExceptDuringASave()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				int closing = 0;
				FormClosingEventHandler keepOpen = (s, e) => { closing++; e.Cancel = true; };
				ModuleHost.Window.FormClosing += keepOpen;
				try
				{
					using (CommonData.SavingLock.Lock())
						JobSteps.Click("barButtonItemExit");
					Assert.Equal(0, closing);

					JobSteps.Click("barButtonItemExit");
					Assert.Equal(1, closing);
					Assert.True(ModuleHost.Window.Visible);
				}
				finally
				{
					ModuleHost.Window.FormClosing -= keepOpen;
				}
			});
		}

		[Fact]
		public void NoahMenuIsHiddenAndImportOfferedStandalone()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Assert.False(CommonData.IsNoah);
				Assert.False(((ToolStripItem)JobSteps.Find(ModuleHost.Window, "barSubItemNoah")).Available);
				Assert.True(((ToolStripItem)JobSteps.Find(ModuleHost.Window, "barButtonItemImport")).Available);
				Assert.True(((ToolStripItem)JobSteps.Find(ModuleHost.Window, "barButtonItemExportToNoah")).Available);
			});
		}

		[Fact]
		public void SnapshotRestoredFromTheSessionsIsListedInTheHistory()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				patient.FittingComment = patient.GetPersonalData().Notes = "before";
				patient.ProgramManagerNode.SetProgramItem(((IProgramManagerNodeA)patient.ProgramManagerNode).GetManualProgramSelectors()[0], new ProgramItem(ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Base));
				patient.ProgramManagerNode.ApplyChanges();
				JobSteps.Answer<FormSnapshot>(() => JobSteps.Click("tbSnapshot"), form =>
				{
					form.Controls.Find("textBoxName", true)[0].Text = "First visit";
					JobSteps.Click(form, "buttonOK");
				});
				patient.FittingComment = patient.GetPersonalData().Notes = "after";
				// the left canceller switched off after the snapshot is on again once it is restored
				JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
				{
					((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxFCLeft")).Checked = false;
					JobSteps.Click(form, "buttonOK");
				});

				JobSteps.Answer<FormSession>(() => JobSteps.Click("tbSession"), form =>
				{
					ZalleRo.AppPlatform.Gui.TreeList list = (ZalleRo.AppPlatform.Gui.TreeList)form.Controls.Find("treeListSession", true)[0];
					Assert.Equal("First visit", ((ISnapshotNode)list.SelectedNode.Tag).Name);
					JobSteps.Click(form, "buttonRestore");
				});
				Assert.Equal("before", FittingUtils.CurrentPatient.FittingComment);
				Assert.True(FittingTools.GetCurrentFitting(Side.Left).GetInSituNode().FeedbackManagerNode.IsFeedbackCancellerEnabled, "the left canceller stays off");
				Assert.Equal("before", ((Control)JobSteps.Find(MainFormManager.Instance.SelectForm(typeof(FormClientData)).Control, "tbx_Notes")).Text);

				Commands.Execute(Commands.CmdShowHistory);
				FormHistory history = Application.OpenForms.OfType<FormHistory>().Single();
				Assert.Contains("First visit", ((ListBox)history.Controls.Find("listBoxCommands", true)[0]).Items.Cast<string>());
				Commands.Execute(Commands.CmdShowHistory);
				Assert.True(history.IsDisposed);

				// saved, then after a restart (the client store read again from its file) the session lists the snapshot, which restores as before
				Guid id = FittingUtils.CurrentPatient.GetPersonalData().PatientID;
				ClientStoreJobTests.Save();
				typeof(FacadeRoot).GetField("_store", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(CommonData.FacadeRoot, new PatientStore(PatientStore.DefaultFileName));
				JobSteps.NewClient();
				ClientTools.SelectedPatientID = id;
				FittingUtils.CurrentPatient.FittingComment = "after";
				JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
				{
					((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxFCLeft")).Checked = false;
					JobSteps.Click(form, "buttonOK");
				});
				// a program placed after the snapshot gives way to the snapshot's on its slot
				IProgramManagerNodeA programs = (IProgramManagerNodeA)FittingUtils.CurrentPatient.ProgramManagerNode;
				ProgramSelectorID slot = programs.GetManualProgramSelectors()[0];
				programs.SetProgramItem(slot, programs.GetPossibleProgramItems().Single(p => p.Type == ProgramTypeBaseType.Music));
				programs.ApplyChanges();
				JobSteps.Answer<FormSession>(() => JobSteps.Click("tbSession"), form =>
				{
					ZalleRo.AppPlatform.Gui.TreeList list = (ZalleRo.AppPlatform.Gui.TreeList)form.Controls.Find("treeListSession", true)[0];
					Assert.True(list.SelectedNode != null, "no saved session is listed after a restart");
					Assert.Equal("First visit", ((ISnapshotNode)list.SelectedNode.Tag).Name);
					JobSteps.Click(form, "buttonRestore");
				});
				Assert.Equal("before", FittingUtils.CurrentPatient.FittingComment);
				Assert.True(FittingTools.GetCurrentFitting(Side.Left).GetInSituNode().FeedbackManagerNode.IsFeedbackCancellerEnabled, "the left canceller stays off after a restart");
				Assert.Equal(ProgramTypeBaseType.Comfort, programs.GetProgramItem(slot).Type);
			});
		}

		[Fact]
		public void FittingModeChangeForAClientIsConfirmedOrCancelledInItsDialog()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				ZalleRo.AppPlatform.IPreferencesNode preferences = CommonData.FacadeRoot.GetPreferencesNode();
				Assert.Equal(ZalleRo.AppPlatform.FittingMode.Standard, preferences.ActiveFittingMode);
				int changed = 0;
				EventHandler count = (s, e) => changed++;
				Commands.SetFittingModeCommand.FittingModeChanged += count;
				try
				{
					JobSteps.Answer<FormChangeFittingMode>(() => Commands.Execute(Commands.CmdSetCustomFittingMode),
						form => JobSteps.Click(form, "buttonCancel"));
					Assert.Equal(ZalleRo.AppPlatform.FittingMode.Standard, preferences.ActiveFittingMode);
					Assert.Equal(0, changed);

					// OK recalculates the fittings
					JobSteps.Answer(() => Commands.Execute(Commands.CmdSetCustomFittingMode),
						JobSteps.Reply.To<FormChangeFittingMode>(form => JobSteps.Click(form, "buttonOK")));
					Assert.Equal(ZalleRo.AppPlatform.FittingMode.Custom, preferences.ActiveFittingMode);
					Assert.Equal(1, changed);
				}
				finally
				{
					Commands.SetFittingModeCommand.FittingModeChanged -= count;
					preferences.SwitchActiveFittingMode(ZalleRo.AppPlatform.FittingMode.Standard);
				}
			});
		}

		[Fact]
		public void SaveAsksWhatToSaveAndKeepsTheClient()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				patient.FittingComment = "saved";
				SaveEventArgs saved = null;
				SaveEventHandler onSaved = (s, e) => saved = e;
				CommonData.Saved += onSaved;
				try
				{
					JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonCancel"));
					Assert.Null(saved);

					JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form =>
					{
						Assert.True(((System.Windows.Forms.CheckBox)form.Controls.Find("checkBoxSaveDb", true)[0]).Checked);
						JobSteps.Click(form, "buttonOK");
					});
					Assert.True(saved.Result.Db);
					Assert.False(CommonData.HasUnsavedData(true, false, false));
				}
				finally
				{
					CommonData.Saved -= onSaved;
				}
			});
		}
	}
}
