/*
 * These tests change a saved client's MyPilot smart accessory and check that the change is offered
 * for saving and survives a restart. Each test fits the SIM.BTE.02 model and adds the accessory
 * through the instrument screen's accessories dialog. The options dialog, reached through the
 * accessory options command, then changes or reloads the accessory's settings.
 * OfferedThenSavedAndRestarted records whether FormSave ticks the database box, saves to the
 * database only and reloads the client by its id.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.IAcP.Features;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>A saved client's smart accessories added, configured and removed are offered for the client file and kept.</summary>
	public class SmartAccessorySaveJobTests : IDisposable
	{
		/// <summary>
		/// xUnit disposes the test class instance after each test, which restores the default
		/// model, no selected client and the client screen.
		/// </summary>
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>Whether tbSave's FormSave ticks the database box; then saved to the database alone, and loaded as after a restart.</summary>
		private static bool OfferedThenSavedAndRestarted()
		{
			bool ticked = false;
			Guid id = FittingUtils.CurrentPatient.GetPersonalData().PatientID;
			JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form =>
			{
				// The default tick is read before the boxes are changed; the save is then limited
				// to the database.
				ticked = ((CheckBox)JobSteps.Find(form, "checkBoxSaveDb")).Checked;
				((CheckBox)JobSteps.Find(form, "checkBoxSaveHI")).Checked = false;
				((CheckBox)JobSteps.Find(form, "checkBoxSaveAccessory")).Checked = false;
				((CheckBox)JobSteps.Find(form, "checkBoxSaveDb")).Checked = true;
				JobSteps.Click(form, "buttonOK");
			});
			// The client is reloaded by the id taken before the save.
			ClientStoreJobTests.Restart(id);
			// its accessories, not written to any, are still offered for writing
			Assert.False(FittingUtils.CurrentPatient.QuerySave().Db, "a client only loaded is offered for the client file");
			return ticked;
		}

		/// <summary>Clicks that button of the MyPilot's column in the instrument screen's accessories, then OK.</summary>
		private static void Accessories(string button)
		{
			Control instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
			JobSteps.Answer<FormAccessories>(() => JobSteps.Click(instrument, "buttonAccessories"), form =>
			{
				// The accessory column is the SmartAccessoryControl whose private _accessoryType
				// field equals the MyPilot id; Single fails if there is not exactly one.
				JobSteps.Click(JobSteps.Descendants(form).OfType<SmartAccessoryControl>().Single(c => JobSteps.Field<string>(c, "_accessoryType") == AccessoriesHelper.MyPilotId), button);
				JobSteps.Click(form, "buttonOK");
			});
		}

		private static ProgramDisplayMode DisplayMode()
		{
			// The display mode is read from the newest MyPilot accessory's device settings,
			// reached through the AccessoryNode cast.
			return ((AccessoryNode)CommonData.AccessoryManagerNode.GetNewestAccessory(AccessoriesHelper.MyPilotId)).Accessory.Device.Settings.ProgramDisplayMode;
		}

		[Fact]
		public void ASavedClientsSmartAccessoryAddedConfiguredOrRemovedIsOfferedAndKept()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				InstrumentOptionsJobTests.Fit("SIM.BTE.02");
				// The first call's result is not checked; it gives a saved baseline, so each later
				// call reflects only the change made just before it.
				OfferedThenSavedAndRestarted();
				Accessories("buttonAdd");
				Assert.True(OfferedThenSavedAndRestarted(), "the added accessory is not offered for saving");
				ProgramDisplayMode before = DisplayMode();
				JobSteps.Answer<FormAccessoryOptionsDialog>(() => Commands.Manager.Commands[Commands.CmdAccessoryOptions].Execute(), form =>
				{
					CheckBox mode = (CheckBox)JobSteps.Find(form, "checkBoxProgramDisplayMode");
					// Flipping the box changes the display mode, and after the restart the mode
					// must differ from the value read before.
					mode.Checked = !mode.Checked;
					JobSteps.Click(form, "buttonOK");
				});
				Assert.True(OfferedThenSavedAndRestarted(), "the changed display mode is not offered for saving");
				Assert.NotEqual(before, DisplayMode());
				Accessories("buttonDel1");
				Assert.True(OfferedThenSavedAndRestarted(), "the removed accessory is not offered for saving");
				// After the removal is saved and reloaded, the client must no longer hold a
				// MyPilot accessory.
				Assert.False(CommonData.AccessoryManagerNode.ContainsAccessories(AccessoriesHelper.MyPilotId), "the removed accessory is back");
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}

		[Fact]
		public void AccessoryOptionsReloadedListTheBacklightIntervalsOnce()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				InstrumentOptionsJobTests.Fit("SIM.BTE.02");
				Accessories("buttonAdd");
				JobSteps.Answer<FormAccessoryOptionsDialog>(() => Commands.Manager.Commands[Commands.CmdAccessoryOptions].Execute(), form =>
				{
					FormAccessoryOptions options = (FormAccessoryOptions)JobSteps.Find(form, "formAccessoryOptions");
					ZalleRo.AppPlatform.Gui.MultiRadioButton backlight = (ZalleRo.AppPlatform.Gui.MultiRadioButton)JobSteps.Find(form, "multiRadioButtonBackLight");
					Control date = (Control)JobSteps.Find(form, "radioButtonDateDayMonthYear");
					// The item count and the date text are taken before Reload and must be the
					// same after it, so a reload does not list the backlight intervals a second
					// time.
					int count = backlight.Items.Count;
					string text = date.Text;
					options.Reload();
					Assert.Equal(count, backlight.Items.Count);
					Assert.Equal(text, date.Text);
					JobSteps.Click(form, "buttonCancel");
				});
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}
	}
}
