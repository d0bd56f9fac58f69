/*
 * Provides the form for RECD measurement conditions (coupling type and vent), built on the shared
 * acoustic-transfer form. InitMeasurementConditions fills both combo boxes from the conditions of
 * the one side picked by GetSide. Each committed selection writes the chosen values into the
 * conditions of both ears, each inside a facade command, then refreshes the display through
 * IntermediateUpdate and, when logging is on, traces the action with English text. Picking a foam
 * ear tip forces the vent to occluded and disables the vent box. A small helper also starts and
 * stops an in-situ 1000 Hz tone on the current fitting.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.Resources;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using Label = System.Windows.Forms.Label;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormRECD : FormAcousticTransfer
	{

		#region RecdType

		private enum RecdType
		{
			Type1,
			Type2
		}

		#endregion RecdType

		#region LocalConstants
		private const string TagSignalGenerator = "SignalGenerator.RRL";
		#endregion

		#region ControlVariables

		private ZalleRo.AppPlatform.Gui.Button buttonImportFromNoah;
		private ZalleRo.AppPlatform.Gui.ComboBox cbVent;
		private Label lblCoupling;
		private Label lblVent;
		private CaptionPanel captionPanelMeasurementConditions;
		private ZalleRo.AppPlatform.Gui.ComboBox cbCoupling;
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// Set by InitGeneratorNode and button1_Down; button1_Up stops whatever node is stored
		/// here.
		/// </summary>
		ISignalGeneratorNode _GeneratorNode;

		#region Constructor

		public FormRECD()
		{
			InitializeComponent();

			// Checked once at construction, so the button's state does not follow later changes to
			// the patient.
			buttonImportFromNoah.Enabled = FittingUtils.CurrentPatient.IsImportRecdFromNoahAvailable();

			TransferType = AcousticTransferFunctionType.RECD;
		}

		#endregion

		#region ControlsAddedByDesigner
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRECD));
			this.buttonImportFromNoah = new ZalleRo.AppPlatform.Gui.Button();
			this.cbVent = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.lblCoupling = new Label();
			this.lblVent= new Label();
			this.captionPanelMeasurementConditions = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.cbCoupling = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.columnControl4.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)(this.cbVent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelMeasurementConditions)).BeginInit();
			this.captionPanelMeasurementConditions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbCoupling)).BeginInit();
			this.SuspendLayout();
			// 
			// columnControl4
			// 
			this.columnControl4.Controls.Add(this.captionPanelMeasurementConditions);
			this.columnControl4.Controls.Add(this.buttonImportFromNoah);
			resources.ApplyResources(this.columnControl4, "columnControl4");
			// 
			// buttonImportFromNoah
			// 
			resources.ApplyResources(this.buttonImportFromNoah, "buttonImportFromNoah");
			this.buttonImportFromNoah.BorderSize = 3;
			this.buttonImportFromNoah.Name = "buttonImportFromNoah";
			this.buttonImportFromNoah.Click += new System.EventHandler(this.buttonImportFromNoah_Click);
			// 
			// cbVent
			// 
			resources.ApplyResources(this.cbVent, "cbVent");
            this.cbVent.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbVent.Name = "cbVent";
			this.cbVent.SelectionChangeCommitted += new System.EventHandler(this.OnSelectionChange_Vent);
			// 
			// lblCoupling
			// 
			resources.ApplyResources(this.lblCoupling, "lblCoupling");
			this.lblCoupling.Name = "lblCoupling";
			resources.ApplyResources(this.lblVent, "lblVent");
			this.lblVent.Name = "lblVent";
			// 
			// captionPanelMeasurementConditions
			// 
			resources.ApplyResources(this.captionPanelMeasurementConditions, "captionPanelMeasurementConditions");
			this.captionPanelMeasurementConditions.ButtonImage = null;
			this.captionPanelMeasurementConditions.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelMeasurementConditions.Controls.Add(this.cbCoupling);
			this.captionPanelMeasurementConditions.Controls.Add(this.cbVent);
			this.captionPanelMeasurementConditions.Controls.Add(this.lblCoupling);
			this.captionPanelMeasurementConditions.Controls.Add(this.lblVent);
			this.captionPanelMeasurementConditions.Name = "captionPanelMeasurementConditions";
			this.captionPanelMeasurementConditions.TextHeight = 20;
			// 
			// cbCoupling
			// 
			resources.ApplyResources(this.cbCoupling, "cbCoupling");
            this.cbCoupling.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbCoupling.Name = "cbCoupling";
			this.cbCoupling.SelectionChangeCommitted += new System.EventHandler(this.OnSelectionChange_Coupling);

			this.Name = "FormRECD";
			resources.ApplyResources(this, "$this");

			this.columnControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbVent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelMeasurementConditions)).EndInit();
			this.captionPanelMeasurementConditions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbCoupling)).EndInit();

			this.ResumeLayout(false);

		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Customize controls
		protected override void InitControls()
		{
			base.InitControls ();

			// Applies the foam-tip rule to whatever coupling the combo box holds after base
			// initialisation.
			UpdateMoldType();
		}

		protected override void InitMeasurementConditions()
		{
			// Both boxes show the values of a single side, even though each ear stores its own
			// conditions.
			Side side = GetSide();

			RecdMeasurementConditions [] rc = new RecdMeasurementConditions[2];

			// The array has two slots, so Side.Left and Side.Right must cast to 0 and 1.
			rc[(int)Side.Left] = this._acousticalCoupling[(int)Side.Left].AcousticTransfer.Recd.Conditions;
			rc[(int)Side.Right] = this._acousticalCoupling[(int)Side.Right].AcousticTransfer.Recd.Conditions;

			MoldType      moldType = rc[(int)side].MoldType;
			RecdVent      recdVent = rc[(int)side].RecdVent;

			ArrayList coallist = new ArrayList(2);
			coallist.Add(new ListEntry(GuiStrings.GetString ("Text.FoamEarTip"), MoldType.FOAM_EAR_TIP));
			coallist.Add(new ListEntry(GuiStrings.GetString ("Text.CustomEarMold"), MoldType.CUSTOM_EAR_MOLD));
			// The stored enum value becomes the preselected entry; for example, a custom ear mold
			// selects the second item.
			InitComboBox(cbCoupling, coallist, moldType);

			ArrayList ventlist = new ArrayList(2);
			ventlist.Add(new ListEntry(GuiStrings.GetString("Text.Occluded"), RecdVent.OCCLUDED));
			ventlist.Add(new ListEntry(GuiStrings.GetString("Text.Vented"), RecdVent.VENTED));
			InitComboBox(cbVent, ventlist, recdVent);
		}

		protected override void UpdateMeasurementConditionsDisplay()
		{
			foreach (Control c in this.captionPanelMeasurementConditions.Controls)
			{
				// Every control in the panel is disabled when only estimated values exist.
				// UpdateMoldType below can still disable the vent box, but it never re-enables it.
				c.Enabled = !OnlyEstimatedValuesAvailable();
			}

			UpdateMoldType();
		}

		protected override void SetMeasurementConditionsToDefault(int side)
		{
			// Defaults come from the style of the given side only, yet they end up in the
			// conditions of both sides.
			RecdMeasurementConditions conditions = new RecdMeasurementConditions(this._acousticalCoupling[side].Parameters.Style);

			// The defaults go into the combo boxes first, and the loop then reads them back from
			// SelectedValue, so both sides get exactly what the boxes hold.
			this.cbVent.SelectedValue = conditions.RecdVent;
			this.cbCoupling.SelectedValue = conditions.MoldType;

			foreach (ESide eside in Side.Sides)
			{
				Side s = (Side) eside;

				this._acousticalCoupling[(int)s].AcousticTransfer.Recd.Conditions.RecdVent = ((RecdVent) cbVent.SelectedValue);
				this._acousticalCoupling[(int)s].AcousticTransfer.Recd.Conditions.MoldType = ((MoldType) cbCoupling.SelectedValue);
			}

			// One refresh covers both ears after both have been updated.
			IntermediateUpdate(Side.Both);
		}

		protected override Measurement GetNewMeasurement (Style style)
		{
			return new Recd(style);
		}

		private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, object selectedValue)
		{
			// An empty list leaves the combo box untouched, with no enabling and no data source.
			if(entries.Count < 1)
				return;

			cb.BeginUpdate();
			cb.Enabled = true;

			// Index 0 is selected as a fallback before the requested value is applied.
			cb.DataSource = entries;
			cb.SelectedIndex = 0;
			cb.DisplayMember = "Key";
			cb.ValueMember = "Value";

			// A null value keeps the first entry selected.
			if (selectedValue != null)
				cb.SelectedValue = selectedValue;
			else
				cb.SelectedIndex = 0;

			cb.EndUpdate();
			cb.SetAutoDropDownWidth();
		}

		/// <summary>
		/// Only disables the vent box. Enabling comes from InitComboBox or from the loop in
		/// UpdateMeasurementConditionsDisplay.
		/// </summary>
		private void UpdateMoldType()
		{
			MoldType moldType = (MoldType) this.cbCoupling.SelectedValue;
			
			if (moldType == MoldType.FOAM_EAR_TIP)
			{
				this.cbVent.SelectedValue = RecdVent.OCCLUDED;
				this.cbVent.Enabled = false;
			}

			return;
		}
		#endregion

		/// <summary>
		/// Picks a side in priority order: a side with a current fitting and recorded RECD points
		/// (left first), then any side with a fitting, and otherwise Left. For example, a left
		/// fitting with no points and a right fitting with 3 points gives Right.
		/// </summary>
		private Side GetSide()
		{
			if(FittingTools.GetCurrentFitting(Side.Left) != null && this._acousticalCoupling[(int)Side.Left].AcousticTransfer.Recd.Points.Count > 0)
				return Side.Left;

			if(FittingTools.GetCurrentFitting(Side.Right) != null && this._acousticalCoupling[(int)Side.Right].AcousticTransfer.Recd.Points.Count > 0)
				return Side.Right;

			if(FittingTools.GetCurrentFitting(Side.Left) != null)
				return Side.Left;

			if(FittingTools.GetCurrentFitting(Side.Right) != null)
				return Side.Right;

			return Side.Left;
		}

		/// <summary>
		/// Foam ear tip gives FOAM_TIP. A custom mold gives FOAM_TIP for RIC style and
		/// DAMPENED_HEADSET for other styles, with the style read from the side chosen by GetSide.
		/// </summary>
		private CouplerSize GetCoupler()
		{
			if((MoldType) this.cbCoupling.SelectedValue == MoldType.FOAM_EAR_TIP)
			{
				return CouplerSize.FOAM_TIP;
			}
			else
			{
				Style style = this._acousticalCoupling[(int)GetSide()].Parameters.Style;

				if (style == Style.RIC)
					return CouplerSize.FOAM_TIP;
				else
					return CouplerSize.DAMPENED_HEADSET;
			}
		}

		#region IFaGui

		private void buttonImportFromNoah_Click(object sender, System.EventArgs e)
		{
            // The import runs for both sides inside one IPFG_RECD command, which ends when the
            // using block disposes it.
            using (ZalleRo.AppPlatform.Facade.ICommandCaller command = CommonData.FacadeRoot.Command(Command.IPFG_RECD, Side.Both, true))
            {
                ICurrentPatient patient = FittingUtils.CurrentPatient;
                patient.ImportRecdFromNoah();

                // Logging errors are swallowed, so tracing cannot disturb the import.
                try
                {
                    if (ZalleRo.FittingApp.Fentanix.GuiConfig.LogAllFittingActions)
                        ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceCommand(
                            ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.TraceAction.RECD, buttonImportFromNoah);
                }
                catch { }
            }
        }

		private void OnSelectionChange_Coupling(object sender, System.EventArgs e)
		{
			// Runs first, so that a foam choice resets the vent to occluded before the vent value
			// is copied to both sides.
			UpdateMoldType();

			// Indices 0 and 1 are cast to Side, matching the layout of the coupling array.
			for(int side=0; side<2; ++side)
			{
				using (CommonData.FacadeRoot.Command(Command.IPFG_COUPLER_SIZE, (Side) side, false))
				{
					// The coupler size is derived again from the new coupling on each pass.
					this._acousticalCoupling[side].AcousticTransfer.Recd.Conditions.CouplerSize = GetCoupler();
					this._acousticalCoupling[side].AcousticTransfer.Recd.Conditions.MoldType =((MoldType) cbCoupling.SelectedValue);
					this._acousticalCoupling[side].AcousticTransfer.Recd.Conditions.RecdVent = ((RecdVent) cbVent.SelectedValue);
				}
			}

			// Unlike the vent handler, this handler refreshes once, for both sides, after both are
			// updated.
			IntermediateUpdate(Side.Both);

            try
            {
                if (ZalleRo.FittingApp.Fentanix.GuiConfig.LogAllFittingActions)
                {
                    System.Collections.Generic.List<IpfgFittingLogging.TraceParam> pairs = new System.Collections.Generic.List<TraceParam>();
                    // The label is looked up under English culture, so the log text does not
                    // depend on the UI language.
                    using (new SwitchCulture(new CultureInfo("en")))
                    {
                        // The resource key is "Text." plus the enum name, for example
                        // "Text.FOAM_EAR_TIP".
                        pairs.Add(new TraceParam("Coupling", GuiStrings.GetString("Text." + cbCoupling.SelectedValue.ToString())));
                    }
                    IpfgFittingLogging.FALogHelper.TraceCommand(
                        IpfgFittingLogging.TraceAction.RECD, (Control)sender, pairs);
                }
            }
            catch { }
		}

		private void OnSelectionChange_Vent(object sender, System.EventArgs e)
		{
			// Only the vent is written; the coupler size and mold type stay as they are.
			RecdVent recdVent = ((RecdVent) cbVent.SelectedValue);

			for(int side=0; side<2; ++side)
			{
				using (CommonData.FacadeRoot.Command(Command.IPFG_COUPLER_SIZE, (Side) side, false))
				{
					this._acousticalCoupling[side].AcousticTransfer.Recd.Conditions.RecdVent = recdVent;

					// Each side is refreshed inside its own command rather than once at the end.
					this.IntermediateUpdate((Side) side);
				}
			}

            try
            {
                if (ZalleRo.FittingApp.Fentanix.GuiConfig.LogAllFittingActions)
                {
                    System.Collections.Generic.List<IpfgFittingLogging.TraceParam> pairs = new System.Collections.Generic.List<TraceParam>();
                    using (new SwitchCulture(new CultureInfo("en")))
                    {
                        pairs.Add(new TraceParam("Vent", GuiStrings.GetString("Text." + cbVent.SelectedValue.ToString())));
                    }
                    IpfgFittingLogging.FALogHelper.TraceCommand(
                        IpfgFittingLogging.TraceAction.RECD, (Control)sender, pairs);
                }
            }
            catch { }
		}

		#endregion

		#region SignalGenerator

		/// <summary>
		/// InitGeneratorNode first ensures the signal-generator feature exists and sets in-situ
		/// audiometry properties. The node is then fetched again from the current fitting, with
		/// left preferred.
		/// </summary>
		private void button1_Down(object sender, System.EventArgs e)
		{
			InitGeneratorNode();


			IFittingNode fittingNode = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left);
			if (fittingNode == null)
			{
				fittingNode = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Right);
			}
			_GeneratorNode = fittingNode.GetInSituNode().GetSignalGeneratorNode();
			
			// A continuous sine at 1000 Hz and 95 dB HL.
			Signal signal = new ContinuousSinusoidalSignal();
			signal.fCenter = 1000;
			signal.leveldBHl = 95;

			IWorkflowContext context = null;
			// Enable comes before Start; both receive the same context, passed by reference and
			// starting as null.
			_GeneratorNode.Enable(ref context);
			_GeneratorNode.Start(ref context, signal);
		}

		private void button1_Up(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stops the node that the last button1_Down stored.
			_GeneratorNode.Stop();
		}

		private void InitGeneratorNode()
		{
			// Cleared first, so the field stays null when there is no fitting or no generator
			// feature.
			_GeneratorNode = null;

			IFittingNode fitting = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left);
			if ( fitting == null )
				fitting = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Right);

			if ( fitting != null )
			{
				// Looks for an existing feature, and adds it by tag only if the fitting reports
				// support for it.
				ISignalGeneratorA signalGenerator = ((IFeatureAccess)fitting).GetFeature(typeof(ISignalGeneratorA)) as ISignalGeneratorA;
				if (signalGenerator == null)
				{
					if ( fitting.IsFeatureSupported(TagSignalGenerator) )
						signalGenerator = (ISignalGeneratorA) fitting.AddFeature(TagSignalGenerator);
				}
				if ( signalGenerator != null )
				{
					_GeneratorNode = fitting == null ? null : fitting.GetInSituNode().GetSignalGeneratorNode();
					if ( _GeneratorNode != null)
					{
						_GeneratorNode.Properties = SignalGeneratorProperties.InSituAudiometry;
					}
				}
			}
		}

		#endregion

		#region RECD Measurement Handling
		private void InitRECDHandling()
		{
			// Entries use the enum names as display text, in the same ListEntry form that
			// InitComboBox binds.
			ArrayList RECDtype = new ArrayList(2);
			RECDtype.Add(new ListEntry(RecdType.Type1.ToString(), RecdType.Type1));
			RECDtype.Add(new ListEntry(RecdType.Type2.ToString(), RecdType.Type2));
		}

		private void comboBoxRecd_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
