/*
 * Checks that three kinds of client data come back after a save and restart: the right ear's vent
 * in the acoustic parameters, a RECD point set on the plot, and an in-situ level with its
 * measurement vent. Each change is made on its own screen, and OfferedAndSaved is then called from
 * the client data form. A final SaveAndRestart reloads the client before the stored values and the
 * screens are compared.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public partial class SavedClientJobTests
	{
		/// <summary>Items 3-5: the acoustic coupling, a RECD value and the in-situ audiogram with its vent.</summary>
		private static void CouplingRecdAndInSituAudiogramComeBack()
		{
			JobSteps.NewClient();
			// Saving first makes each later change an unsaved one that OfferedAndSaved must find
			// offered.
			ClientStoreJobTests.SaveAndRestart();
			// the right ear's shell vent (the first panel), a RECD value at 2 kHz, a level of the same ear in-situ, with the cShell vent
			JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
			{
				ImageComboBox vent = form.Controls.Find("Vent", true).OfType<ImageComboBox>().First();
				// The vent is picked by its tag, so neither the item's position nor its shown text
				// matters.
				vent.SelectedItem = vent.Items.Cast<ImageComboBoxItem>().Single(i => i.Tag.ToString() == "M2");
				JobSteps.Click(form, "buttonOK");
			});
			OfferedAndSaved();
			Commands.Execute(Commands.CmdSelectForm, typeof(FormRECD));
			// Clicks the right ear's transfer plot at 2000 Hz and 25; the assertions below look
			// the point up by the same frequency.
			AuditJobTests.ClickPlot((GraphControl)JobSteps.Find(MainFormManager.Instance.CurrentForm.Control, "transferControlRight"), 2000, 25);
			Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
			OfferedAndSaved();
			Commands.Execute(Commands.CmdSelectForm, typeof(FormInsituAudiometry));
			Control insitu = MainFormManager.Instance.CurrentForm.Control;
			// Lets the form finish its pending layout and binding before its combo box is read.
			Application.DoEvents();
			System.Windows.Forms.ComboBox ventRight = (System.Windows.Forms.ComboBox)JobSteps.Find(insitu, "cbVentRight");
			ventRight.SelectedValue = Vent.cShell;
			// Setting SelectedValue in code does not raise SelectionChangeCommitted, which only a
			// user's choice raises, so the protected handler is invoked by reflection to make the
			// form take the vent.
			typeof(System.Windows.Forms.ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ventRight, new object[] { EventArgs.Empty });
			// Return on the right cross-hair stores a single level, which is why the AC curve must
			// hold exactly one key.
			InsituJobTests.Type((Control)JobSteps.Find(insitu, "CrossHairRight"), Keys.Return);
			Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
			OfferedAndSaved();
			ClientStoreJobTests.SaveAndRestart();
			ICurrentPatient patient = FittingUtils.CurrentPatient;
			Assert.Equal(Vent.M2, patient.GetAcousticalCoupling(Side.Right).Parameters.Vent);
			ZalleRo.AppPlatform.Hipi.ITwoAssociationArray points = patient.GetAcousticalCoupling(Side.Right).AcousticTransfer[AcousticTransferFunctionType.RECD].Points;
			// Keys and values run in parallel, so the index of 2000.0 among the keys finds its
			// value.
			Assert.Equal(25, points.Value[Array.IndexOf(points.Key, 2000.0)]);
			Commands.Execute(Commands.CmdSelectForm, typeof(FormInsituAudiometry));
			Assert.Equal(Vent.cShell, ((System.Windows.Forms.ComboBox)JobSteps.Find(MainFormManager.Instance.CurrentForm.Control, "cbVentRight")).SelectedValue);
			Assert.Equal(Vent.cShell, patient.GetDiagnostics(Side.Right).InSituAudiogram.InSituMeasurementVent);
			Assert.Single(patient.GetDiagnostics(Side.Right).InSituAudiogram.AC.Points.Key);
			Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
			Assert.False(CommonData.HasUnsavedData(), "a client only loaded and looked at would ask to be saved");
		}
	}
}
