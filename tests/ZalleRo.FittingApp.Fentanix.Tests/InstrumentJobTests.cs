using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs that depend on the simulated instruments' model, chosen as the stand-in's setting does.</summary>
	public class InstrumentJobTests : IDisposable
	{
		/// <summary>The next test finds the default model on both sides, no client selected and the client screen.</summary>
		public void Dispose()
		{
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(SimulatedProgrammingInterface.DefaultModel, SimulatedProgrammingInterface.DefaultModel);
				ClientTools.UnSelectPatient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
			});
		}

		/// <summary>Puts the model on both sides and selects a new client, who is fitted with it.</summary>
		private static void Fit(string model)
		{
			SimulatedProgrammingInterface.Configure(model, model);
			JobSteps.NewClient().GetPersonalData().LastName = "Client" + model;
		}

		/// <summary>
		/// Runs the action; the modal form that it opens is inspected, closed and returned. The notice that the
		/// simulated instruments' learnt preferences were applied, shown on each activation, is confirmed.
		/// </summary>
		private static Form RunModal(Action action, Action<Form> inspect = null)
		{
			using (Timer notices = new Timer { Interval = 50 })
			{
				notices.Tick += delegate
				{
					foreach (FormDataLoggingUPLWarning notice in Application.OpenForms.OfType<FormDataLoggingUPLWarning>().Where(f => f.Visible).ToList())
						JobSteps.Click(notice, "buttonOK");
				};
				notices.Start();
				return JobSteps.Answer<Form>(action, f => inspect?.Invoke(f), f => f.Modal && !(f is FormDataLoggingUPLWarning));
			}
		}

		private static void Execute(CommandKey key)
		{
			Commands.Manager.Commands[key].Execute();
		}

		private static T Find<T>(Control parent, string name = null) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T && (name == null || c.Name == name))
					return (T)c;
				T found = Find<T>(c, name);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void ProgramManagerOpensTheVariantOfTheModel()
		{
			ModuleHost.Start();
			var cases = new[]
			{
				Tuple.Create(SimulatedProgrammingInterface.DefaultModel, typeof(FormProgramManager)),
				Tuple.Create("Bangkok_V", typeof(FormProgramManagerBangkok)),
				Tuple.Create("Chicago_V", typeof(FormProgramManagerChicago)),
				Tuple.Create("MicroExtra_V", typeof(FormProgramManagerAutomatic)),
				Tuple.Create("Jakarta_V", typeof(FormProgramManagerJakarta)),
				Tuple.Create("MicroPower_III", typeof(FormProgramManagerMicroPowerIII)),
				Tuple.Create("MicroPower_IX", typeof(FormProgramManager)),
				Tuple.Create("PlatformA_V", typeof(FormNewProgramManager)),
				Tuple.Create("PlatformB_V", typeof(FormNewProgramManager)),
				Tuple.Create("PlatformC_III", typeof(FormProgramManagerAutomatic)),
				Tuple.Create("NairobiD_V", typeof(FormNewProgramManager)),
				Tuple.Create("NairobiD_III", typeof(FormNewProgramManagerNairobiD)),
				Tuple.Create("NanoBTE_III", typeof(FormProgramManagerAutomatic)),
				Tuple.Create("NanoBTE_V", typeof(FormProgramManagerChicago)),
			};
			foreach (var c in cases)
			{
				UiThread.Run(() =>
				{
					Fit(c.Item1);
					int p2Items = -1;
					Form shown = RunModal(() => Execute(Commands.CmdProgramManager), f =>
					{
						System.Windows.Forms.ComboBox p2 = Find<System.Windows.Forms.ComboBox>(f, "comboP2");
						p2Items = p2 == null ? -1 : p2.Items.Count;
					});
					Assert.True(shown != null && shown.GetType() == c.Item2, c.Item1 + ": " + (shown == null ? "none" : shown.GetType().Name));
					if (c.Item2 == typeof(FormProgramManager))
						Assert.True(p2Items > 1, c.Item1 + ": the free slot P2 offers " + p2Items + " programs");
				});
			}
		}

		[Fact]
		public void DeviceErrorOnDetectionShowsTheExceptionForm()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				SimulatedProgrammingInterface.DeviceError = true;
				try
				{
					Assert.IsType<FormException>(RunModal(() => Execute(Commands.CmdDetectHi)));
				}
				finally { SimulatedProgrammingInterface.DeviceError = false; }
			});
		}

		[Fact]
		public void PremiumJobsOpenWithAPremiumModel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit("SIM.BTE.02");
				Assert.IsType<FormAutoPilotPreferences>(RunModal(() => Execute(Commands.CmdAutoPilotPreferences)));
				Assert.IsType<FormSTTDialog>(RunModal(() => Execute(Commands.CmdSTTInitialFit)));
			});
		}

		[Fact]
		public void FmSoftwareOpensItsWindowForTheClient()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				RunModal(() => Execute(Commands.CmdStartFMSoftware));
				Form fm = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FMModule");
				Assert.Contains("Client" + SimulatedProgrammingInterface.DefaultModel, fm.Controls[0].Text);
				fm.Close();
			});
		}

		[Fact]
		public void CodeActivationRecordsTheRemoteControl()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				Execute(Commands.CmdActivateRemoteControl);
				var accepted = FittingUtils.CurrentPatient.ProgramManagerNode.GetAcceptedSerialNumbers();
				Assert.Contains(SimulatedProgrammingInterface.RemoteControlSerialNumber, accepted[0].Cast<int>());
			}, 60);
		}

		/// <summary>The level at 1 kHz of the response drawn for the left ear.</summary>
		private static double LeftResponseAt1k(Form form)
		{
			ZalleRo.AppPlatform.Gui.CurveDisplayControl left = Find<BinauralCurveDisplay>(form).CurveDisplay[0];
			ZalleRo.AppPlatform.Gui.GraphLine response = left.GraphLines.Single(l => l.TextLegend == "Curve.Response");
			return response.DataPoints.YValues[Array.IndexOf(response.DataPoints.XValues, 1000.0)];
		}

		[Fact]
		public void CurveDisplayFollowsAGainChange()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				Commands.Execute(Commands.CmdSelectForm, typeof(FormFollowUp));
				Commands.Manager.Idle();
				Assert.True(Commands.Manager.Commands[Commands.CmdCurveDisplay].Enabled);
				Execute(Commands.CmdCurveDisplay);
				FormCurveDisplay form = FormCurveDisplay.Instance;
				// offline: an activation shows the learning notice, whose creation closes the open dialogs
				bool online = GuiConfig.OnlineActivation;
				GuiConfig.OnlineActivation = false;
				try
				{
					double before = LeftResponseAt1k(form);
					ProgramNode program = (ProgramNode)FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left).BaseProgramNode;
					program.GainOffset += 5;
					FittingTools.NotifyFittingChanged(null, Side.Both);
					Assert.Equal(before + 5, LeftResponseAt1k(form), 1);
				}
				finally
				{
					GuiConfig.OnlineActivation = online;
					form.Close();
				}
			});
		}
	}
}
