/*
 * Edits the acoustical coupling parameters of both ears through a binaural panel and applies them
 * to the current patient. Opening the form runs Initialize, which builds per-side info from the
 * current hearing-instrument selection and loads the patient's current parameters into the panel.
 * ApplyChanges asks the panel which sides changed and updates the coupling inside a facade
 * command. It then either recalculates the fitting or recalculates only the targets, depending on
 * the checkbox, and notifies listeners. The panel's coupling-code events are re-raised through
 * this form's CouplingCodeChanged event. The panel's height changes grow or shrink this form as
 * well.
 */
using System;
using System.ComponentModel;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Facade = ZalleRo.AppPlatform.Facade;


namespace ZalleRo.FittingApp.Fentanix
{
	public class FormAcousticParams : FormBase
	{
		public event CouplingCodeChangedHandler CouplingCodeChanged;

		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private BinauralAcousticParamsPanel binauralAcousticParamsPanel1;
		private ZalleRo.AppPlatform.Gui.Panel panel1;
		private ZalleRo.AppPlatform.Gui.Label labelChangingAcousticParamsInfo;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxRecalculate;
		private System.ComponentModel.IContainer components;
		private AcousticParamsInfo[] _acParamsInfo;

		public FormAcousticParams()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The recalculate option is hidden in wizard mode, so its default unchecked state
			// applies there unless a parameter change checks it.
			checkBoxRecalculate.Visible = !CommonData.IsWizard;
		}


		#region Public Functions

		public void Initialize()
		{
			FALogHelper.TraceAcousticalCouplingParameters(TraceAction.InitialAcousticalParameters, this, Side.NotSet);

			IHiSelectionInfo[] hiSelectionInfo = CommonData.CurrentHiSelectionInfo;

			// Index 0 is the left ear and index 1 the right, matching the parameters array built
			// next, which Init receives in the same order.
			_acParamsInfo = new AcousticParamsInfo[] { new AcousticParamsInfo(Side.Left, hiSelectionInfo[Side.Left]), new AcousticParamsInfo(Side.Right, hiSelectionInfo[Side.Right]) };

			AcousticalCouplingParameters[] parameters = new AcousticalCouplingParameters[] { FittingUtils.CurrentPatient.GetAcousticalCoupling(Side.Left).Parameters, FittingUtils.CurrentPatient.GetAcousticalCoupling(Side.Right).Parameters };

			// Removing the handlers before adding them keeps each one attached once when
			// Initialize runs again on a later opening.
			binauralAcousticParamsPanel1.ViewSizeChanged -= new ViewSizeChangedEventHandler(OnViewSizeChanged);
			binauralAcousticParamsPanel1.ParamChanged -= new ParamChangedEventHandler(OnParamChanged);
			binauralAcousticParamsPanel1.CouplingCodeChanged -= new CouplingCodeChangedHandler(this.OnCouplingCodeChanged);
			binauralAcousticParamsPanel1.ViewSizeChanged += new ViewSizeChangedEventHandler(OnViewSizeChanged);
			binauralAcousticParamsPanel1.ParamChanged += new ParamChangedEventHandler(OnParamChanged);
			binauralAcousticParamsPanel1.Init(_acParamsInfo, parameters);
            // This handler is attached after Init, so coupling-code events raised while Init loads
            // the values are not forwarded.
            binauralAcousticParamsPanel1.CouplingCodeChanged += new CouplingCodeChangedHandler(this.OnCouplingCodeChanged);
		}

		public void ApplyChanges()
		{
			// UpdateParams reports which sides changed, and NotSet means nothing changed, in which
			// case the whole method does nothing.
			Side side = binauralAcousticParamsPanel1.UpdateParams(Side.Both);

			if (side != AppFramework.Side.NotSet)
			{
				using (Facade.ICommandCaller caller = CommonData.FacadeRoot.Command(AppFramework.GUIResource.Command.AcousticalParamChange, side, true))
				{
					FittingUtils.CurrentPatient.UpdateAcousticalCoupling(side);
					FALogHelper.TraceAcousticalCouplingParameters(TraceAction.AcousticalParametersChanged, this, side);
				}

				// When checked, a full fitting recalculation runs for the changed sides, with
				// every reset flag false and program 0. Each affected side then gets a
				// program-changed notification before a single fitting-changed notification is
				// sent.
				if (checkBoxRecalculate.Checked)
				{
					using (BusyMessage busyMessage = BusyMessage.Show(GuiStrings.GetString("Msg.RecalculateFitting")))
					{
						Facade.Recalculation recalc = new Facade.Recalculation();
						recalc.side = side;
						recalc.ProgramID = 0;
						recalc.ResetHi = false;
						recalc.ResetFeedbackThreshold = false;
						recalc.ResetFineTuning = false;
						recalc.ResetProgramOptions = false;

						using (CommonData.FacadeRoot.Command(AppFramework.GUIResource.Command.Recalculate, side, true))
						{
							CommonData.RecalcNode.Recalculate(recalc);
						}

						// Enumerating a Side value yields the individual sides it covers, so Both
						// fires one notification per ear.
						foreach (AppFramework.Side sideToFire in side)
						{
							FittingTools.NotifyProgramChanged(this, new ProgramChangedEventArgs("Recalculate", 0, sideToFire));
						}

						FittingTools.NotifyFittingChanged(this);
					}

					FittingTools.CheckRecommendFeedbackMeasureAfterAcousticalCouplingChange();

				}
				else
				{
					//Variables like SOSS and compression knees have to be (re-)calculated in case REIG changes:
					FittingUtils.CurrentPatient.CalculateTarget();

					foreach (AppFramework.Side sideToFire in side)
					{
						CommonData.NotifyAcousticParamsChanged(sideToFire);
					}
					// MPO updates go to every fitting side, not only the changed ones.
					foreach (AppFramework.Side sideToFire in FittingTools.FittingSides)
					{
						FittingTools.OnMPOChanged(sideToFire, 0);
					}
				}

				// Screens are refreshed on both branches whenever at least one side changed.
				CommonData.NotifyUpdateScreens(AppFramework.GUIResource.Command.Recalculate); 
			}
		}

