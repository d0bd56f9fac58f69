/*
 * Exercises tool dialogs and controls that depend on the simulated instruments' product data,
 * without showing them. Each test selects a client, detects both sides, builds the form directly
 * and drives it through reflection. Call invokes a method by name and argument count, and Field
 * reads a non-public instance field. OpenTool sets the non-fitting node that a tool dialog's load
 * would set. Tests that change an instrument's model or options set them back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.PropertyProgram;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs that the simulated instruments' product data make reachable.</summary>
	public class ProductDataJobTests
	{
		/// <summary>Calls a member of a form that its load or a button would call.</summary>
		private static object Call(object target, string method, params object[] args)
		{
			// Overloads are told apart only by their number of parameters; the first match wins,
			// and First throws if none matches. Exceptions thrown inside the method reach the test
			// wrapped in a TargetInvocationException.
			return target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
				.First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
		}

		/// <summary>What a tool dialog's load does before it reads the instruments: it takes the facade's non-fitting node.</summary>
		private static void OpenTool(FormToolsDialogBase form)
		{
			typeof(FormToolsDialogBase).GetProperty("NonFittingTools", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.SetValue(form, CommonData.FacadeRoot.GetNonFittingNode());
		}

		private static TF Field<TF>(object target, string name)
		{
			// The field is looked up on the runtime type and cast to TF, so TF must fit the stored
			// value.
			return (TF)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
		}

		/// <summary>
		/// Depth first: each match is yielded before the matches inside it.
		/// </summary>
		private static IEnumerable<TC> Find<TC>(Control parent) where TC : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is TC)
					yield return (TC)c;
				foreach (TC child in Find<TC>(c))
					yield return child;
			}
		}

		private static void Execute(ZalleRo.AppPlatform.GuiFramework.CommandKey command)
		{
			Commands.Manager.Commands[command].Execute();
		}

		/// <summary>A client (one for these tests: selecting another would ask to save this one) and the pair detected.</summary>
		private static void NewClientWithDetectedPair()
		{
			// An already selected client is reused; detection still runs every time.
			if (!ClientTools.HasPatientSelected)
			{
				ICurrentPatient patient = FittingUtils.PatientNode.CreateNewPatient();
				patient.SaveToDB(false);
				// A client screen that an earlier test created and disposed may still listen to the selection and
				// throw; the selection is made before the listeners are told.
				try { ClientTools.SelectedPatientID = patient.GetPersonalData().PatientID; }
				catch (ArgumentOutOfRangeException) { }
				Assert.Equal(patient.GetPersonalData().PatientID, ClientTools.SelectedPatientID);
			}
			// Detect fills the context through the ref argument, and Side.Both detects the left
			// and right instruments together.
			IWorkflowContext context = null;
			CommonData.FacadeRoot.GetHiNode().Detect(ref context, Side.Both);
		}

		[Fact]
		public void HiSelectionListsTheCatalogsModelsWithNoStyleOrCategoryTicked()
		{
			ModuleHost.Start();
			// The count is taken on the UI thread and asserted after Run returns.
			int rows = 0;
			UiThread.Run(() =>
			{
				NewClientWithDetectedPair();
				using (FormHISelection form = new FormHISelection())
				{
					form.InitListViews();
					rows = Find<TreeList>(form).First().Nodes.Count;
				}
			});
			// "none" and every model of the catalog
			Assert.Equal(ProductCatalog.All.Length + 1, rows);
		}

		[Fact]
		public void InsightIsOfferedAndOpensForTheDetectedModel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				NewClientWithDetectedPair();
				// The command's state is updated first, so Enabled reflects the detected model.
				IAppCommandUpdate(Commands.CmdSaviaInsight);
				Assert.True(Commands.Manager.Commands[Commands.CmdSaviaInsight].Enabled);
				IWorkflowContext context = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.Insight, Side.Both, false, true);
				using (FormInsight insight = new FormInsight(Side.Both, context))
					Assert.True(insight.Initialized);
			});
		}

		private static void IAppCommandUpdate(ZalleRo.AppPlatform.GuiFramework.CommandKey command)
		{
			Commands.Manager.Commands[command].Update();
		}

		[Fact]
		public void FirmwareUpgradeOffersTheNewerFirmwareOfAPowerModel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The right instrument and its model are kept so finally can put both back.
				SimulatedInstrument right = SimulatedProgrammingInterface.Get(Side.Right);
				string model = right.ProductId;
				try
				{
					NewClientWithDetectedPair();
					// The right side becomes the given model and is offered that model's newest
					// firmware. The fitting is reconfigured so that the form sees the new model.
					right.ProductId = "SIM.BTE.02";
					right.AvailableFirmwareVersion = ProductCatalog.NewestFirmwareVersion(right.ProductId);
					FittingUtils.GetCurrentFitting(Side.Right).ReconfigureHipVersion(right.ProductId, new string[0]);
					using (FormFirmwareUpgrade form = new FormFirmwareUpgrade(null, CommonData.CurrentHiProductIDs, CommonData.CurrentHISerialNumbers, new bool[2]))
					{
						OpenTool(form);
						// Checks both sides; the left keeps its model and must report that it is
						// up to date.
						Call(form, "CheckUpdate", Side.Left, null, null);
						Call(form, "CheckUpdate", Side.Right, null, null);
						ComboBox right2 = Field<ComboBox>(form, "comboBoxUpgradeRight");
						Assert.Equal("FirmwareUpgrade.UpgradeAvailable", Field<Control>(form, "labelUpgradeStateRight").Text);
						Assert.Contains("[1.1]", right2.Items[0].ToString());
						Assert.Equal("FirmwareUpgrade.UpToDateState", Field<Control>(form, "labelUpgradeStateLeft").Text);

					}
				}
				finally
				{
					right.ProductId = model;
					right.AvailableFirmwareVersion = ProductCatalog.NewestFirmwareVersion(model);
					FittingUtils.GetCurrentFitting(Side.Right).ReconfigureHipVersion(model, new string[0]);
				}
			});
		}

		[Fact]
		public void MeasurementSettingsListTheModulesNamesForTheConnectedInstrument()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				NewClientWithDetectedPair();
				using (FormHomologation form = new FormHomologation(null, CommonData.CurrentHiProductIDs, CommonData.CurrentHISerialNumbers))
				{
					// The form's load, short of processing the pending messages (other tests' timers) first.
					OpenTool(form);
					// The form's arrays hold the left side's controls at index 0. They are filled
					// here before InitForm reads them for Side.Left.
					Call(form, "InitAvailableMeasSettings");
					Field<Control[]>(form, "_measSettingsComboBoxes")[0] = Field<Control>(form, "comboBoxLeftSettings");
					Field<Control[]>(form, "_saveAndActivateButtons")[0] = Field<Control>(form, "buttonLeftSaveAndActivate");
					Call(form, "InitForm", Side.Left);
					ComboBox left = Field<ComboBox>(form, "comboBoxLeftSettings");
					// The connected instrument must offer four measurement settings, and the
					// current value must end in -m.
					Assert.Equal(4, left.Items.Count);
					Assert.True(left.Enabled);
					Assert.EndsWith("-m", (string)Call(form, "GetMeasurementSettingValue", Side.Left, false));
					Assert.True(Field<Control>(form, "buttonLeftSaveAndActivate").Enabled);
				}
			});
		}

		[Fact]
		public void LabOptionsShowTheInstrumentsCodesAsTickedBoxes()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				NewClientWithDetectedPair();
				SimulatedInstrument left = SimulatedProgrammingInterface.Get(Side.Left);
				// With option T set, the TCL box must be ticked and VCL not. Every box must still
				// be enabled.
				left.Options = new[] { "T" };
				using (FormLabOptions form = new FormLabOptions(null, CommonData.CurrentHiProductIDs, CommonData.CurrentHISerialNumbers))
				{
					OpenTool(form);
					Assert.True((bool)Call(form, "EnableSupportedCheckboxes", Side.Left));
					Assert.True(Field<CheckBox>(form, "checkBoxTCL").Checked);
					Assert.False(Field<CheckBox>(form, "checkBoxVCL").Checked);
					foreach (string box in new[] { "checkBoxVCL", "checkBoxTTSL", "checkBoxOL", "checkBoxTCL", "checkBoxEPSL" })
						Assert.True(Field<CheckBox>(form, box).Enabled, box);
					Field<CheckBox>(form, "checkBoxOL").Checked = true;
					// Ticking OL adds O after the T already read from the instrument.
					Assert.Equal(new[] { "T", "O" }, (string[])Call(form, "GetConfiguredSettings", Side.Left));
				}
				// The left instrument goes back to no options.
				left.Options = new string[0];
			});
		}

		[Fact]
		public void PairingSearchFindsTheSimulatedWirelessDeviceAndSelectsIt()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IPropertyProgramModel model = new PropertyProgramModel();
				using (PPWizardSearching searching = new PPWizardSearching { Model = model, Exchange = new PPWizardExchange() })
				{
					searching.CreateControl();
					// Ends the search with the devices detected on the WFD interface. The page
					// must then report OK and lead to the existing-pairing screen.
					Call(searching, "DoEndSearch", model.DetectFittingDevices(PhysicalInterface.WFD), null);
					Assert.Equal(DialogResult.OK, searching.Exchange.Result);
					Assert.Equal(PropertyProgramScreens.PairingExists, Call(searching, "GetButtonNextScreen"));
				}
				// After the search, the device with this ID is the selected one, and exactly one
				// paired device exists.
				Assert.Equal("WFD0000001", model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD).UniqueId);
				Assert.Single(model.GetAllPairedBTFittingDevices());
			});
		}

		[Fact]
		public void ProgramOptionsMicrophoneModeOffersTheBeamFormerStrengths()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				NewClientWithDetectedPair();
				using (ProgramSelector selector = new ProgramSelector())
				using (MicrophoneModeControl control = new MicrophoneModeControl())
				{
					selector.InitPrograms();
					// The first auto-pilot program is selected before the control is initialised,
					// so it shows that program's microphone mode.
					selector.SelectedProgramID = FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems()[0].ProgramId;
					control.Init(true, null, selector);
					ComboBox both = Field<ComboBox>(control, "cbBinaural");
					// Four strengths are offered, and the fourth is selected.
					Assert.Equal(4, both.Items.Count);
					Assert.Equal(3, both.SelectedIndex);
				}
			});
		}

		[Fact]
		public void AccessoriesOfTheCatalogEnableOptionsSynchronizeAndCodeActivation()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				NewClientWithDetectedPair();
				Assert.True(AccessoriesHelper.AreAccessoriesHibanSupported);
				Assert.True(AccessoriesHelper.RemoteControls.IsInRange("SoundPilot2"));
				// Adding the accessory must enable the accessory options command and mark the
				// accessory as selected.
				CommonData.AccessoryManagerNode.AddAccessory(AccessoriesHelper.MyPilotId);
				IAppCommandUpdate(Commands.CmdAccessoryOptions);
				Assert.True(Commands.Manager.Commands[Commands.CmdAccessoryOptions].Enabled);
				Assert.True(AccessoriesHelper.IsAccessoryHibanSelected);
			});
		}

		[Fact]
		public void AccessoriesUpgradeListsTheConnectedAccessoryWithItsNewerFirmware()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				using (FormAccessoriesUpgrade form = new FormAccessoriesUpgrade(CommonData.AccessoryManagerNode.GetUserRole(), 0, ZalleRo.AppPlatform.AcDPhysIf.FENTANIX, false))
				{
					// The accessories that the form lists: those on its physical interface, with their update.
					ZalleRo.AppPlatform.IAcP.AcPAccessoryLinkId[] listed = CommonData.AccessoryManagerNode.DetectAccessories().Cast<ZalleRo.AppPlatform.IAcP.AcPAccessoryLinkId>()
						.Where(a => (a.PhysIf & ZalleRo.AppPlatform.AcDPhysIf.FENTANIX) != 0).ToArray();
					Assert.Equal("MyPilot", Assert.Single(listed).Type);
					// GetUpdateVersion must report 1.1 for that accessory.
					Assert.Equal("1.1", ((ZalleRo.AppPlatform.IAcP.AccTypeVersion)Call(form, "GetUpdateVersion", listed[0], false)).Version);
				}
			});
		}

		[Fact]
		public void DataLoggingShowsTheLoggedWeekAndItsAlerts()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				NewClientWithDetectedPair();
				ZalleRo.AppPlatform.Gui.DataLoggingHelper helper = ZalleRo.AppPlatform.Gui.DataLoggingHelper.Instance;
				// The left instrument must carry logging data, and the alerts must include the
				// major-corrections alert.
				Assert.True(helper.HasLoggingData(Side.Left));
				// The wearer turned the automatic program up 3.5 dB: the alert rule on major corrections raises its alert.
				ZalleRo.AppPlatform.DataLoggingManager.IDataLoggingAlert[] alerts = helper.DLAlertProvider.GetAlerts(true);
				Assert.Contains(alerts, a => a.Name == "DataLogging.Alert.MajorCorrectionsUPLForAutomaticProgram");
				using (DataLoggingAlert view = new DataLoggingAlert())
				{
					view.Initialize(new System.Collections.ArrayList(alerts));
					// The view makes one item per alert it is given.
					Assert.Equal(alerts.Length, Field<Array>(view, "_alertItems").Length);
				}
			});
		}
	}
}
