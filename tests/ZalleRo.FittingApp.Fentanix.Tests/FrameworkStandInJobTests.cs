using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using SharpBits.Base;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ToolBarButton = ZalleRo.AppPlatform.Gui.ToolBarButton;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Jobs that stood on the platform's controls and services: the wizard's step list and mode button, the HI colour
	/// selector, sending fitting logs.</summary>
	public class FrameworkStandInJobTests
	{
		private static FentanixGuiContainer Gui
		{
			get { return (FentanixGuiContainer)ModuleHost.Container; }
		}

		/// <summary>Switches to the wizard as the mode popup does, runs check on it and switches back.</summary>
		private static void InWizard(Action<WizFormContainer> check)
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Commands.Execute(Commands.CmdSelectWizardContainer);
				// what the switch posted runs, as the idle loop runs it before the user's next action
				Commands.Manager.Idle();
				try { check(Assert.IsType<WizFormContainer>(Gui.SelectedFormContainer)); }
				finally
				{
					Commands.Execute(Commands.CmdSelectStandardContainer);
					Commands.Manager.Idle();
				}
				Assert.IsType<StdFormContainer>(Gui.SelectedFormContainer);
			}, 60);
		}

		[Fact]
		public void WizardStepListFillsItsPanelSoThatEveryStepShows()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// the wizard is built anew, as on the first switch of a program started in the standard container
				System.Collections.Hashtable containers = JobSteps.Field<System.Collections.Hashtable>(Gui, "_containers");
				Control built = (Control)containers[ContainerTypes.WizardContainer];
				containers.Remove(ContainerTypes.WizardContainer);
				if (built != null)
				{
					built.Parent.Controls.Remove(built);
					built.Dispose();
				}
			});
			InWizard(wiz =>
			{
				Control panel = JobSteps.Field<Control>(wiz, "wizNavigationPanel");
				NavigationBar bar = JobSteps.Field<NavigationBar>(panel, "navigationBar");
				Assert.Equal(panel.ClientRectangle, bar.Bounds);
				Assert.Equal(5, bar.Groups.Count);
			});
		}

		[Fact]
		public void WizardModeButtonDrawsItsArrowWhereAClickOpensThePopup()
		{
			InWizard(wiz =>
			{
				ToolBarButton button = JobSteps.Field<ToolBarButton>(wiz, "buttonFittingMode");
				Assert.Equal(DropDownClickArea.Arrow, button.DropDownClickArea);
				using (Bitmap image = new Bitmap(button.Width, button.Height))
				{
					button.DrawToBitmap(image, new Rectangle(Point.Empty, button.Size));
					Color fore = button.ForeColor;
					// the arrow: pixels of the fore colour in the 14 px at the right edge that open the popup
					Assert.Contains(Enumerable.Range(button.Width - 14, 14).SelectMany(x => Enumerable.Range(0, button.Height), (x, y) => image.GetPixel(x, y)),
						c => c.ToArgb() == fore.ToArgb());
				}
			});
		}

		[Fact]
		public void ColourSelectorShowsEachSidesComboBesideItsColourPanel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				using (HiColorSelector selector = new HiColorSelector { Size = new Size(480, 120) })
				{
					foreach (string column in new[] { "columnControl3", "columnControl4" })
					{
						ColumnControl control = JobSteps.Field<ColumnControl>(selector, column);
						control.PerformLayout();
						Control combo = control.Controls.OfType<System.Windows.Forms.ComboBox>().Single();
						Control panel = control.Controls.OfType<HiColorPanel>().Single();
						Assert.False(combo.Bounds.IntersectsWith(panel.Bounds), column + ": the combo lies under the colour panel");
					}
				}
			});
		}

		/// <summary>Switches the logging of fitting actions on the system setup's fitting logging page.</summary>
		private static void SetFittingLogging(bool on)
		{
			JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
			{
				((System.Windows.Forms.CheckBox)form.Controls.Find("checkBoxLogAllFittingActions", true).Single()).Checked = on;
				((System.Windows.Forms.CheckBox)form.Controls.Find("checkBoxLogFittingActions", true).Single()).Checked = on;
				MsgBox.AutoExporting = true; // the setup's notices take their default answers
				JobSteps.Click(form, "buttonOK");
			});
		}

		[Fact]
		public void SentLogsAreUploadedToTheServiceFolderAndShownInTheTransferStatus()
		{
			ModuleHost.Start();
			string uploads = Path.Combine(Path.GetTempPath(), "ZalleRo.Services", "Upload");
			UiThread.Run(() =>
			{
				SetFittingLogging(true);
				try
				{
					// two sessions, each logged from leaving the client screen to the next client
					for (int i = 0; i < 2; i++)
					{
						JobSteps.NewClient();
						MainFormManager.Instance.SelectForm(typeof(FormAudiogram));
						JobSteps.Click("tbMuteRight");
						JobSteps.Click("tbMuteRight");
						MainFormManager.Instance.SelectForm(typeof(FormClientData));
					}
					JobSteps.NewClient();
					bool statusShown = false;
					string[] jobsBefore = new BitsManager().EnumJobs(JobOwner.CurrentUser).Values.Select(j => j.DisplayName).ToArray();
					string upload = null;
					JobSteps.Answer(() => JobSteps.Click("barButtonItemSendFittingActionLogFile"),
						JobSteps.Reply.To<IpfgFittingLogging.FormFLogTransferData>(form =>
						{
							JobSteps.Click(form, "buttonSend");
							// the upload runs in the background; the dialog stays open, as for a user, until it ends
							for (int wait = 0; !statusShown && wait < 1000; wait++)
							{
								Application.DoEvents();
								System.Threading.Thread.Sleep(20);
							}
						}),
						JobSteps.Reply.To<IpfgFittingLogging.FormFLogSenderInfo>(form =>
						{
							form.Controls.Find("textBoxIdentityCode", true).Single().Text = "ZR-1234";
							JobSteps.Click(form, "buttonOK");
						}),
						JobSteps.Reply.To<IpfgFittingLogging.FileTransferStatusDialog>(form =>
						{
							statusShown = true;
							TreeList jobs = (TreeList)form.Controls.Find("treeList1", true).Single();
							Assert.Equal(JobState.Transferred.ToString(), jobs.Nodes[0].GetValue(1));
							// the new job's name is its zip's: other runs may upload beside this one
							upload = jobs.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => (string)n.GetValue(0)).Except(jobsBefore).Single();
						}));
					Assert.True(File.Exists(Path.Combine(uploads, upload)), upload + " is not in " + uploads);
				}
				finally { SetFittingLogging(false); }
			}, 90);
		}
	}
}