		#endregion Public Functions


		#region Private Functions

		private void OnViewSizeChanged(object sender, ViewSizeChangedEventArgs args)
		{
			ChangeHeight(args.HeightChange);
		}


		private void OnParamChanged(object sender, ParamChangedEventArgs args)
		{
			// A unit-size change never alters the checkbox. Any other change sets it to whether
			// the panel holds changes, overriding the user's earlier choice.
			if (args.AcParamType != AcParamType.UnitSize)
			{
				checkBoxRecalculate.Checked = binauralAcousticParamsPanel1.HaveParamsChanged;
			}
		}

        /// <summary>
        /// Re-raises the panel's event with the panel as sender, or does nothing when no one is
        /// subscribed.
        /// </summary>
        private void OnCouplingCodeChanged(object sender, CouplingCodeChangedEventArgs eventArgs)
        {
            if (CouplingCodeChanged != null)
            {
                this.CouplingCodeChanged(sender, eventArgs);
            }
        }
		
		/// <summary>
		/// The panel and the form grow by dy, and the label and checkbox below the panel move down
		/// by the same amount. For example, dy = 20 makes the form 20 pixels taller and shifts both
		/// controls 20 pixels lower.
		/// </summary>
		private void ChangeHeight(int dy)
		{
			panel1.Height += dy;
			Height += dy;
			labelChangingAcousticParamsInfo.Top += dy;
			checkBoxRecalculate.Top += dy;
		}

		#endregion Private Functions
		

		#region base overrides

		/// <summary>
		/// Initialize runs on every opening, so the panel always starts from the patient's current
		/// parameters.
		/// </summary>
		protected override void OnOpening(EventArgs e)
		{
			base.OnOpening (e);
			Initialize();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);
		}

		#endregion base overrides
	

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// These handlers are detached here because Initialize attached them to the panel,
				// and Dispose mirrors that.
				binauralAcousticParamsPanel1.ViewSizeChanged -= new ViewSizeChangedEventHandler(OnViewSizeChanged);
				binauralAcousticParamsPanel1.ParamChanged -= new ParamChangedEventHandler(OnParamChanged);
				binauralAcousticParamsPanel1.CouplingCodeChanged -= new CouplingCodeChangedHandler(this.OnCouplingCodeChanged);
				if(components != null)
				{
					components.Dispose();
				}		
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAcousticParams));
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelChangingAcousticParamsInfo = new ZalleRo.AppPlatform.Gui.Label();
			this.checkBoxRecalculate = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.binauralAcousticParamsPanel1 = new ZalleRo.FittingApp.Fentanix.BinauralAcousticParamsPanel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.BorderSize = 3;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BorderSize = 3;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.binauralAcousticParamsPanel1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// labelChangingAcousticParamsInfo
			// 
			this.labelChangingAcousticParamsInfo.CausesValidation = false;
			resources.ApplyResources(this.labelChangingAcousticParamsInfo, "labelChangingAcousticParamsInfo");
			this.labelChangingAcousticParamsInfo.Name = "labelChangingAcousticParamsInfo";
			// 
			// checkBoxRecalculate
			// 
			resources.ApplyResources(this.checkBoxRecalculate, "checkBoxRecalculate");
			this.checkBoxRecalculate.Name = "checkBoxRecalculate";
			// 
			// binauralAcousticParamsPanel1
			// 
			resources.ApplyResources(this.binauralAcousticParamsPanel1, "binauralAcousticParamsPanel1");
			this.binauralAcousticParamsPanel1.Name = "binauralAcousticParamsPanel1";
			// 
			// FormAcousticParams
			// 
			this.Controls.Add(this.labelChangingAcousticParamsInfo);
			this.Controls.Add(this.checkBoxRecalculate);
			this.Controls.Add(this.panel1);
			this.Name = "FormAcousticParams";
			resources.ApplyResources(this, "$this");
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Returns the panel's selection strings followed by a label and the checkbox state. An
		/// unchecked box therefore adds "Recalculate Fitting: " and "False".
		/// </summary>
		public string[] GetParamSelection()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			list.AddRange(binauralAcousticParamsPanel1.GetParamSelection());
			list.Add("Recalculate Fitting: ");
			list.Add(checkBoxRecalculate.Checked.ToString());
			string[] temp = list.ToArray(typeof(string)) as string[];
			return temp;
		}

		#endregion
	}
}
