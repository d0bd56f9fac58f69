/*
 * Runs the accessory, feature-display and save-on-exit jobs of the running application on its UI
 * thread. Each test starts a new client and reaches screens and commands as a user would. Dialogs
 * that a command opens are answered by callbacks given to JobSteps.Answer, so the checks after it
 * see what the dialog left behind. All flattens a tree list so it can be read row by row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Accessories chosen by hand, the lab's feature display and saving before the exit.</summary>
	public class AccessoryAndExitJobTests
	{
		[Fact]
		public void AccessoryChoiceListsDynamicTransmittersAndOptionsOpenOnTheChosenAccessory()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Control endFitting = MainFormManager.Instance.SelectForm(typeof(FormEndFitting)).Control;
				Control dynamic = (Control)JobSteps.Find(endFitting, "rowControlDynamicTransmitter");
				// The accessory controls sit one level below the row's own children, hence the
				// SelectMany. The ids are compared as an ordered array, so a changed order fails
				// just like a missing transmitter.
				Assert.Equal(new[] { "SmartLinkSX_Plus", "ZoomLink_Plus" }, dynamic.Controls.Cast<Control>()
					.SelectMany(c => c.Controls.OfType<AccessoryControl>()).Select(a => a.StringId).ToArray());

				CommonData.AccessoryManagerNode.AddAccessory(AccessoriesHelper.CommButtonId);
				FeaturePage opened = null;
				// opened is set only inside the callback. If no dialog were handled it would stay
				// null, and the check below would throw instead of reporting the page.
				JobSteps.Answer<FormAccessoryOptionsDialog>(() => Commands.Manager.Commands[Commands.CmdAccessoryOptions].Execute(),
					form => opened = ((FeatureSelector)JobSteps.Find(form, "featureSelector")).SelectedPage);
				Assert.True(opened.FeatureSelectorLabel.Enabled, opened.Name + " is not available");
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}

		[Fact]
		public void SavingSynchronizesACommButtonChosenByHand()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				CommonData.AccessoryManagerNode.AddAccessory(AccessoriesHelper.CommButtonId);
				string info = null;
				List<string> asked = new List<string>();
				// Collects every MsgBox text shown during the save. The handler hangs on an event
				// reached through the type, so the finally below removes it even if the save
				// throws.
				MsgBoxHandler ask = (sender, e) => asked.Add(e.Text);
				MsgBox.AfterShow += ask;
				try
				{
					// the MyPilot on the accessory interface is none of the client's: not added
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdSave].Execute(),
						JobSteps.Reply.To<FormSave>(form =>
						{
							info = ((Control)JobSteps.Find(form, "labelAccessorySaveInfo")).Text;
							// OK starts the rest of the chain: a MessageBox answered No, then the
							// synchronization dialog, which is left alone until its start button
							// is enabled again.
							JobSteps.Click(form, "buttonOK");
						}),
						JobSteps.Reply.To<Form>(box => box.DialogResult = DialogResult.No, box => box.GetType().DeclaringType == typeof(MessageBox)),
						// closed once the synchronization has ended (its start button enabled again)
						JobSteps.Reply.To<FormAccessorySynchronizationDialog>(form => { }, form => ((Control)JobSteps.Find(form, "buttonStartSynchronization")).Enabled));
				}
				finally { MsgBox.AfterShow -= ask; }
				Assert.Equal(new[] { "Accessories.SaveResult.Unknown" }, asked);
				Assert.Equal("Accessories.Msg.WillBeGrouped", info);
				Assert.False(CommonData.AccessoryManagerNode.NeedsToBeConfigured(AccessoriesHelper.CommButtonId), "the CommButton was not synchronized");
				Assert.False(CommonData.HasUnsavedData(true), "FormSave would open again");
			}, 60);
		}

		[Fact]
		public void FeatureDisplayShowsFeatureNamesAndParameterValues()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				List<string> rows = new List<string>();
				// Every node of treeListFitting, at any depth, becomes a "feature;parameter;value"
				// row, with the value read from column index 3.
				JobSteps.Answer<FormDisplayFeatures>(() => Commands.Manager.Commands[Commands.CmdFeatureDump].Execute(), form =>
				{
					foreach (TreeListNode node in All(((DevExpress.XtraTreeList.TreeList)JobSteps.Find(form, "treeListFitting")).Nodes))
						rows.Add(node["treeListFeature"] + ";" + node["treeListParam"] + ";" + node[3]);
				});
				Assert.Contains("InputMixerA;MicAttenuation;6", rows);
				Assert.Contains("WirelessA;SynchToggle;True", rows);
				Assert.Contains("AcousticAcknowledgeA;ActiveEventClasses;0:BatteryEvents", rows);
				Assert.Contains("AcousticAcknowledgeA;DemonstrationEvents;1,2,3", rows);
				Assert.DoesNotContain(rows, r => r.Contains("ZalleRo."));
			}, 60);
		}

		/// <summary>
		/// Yields in pre-order: a node, then its whole subtree, then its next sibling. For A with
		/// children B (holding D) and C, the order is A, B, D, C. An empty collection yields
		/// nothing.
		/// </summary>
		internal static IEnumerable<TreeListNode> All(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				yield return node;
				foreach (TreeListNode child in All(node.Nodes))
					yield return child;
			}
		}

		[Fact]
		public void AfterTheSaveOnExitNothingIsLeftToSave()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Control instrument = MainFormManager.Instance.SelectForm(typeof(FormInstrument)).Control;
				((System.Windows.Forms.ComboBox)JobSteps.Find(instrument, "cbExperience")).SelectedIndex = 2;
				// the save on the host's closing (CleanUp)
				JobSteps.Answer<FormSave>(() => Assert.True(CommonData.Save(true)), form => JobSteps.Click(form, "buttonOK"));
				// Save(true) returned true and its FormSave was confirmed, so the same check that
				// would reopen FormSave must now find nothing.
				Assert.False(CommonData.HasUnsavedData(true), "a second FormSave would open");
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}
	}
}
