/*
 * Drives the running module on its UI thread to check what the save dialog offers. A saved
 * client's accessory choice that is changed after a restart must tick the client file box and
 * survive the next save and restart. A fitting read from the instruments must be offered for
 * writing only once it is changed, and only until it is written. Each test starts the module host,
 * works through toolbar clicks and dialog answers, and returns to the client data form. Dispose
 * puts the default simulated instruments back.
 */
using System;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs of FormSave's boxes: a saved client's changed accessory choice offered for the client file, a changed
	/// fitting offered for the instruments.</summary>
	public class SaveOfferJobTests : IDisposable
	{
		public void Dispose()
		{
			// Runs after every test, so instruments one test configured do not carry into the
			// next.
			JobSteps.RestoreDefaultInstruments();
		}

		private static void Accessories(Action<FormAccessories> answer)
		{
			// The accessories button lives on the instrument form, so that form is selected first
			// and its control is handed to the click.
			Control instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
			JobSteps.Answer<FormAccessories>(() => JobSteps.Click(instrument, "buttonAccessories"), answer);
		}

		/// <summary>FormSave's box of that name, as tbSave shows it (then cancelled).</summary>
		private static bool Offered(string box)
		{
			// Set inside the answer, which runs while the dialog is shown. Cancelling means the
			// check saves nothing, so it can be repeated before a real save.
			bool ticked = false;
			JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form =>
			{
				ticked = ((CheckBox)JobSteps.Find(form, box)).Checked;
				JobSteps.Click(form, "buttonCancel");
			});
			return ticked;
		}

		[Fact]
		public void ASavedClientsChangedAccessoryChoiceIsOfferedAndKept()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				InstrumentOptionsJobTests.Fit(SimulatedProgrammingInterface.DefaultModel);
				Accessories(form =>
				{
					ClientStoreJobTests.Tile(form, "SmartLinkSX_Plus").Selected = true;
					JobSteps.Click(form, "buttonOK");
				});
				// The reload makes the later accessory change count against the stored client
				// rather than against the unsaved session.
				ClientStoreJobTests.SaveAndRestart();
				Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
				Accessories(form =>
				{
					ClientStoreJobTests.Tile(form, "SmartLinkSX_Plus").Selected = false;
					ClientStoreJobTests.Tile(form, "ZoomLink_Plus").Selected = true;
					JobSteps.Click(form, "buttonOK");
				});
				Assert.True(Offered("checkBoxSaveDb"), "the changed accessory choice is not offered for saving");
				ClientStoreJobTests.SaveAndRestart();
				Accessories(form =>
				{
					Assert.False(ClientStoreJobTests.Tile(form, "SmartLinkSX_Plus").Selected, "the old choice is back");
					Assert.True(ClientStoreJobTests.Tile(form, "ZoomLink_Plus").Selected, "the new choice was not kept");
				});
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}

		[Fact]
		public void AFittingChangedSinceReadFromTheInstrumentsIsOfferedForWritingUntilWritten()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(Side.Both);
				JobSteps.NewClient();
				DetectionConflictJobTests.Detect(Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonReadHi")));
				Assert.False(Offered("checkBoxSaveHI"), "a fitting only read is offered for writing");
				// Only the right side's mid global gain is raised by 3, which is why QuerySave's
				// Hi below reads false for the left side and true for the right.
				JobSteps.ActiveProgram(Side.Right).MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Mid).AddModification(3);
				Assert.True(Offered("checkBoxSaveHI"), "the changed fitting is not offered for writing");
				Assert.Equal(new[] { false, true }, FittingUtils.CurrentPatient.QuerySave().Hi);
				// Pressing OK on the save dialog writes the fitting, after which nothing unsaved
				// may remain.
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				Assert.False(CommonData.HasUnsavedData(), "the written fitting would be offered again");
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}
	}
}
