/*
 * A user control that shows on/off options for the current patient's fittings and writes the
 * user's changes back to them. The options are manual volume control, program toggle (as a check
 * box or as a three-way radio group), data logging and voice messages. Initialize must be called
 * after construction: it captures the program manager, collects the layout candidates, lets each
 * Init method hide and drop the options the fittings do not offer, then spaces the remaining
 * controls vertically. Each Init method detaches its change handler while loading the current
 * state, so loading never writes back; each later write runs inside a facade command. An option
 * offered on only one of two fitted sides is drawn in that side's colour and gets a tooltip naming
 * the side.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;
namespace ZalleRo.FittingApp.Fentanix
{
	public class WizHiOptions : UserControl
	{
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxEnableVC;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxEnableProgramToggle;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxVoiceMessages;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxDataLogging;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonPBProgramToggle;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonPBVolumeControl;
        private ZalleRo.AppPlatform.Gui.RadioButton radioButtonPBOff;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxTacTronic;
		/// <summary>
		/// Set by Initialize from the current patient; the program toggle loading, writing and
		/// side-indicator code dereferences it, so Initialize must run before any of them.
		/// </summary>
		private IProgramManagerNode _programMgr = null;

		/// <summary>
		/// Colours that mark an option present on only one of two fitted sides; the left colour is
		/// used for Side.Left and the right colour for any other single side.
		/// </summary>
		private Color colorLeft		= SideColor.GetBorderLeft();
		private Color colorRight	= SideColor.GetBorderRight();

		private ToolTip toolTipSideIndicator = new ToolTip();
		/// <summary>
		/// These are resource keys, not display text; GuiStrings.GetString turns them into the
		/// tooltip shown on a one-sided option.
		/// </summary>
		private string	toolTipSideIndicatorKeyLeft		= "HiOption.ToolTip.SideIndicator.Left";
		private string	toolTipSideIndicatorKeyRight	= "HiOption.ToolTip.SideIndicator.Right";


		/// <summary>
		/// Controls that take part in vertical layout, in the order of the caption panel's Controls
		/// collection; each Init method removes what it hides, so hidden options leave no gap.
		/// </summary>
		private ArrayList visibleControls = new ArrayList();

		public WizHiOptions()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// ResizeRedraw repaints the whole control on every resize, and
			// SupportsTransparentBackColor lets BackColor be transparent.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public void Initialize()
		{
			// Must come before InitProgramToggleFeatures and UpdateProgramToggleEnabled, which
			// read _programMgr.
			_programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
			
			// Runs before the Init methods because they only remove entries; the list is cleared
			// first, so a second Initialize starts again from every candidate.
			InitVisibleControls();
			InitVoiceMessages();
			InitVolumeControlFeatures();
			InitProgramToggleFeatures();
			InitDataLoggingFeatures();

			// Runs last so the gaps are computed from the controls that survived the Init methods.
			LayoutVisibleControls();
			
		}
		
		private void InitVisibleControls()
		{
			visibleControls.Clear();

			foreach(Control ctrl in captionPanel.Controls)
			{
				// The radio buttons sit inside the group box and move with it, so only the check
				// boxes and the group box are placed here.
				if(ctrl is ZalleRo.AppPlatform.Gui.CheckBox || ctrl.Name == groupBoxTacTronic.Name)
					visibleControls.Add(ctrl);				
			}
		}

		private void LayoutVisibleControls()
		{
			int availableHeight = captionPanel.Height - captionPanel.CaptionRectangle.Height;
			int controlsAllHeights = 0;
			
			foreach(Control ctrl in visibleControls)
				controlsAllHeights += ctrl.Height;

			// Remaining height is split evenly into one more gap than there are controls, with
			// integer division dropping the remainder. Example: panel 200, caption 20, three
			// controls of 20 each: gap = (180 - 60) / 4 = 30, giving tops 50, 100 and 150. With no
			// controls the divisor is 1; if the controls are taller than the space, the gap goes
			// negative and they overlap.
			int gap = (availableHeight - controlsAllHeights) / (visibleControls.Count + 1);

			int top = captionPanel.CaptionRectangle.Height + gap;

			foreach(Control ctrl in visibleControls)
			{
				ctrl.Top = top;

				top += ctrl.Height + gap;

				// Check boxes are stretched to one pixel short of the panel's right edge; the
				// group box keeps its designer width.
				if(ctrl.Name != groupBoxTacTronic.Name)
					ctrl.Width = captionPanel.Width - ctrl.Left - 1;
			}			
		}

		private void InitVolumeControlFeatures()
		{
			bool canUpdate = false;

			// set initial values of check box [binaural]
			if (FittingUtils.CurrentFitting == null || !HiOptionsFeatureHelper.IsVolumeToggleAAvailable(FittingUtils.CurrentFitting) &&
				!HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingUtils.CurrentFitting))
			{
				foreach (ESide eSide in Side.Sides)
				{
					ZalleRo.AppFramework.Side fittingSide = (ZalleRo.AppFramework.Side) eSide;
					IFittingNode fitting = FittingTools.GetCurrentFitting(fittingSide);

					IManualVolumeControlA vc = null;
					// A side without a fitting or manual VC disables the box only while no earlier
					// side has set it up, and a later side with VC enables it again. Example: left
					// lacks VC and right has it, so left disables the box and right enables it and
					// loads right's state.
					if (fitting == null || !HiOptionsFeatureHelper.IsManualVcAvailable(fitting))
					{
						if (!canUpdate)
							checkBoxEnableVC.Enabled = false;	// nothing can be done at all!
					}
					else
					{

						// Only the first side with manual VC supplies the initial state. The
						// handler is detached so that assigning Checked does not call
						// UpdateVcEnabled.
						if (!canUpdate)
						{
							this.checkBoxEnableVC.CheckedChanged -= new System.EventHandler(this.checkBoxEnableVC_CheckedChanged);

							vc = HiOptionsFeatureHelper.GetManualVc(fitting);
							checkBoxEnableVC.Enabled = true;
							checkBoxEnableVC.Checked = vc.Enabled;
							
							this.checkBoxEnableVC.CheckedChanged += new System.EventHandler(this.checkBoxEnableVC_CheckedChanged);
							canUpdate = true;
						}
					}
				}
			}
			// No side offered manual VC.
			if (!canUpdate)
			{
				checkBoxEnableVC.Visible = false;
				visibleControls.Remove(checkBoxEnableVC);
				return;
			}

			// create side indicator

			ZalleRo.AppFramework.Side sidesWithVcAvailable = Side.NotSet;
			ZalleRo.AppFramework.Side sidesWithFitting = Side.NotSet;

			// The first side found is stored as itself and a second one turns the value into Both;
			// sidesWithFitting counts fitted sides, sidesWithVcAvailable the ones offering manual
			// VC.
			foreach (ESide eSide in Side.Sides)
			{
				ZalleRo.AppFramework.Side fittingSide = (ZalleRo.AppFramework.Side) eSide;

				if (FittingUtils.GetCurrentFitting(fittingSide) != null)
				{
					if(sidesWithFitting != ZalleRo.AppFramework.Side.NotSet)
						sidesWithFitting = Side.Both;
					else
						sidesWithFitting = fittingSide;

					if(HiOptionsFeatureHelper.IsManualVcAvailable(FittingUtils.GetCurrentFitting(fittingSide)))
					{
						if(sidesWithVcAvailable != ZalleRo.AppFramework.Side.NotSet)
							sidesWithVcAvailable = Side.Both;
						else
							sidesWithVcAvailable = fittingSide;
					}
				}
			}

			// Example: both sides fitted but only the right one offers manual VC, so
			// sidesWithVcAvailable is Right and the box gets the right colour and right tooltip;
			// with one fitted side nothing is marked.
			if(sidesWithVcAvailable != Side.Both && sidesWithVcAvailable != Side.NotSet && sidesWithFitting == Side.Both)
			{

				this.checkBoxEnableVC.BoxTickColor  = sidesWithVcAvailable == Side.Left ? this.colorLeft : this.colorRight;
				this.checkBoxEnableVC.ForeColor		= sidesWithVcAvailable == Side.Left ? this.colorLeft : this.colorRight;

				string toolTipSideIndicatorKey = sidesWithVcAvailable == Side.Left ? 
					this.toolTipSideIndicatorKeyLeft : this.toolTipSideIndicatorKeyRight;

				this.toolTipSideIndicator.SetToolTip(this.checkBoxEnableVC, GuiStrings.GetString(toolTipSideIndicatorKey));
			}
		}

		private void UpdateVcEnabled(bool value)
		{
			IFittingNode fitting;

			// only update possible sides
			using (ICommandCaller c = CommonData.FacadeRoot.Command(Command.WizHiOptionsVcEnableDisable, 
				FittingTools.FittingSides.ToSide(), true))
			{
				// The new value goes to each fitting in FittingTools.Fittings that offers manual
				// VC, and fittings without it are skipped. All writes happen before the command
				// scope is disposed.
				foreach (IFittingNode fit in FittingTools.Fittings)
				{
					if (HiOptionsFeatureHelper.IsManualVcAvailable(fit))
					{
						fitting = fit;	// we have to update also synchronous fittings
						
						IManualVolumeControlA vc = HiOptionsFeatureHelper.GetManualVc(fitting);
						vc.Enabled = value;
					}
				}
			}
		}

		private void checkBoxEnableVC_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateVcEnabled(checkBoxEnableVC.Checked);
		}
        

		private void InitProgramToggleFeatures()
		{
			IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);

			// The radio group is used when there is a fitting for both sides and the current
			// fitting offers volume toggle A or binaural manual VC; otherwise the single program
			// toggle check box is used.
			if (fitting != null && (HiOptionsFeatureHelper.IsVolumeToggleAAvailable(FittingUtils.CurrentFitting) ||
				HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingUtils.CurrentFitting)))
			{           // checkbox
				checkBoxEnableProgramToggle.Visible = false;
				visibleControls.Remove(checkBoxEnableProgramToggle);


                // radiobuttons
                groupBoxTacTronic.Visible = true;
                radioButtonPBOff.Enabled = true;
                radioButtonPBOff.Visible = true;
                // With binaural manual VC, the volume control choice is enabled only when it is
                // offered on both sides; on the volume toggle A path it is always enabled.
                if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(fitting))
                {
                    if (HiOptionsFeatureHelper.IsBinauralManualVcAvailableOnBothSides())
                    {
                        this.radioButtonPBVolumeControl.Enabled = true;
                    }
                }
                else
                {
                    this.radioButtonPBVolumeControl.Enabled = true;
                }
                radioButtonPBVolumeControl.Visible = true;
                this.radioButtonPBProgramToggle.Enabled = true;
                radioButtonPBProgramToggle.Visible = true;

                // The designer already subscribed these handlers, so removing them here and adding
                // them back afterwards keeps exactly one subscription each, even across repeated
                // Initialize calls. It also stops the initial selection from writing to the
                // fittings.
                radioButtonPBOff.CheckedChanged           -= new System.EventHandler(this.radioButtonPBOff_CheckedChanged);
                radioButtonPBProgramToggle.CheckedChanged -= new System.EventHandler(this.radioButtonPBProgramToggle_CheckedChanged);
                radioButtonPBVolumeControl.CheckedChanged -= new System.EventHandler(this.radioButtonPBVolumeControl_CheckedChanged);

				// A null toggle counts the same as a disabled one in both branches below.
				IManualToggleA toggleAvailable = HiOptionsFeatureHelper.GetManualToggleA(fitting);
                // Volume control on and toggle off selects Volume Control, both on selects Program
                // Toggle, toggle alone selects Program Toggle, and neither selects Off.
                if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(fitting))
                {	// 1nd choice
                    IManualVolumeControlB volumeControl = HiOptionsFeatureHelper.GetBinauralManualVc(fitting);

                    if (volumeControl != null && volumeControl.Enabled)
                    {
                        if (toggleAvailable == null || toggleAvailable.Enabled == false)
                        {
                            radioButtonPBVolumeControl.Checked = true;
                        }
                        else
                        {   // "combined" mode
                            radioButtonPBProgramToggle.Checked = true;
                        }
                    }
                    else
                    {
                        if (toggleAvailable != null && toggleAvailable.Enabled)
                        {
                            radioButtonPBProgramToggle.Checked = true;
                        }
                        else
                        {
                            radioButtonPBOff.Checked = true;
                        }
                    }
                }
                else
                {   // 2st choice
                    IVolumeToggleA volToggle = HiOptionsFeatureHelper.GetVolumeToggleA(fitting);
                    if (volToggle != null && volToggle.Enabled)
                    {
                        if (toggleAvailable == null || toggleAvailable.Enabled == false)
                        {
                            radioButtonPBVolumeControl.Checked = true;
                        }
                        else
                        {   // "combined" mode
                            radioButtonPBProgramToggle.Checked = true;
                        }
                    }
                    else
                    {
                        if (toggleAvailable != null && toggleAvailable.Enabled)
                        {
                            radioButtonPBProgramToggle.Checked = true;
                        }
                        else
                        {
                            radioButtonPBOff.Checked = true;
                        }
                    }

                }

                radioButtonPBOff.CheckedChanged += new System.EventHandler(this.radioButtonPBOff_CheckedChanged);
                radioButtonPBProgramToggle.CheckedChanged += new System.EventHandler(this.radioButtonPBProgramToggle_CheckedChanged);
                radioButtonPBVolumeControl.CheckedChanged += new System.EventHandler(this.radioButtonPBVolumeControl_CheckedChanged);
			}
			else
			{
				groupBoxTacTronic.Visible = false;
				visibleControls.Remove(groupBoxTacTronic);

				// With no both-sides fitting or no side reporting a program toggle, the check box
				// is hidden and the method returns before the side indicator code.
				if(fitting == null || _programMgr.HasProgramToggle == Side.NotSet)
				{
					checkBoxEnableProgramToggle.Visible = false;
					visibleControls.Remove(checkBoxEnableProgramToggle);
					return;
				}

				// set program toggle check box
				this.checkBoxEnableProgramToggle.CheckedChanged -= 
					new System.EventHandler(this.checkBoxEnableProgramToggle_CheckedChanged);
				
				checkBoxEnableProgramToggle.Enabled = true;
				// Checked when the set of sides with program toggle enabled contains the fitting's
				// side.
				checkBoxEnableProgramToggle.Checked = _programMgr.GetProgramToggleEnabled().Contains(fitting.Side);
				this.checkBoxEnableProgramToggle.CheckedChanged += 
					new System.EventHandler(this.checkBoxEnableProgramToggle_CheckedChanged);
			}

			
			// create side indicator
			ZalleRo.AppFramework.Side sidesWithProgramToggle = Side.NotSet;
			ZalleRo.AppFramework.Side sidesWithFitting = Side.NotSet;

			// Counts fitted sides the same way as in InitVolumeControlFeatures: one side stores
			// itself, two become Both.
			foreach (ESide eSide in Side.Sides)
			{
				
				ZalleRo.AppFramework.Side fittingSide = (ZalleRo.AppFramework.Side) eSide;

				if (FittingUtils.GetCurrentFitting(fittingSide) != null)
				{
					if(sidesWithFitting != ZalleRo.AppFramework.Side.NotSet)
						sidesWithFitting = Side.Both;
					else
						sidesWithFitting = fittingSide;
				}
			}


			// When volume toggle A is present, the sides offering it decide the colour of all
			// three radio buttons.
			if (HiOptionsFeatureHelper.IsVolumeToggleAAvailable(fitting))
			{
				foreach (ESide eSide in Side.Sides)
				{
					ZalleRo.AppFramework.Side fittingSide = (ZalleRo.AppFramework.Side) eSide;

					IFittingNode commonFitting = FittingUtils.GetCurrentFitting(fittingSide);
					if (commonFitting != null && 
						HiOptionsFeatureHelper.IsVolumeToggleAAvailable (FittingUtils.GetCurrentFitting(fittingSide)))
					{
						if (sidesWithProgramToggle != ZalleRo.AppFramework.Side.NotSet)
							sidesWithProgramToggle = Side.Both;
						else
							sidesWithProgramToggle = fittingSide;
					}
				}

				if (sidesWithProgramToggle != Side.Both && sidesWithProgramToggle != Side.NotSet && sidesWithFitting == Side.Both)
				{
					this.radioButtonPBOff.ForeColor = sidesWithProgramToggle == Side.Left ?
						this.colorLeft : this.colorRight;
					this.radioButtonPBOff.BoxTickColor = sidesWithProgramToggle == Side.Left ? 
						this.colorLeft : this.colorRight;
					this.radioButtonPBProgramToggle.ForeColor = sidesWithProgramToggle == Side.Left ? 
						this.colorLeft : this.colorRight;
					this.radioButtonPBProgramToggle.BoxTickColor = sidesWithProgramToggle == Side.Left ? 
						this.colorLeft : this.colorRight;
					this.radioButtonPBVolumeControl.ForeColor = sidesWithProgramToggle == Side.Left ? 
						this.colorLeft : this.colorRight;
					this.radioButtonPBVolumeControl.BoxTickColor = sidesWithProgramToggle == Side.Left ? 
						this.colorLeft : this.colorRight;

					string toolTipSideIndicatorKey =
						sidesWithProgramToggle == Side.Left ? 
						toolTipSideIndicatorKeyLeft :toolTipSideIndicatorKeyRight;

					this.toolTipSideIndicator.SetToolTip(this.radioButtonPBOff, GuiStrings.GetString(toolTipSideIndicatorKey));
					this.toolTipSideIndicator.SetToolTip(this.radioButtonPBProgramToggle, GuiStrings.GetString(toolTipSideIndicatorKey));
					this.toolTipSideIndicator.SetToolTip(this.radioButtonPBVolumeControl, GuiStrings.GetString(toolTipSideIndicatorKey));
				}
			}
			else
			{
				// Example: manual toggle on Both but program toggle only on Left narrows the
				// result to Left; with both sides fitted, the check box then gets the left colour
				// and tooltip.
				sidesWithProgramToggle = _programMgr.HasManualToggle;

				if(sidesWithProgramToggle == Side.Both && _programMgr.HasProgramToggle != Side.Both)
					sidesWithProgramToggle = _programMgr.HasProgramToggle;

				
				if(sidesWithProgramToggle != Side.Both && sidesWithProgramToggle != Side.NotSet && sidesWithFitting == Side.Both)
				{
					this.checkBoxEnableProgramToggle.BoxTickColor = sidesWithProgramToggle == Side.Left ? 
						this.colorLeft : this.colorRight;
					this.checkBoxEnableProgramToggle.ForeColor = sidesWithProgramToggle == Side.Left ? 
						this.colorLeft : this.colorRight;

					string toolTipSideIndicatorKey =
						sidesWithProgramToggle == Side.Left ? 
						toolTipSideIndicatorKeyLeft :toolTipSideIndicatorKeyRight;

					this.toolTipSideIndicator.SetToolTip(this.checkBoxEnableProgramToggle, GuiStrings.GetString(toolTipSideIndicatorKey));
				}
			}
		}

		/// <summary>
		/// Does nothing without a both-sides fitting or a program toggle on some side. Otherwise it
		/// sets the value and applies it to the device inside one command covering both sides.
		/// </summary>
		private void UpdateProgramToggleEnabled(bool value)
		{
			IFittingNode fitting = FittingTools.GetCurrentFitting(Side.Both);
			if(fitting != null && _programMgr.HasProgramToggle != Side.NotSet)
			{
				using (CommonData.FacadeRoot.Command(Command.WizHiOptionsTacTronicEnableDisable, Side.Both, true))
				{
					_programMgr.SetProgramToggleEnabled(value);
                    _programMgr.ApplyChanges();
				}
			}
		}

		private void checkBoxEnableProgramToggle_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateProgramToggleEnabled(checkBoxEnableProgramToggle.Checked);
		}

		/// <summary>
		/// Evaluated on every access and null when there is no both-sides fitting, so callers test
		/// for null before using it.
		/// </summary>
		private IDataLoggingProvider DataLogging
		{
			get
			{
				if(FittingTools.GetCurrentFitting(Side.Both) == null)
					return null;

				return FittingTools.GetCurrentFitting(Side.Both).DataLoggingInterface;
			}
		}

		private void InitDataLoggingFeatures()
		{
			if(DataLogging != null && DataLogging.IsDataLoggingSupported)
			{
				checkBoxDataLogging.CheckedChanged -= new System.EventHandler(this.checkBoxDataLogging_CheckedChanged);
				checkBoxDataLogging.Checked = DataLogging.Enabled;
				checkBoxDataLogging.CheckedChanged += new System.EventHandler(this.checkBoxDataLogging_CheckedChanged);
			}
			else
			{
				checkBoxDataLogging.Visible = false;
				visibleControls.Remove(checkBoxDataLogging);
			}
		}

		private void UpdateDataLoggingEnabled(bool value)
		{
			// Writes the check box's current state inside a both-sides command.
			using (CommonData.FacadeRoot.Command(Command.WizHiOptionsDataLoggingEnable, Side.Both, true))
			{
				DataLogging.Enabled = checkBoxDataLogging.Checked;
			}
		}

		private void checkBoxDataLogging_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateDataLoggingEnabled(checkBoxDataLogging.Checked);
		}

		/// <summary>
		/// Resolved from the current patient's node on every access, so it follows whichever node
		/// is current at that moment.
		/// </summary>
		private IVoiceMessageProvider VoiceMessageProvider
		{
			get{return FittingUtils.CurrentPatient.GetCurrentHiNode().GetVoiceMessageProvider();}
		}

		private void InitVoiceMessages()
		{
			// The check box stays only when a provider exists and reports support; otherwise it is
			// hidden and drops out of layout.
			if ((VoiceMessageProvider != null) && VoiceMessageProvider.IsVoiceMessageSupported)
			{
				this.checkBoxVoiceMessages.CheckedChanged -= new System.EventHandler(this.checkBoxVoiceMessages_CheckedChanged);
				checkBoxVoiceMessages.Checked = VoiceMessageProvider.Enabled;
				this.checkBoxVoiceMessages.CheckedChanged += new System.EventHandler(this.checkBoxVoiceMessages_CheckedChanged);
			}
			else
			{
				checkBoxVoiceMessages.Visible = false;
				visibleControls.Remove(checkBoxVoiceMessages);
			}
		}

		private void checkBoxVoiceMessages_CheckedChanged(object sender, System.EventArgs e)
		{
			using (CommonData.FacadeRoot.Command(Command.WizHiOptionsVoiceMessageUpdate, Side.Both, true))
			{
				VoiceMessageProvider.Enabled = checkBoxVoiceMessages.Checked;
                // Defaults are set only when enabling, so switching voice messages off leaves
                // their settings unchanged; they are applied with the change, in its command.
                if (VoiceMessageProvider.Enabled)
                {
                    VoiceMessageProvider.SetToDefault();
                }
                VoiceMessageProvider.ApplyChanges();
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout (e);

			// Re-run on every layout pass, including those from resizing, so the spacing follows
			// the panel's current height.
			LayoutVisibleControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit dispose.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizHiOptions));
            this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.radioButtonPBProgramToggle = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioButtonPBVolumeControl = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioButtonPBOff = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.checkBoxEnableVC = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEnableProgramToggle = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxDataLogging = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxVoiceMessages = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.groupBoxTacTronic = new ZalleRo.AppPlatform.Gui.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
            this.captionPanel.SuspendLayout();
            this.groupBoxTacTronic.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionPanel
            // 
            this.captionPanel.ButtonImage = null;
            this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel.Controls.Add(this.groupBoxTacTronic);
            this.captionPanel.Controls.Add(this.checkBoxEnableVC);
            this.captionPanel.Controls.Add(this.checkBoxEnableProgramToggle);
            this.captionPanel.Controls.Add(this.checkBoxDataLogging);
            this.captionPanel.Controls.Add(this.checkBoxVoiceMessages);
            resources.ApplyResources(this.captionPanel, "captionPanel");
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.TextHeight = 20;
            // 
            // radioButtonPBProgramToggle
            // 
            resources.ApplyResources(this.radioButtonPBProgramToggle, "radioButtonPBProgramToggle");
            this.radioButtonPBProgramToggle.Name = "radioButtonPBProgramToggle";
            this.radioButtonPBProgramToggle.TabStop = true;
            this.radioButtonPBProgramToggle.UseVisualStyleBackColor = true;
            this.radioButtonPBProgramToggle.CheckedChanged += new System.EventHandler(this.radioButtonPBProgramToggle_CheckedChanged);
            // 
            // radioButtonPBVolumeControl
            // 
            resources.ApplyResources(this.radioButtonPBVolumeControl, "radioButtonPBVolumeControl");
            this.radioButtonPBVolumeControl.Name = "radioButtonPBVolumeControl";
            this.radioButtonPBVolumeControl.TabStop = true;
            this.radioButtonPBVolumeControl.UseVisualStyleBackColor = true;
            this.radioButtonPBVolumeControl.CheckedChanged += new System.EventHandler(this.radioButtonPBVolumeControl_CheckedChanged);
            // 
            // radioButtonPBOff
            // 
            resources.ApplyResources(this.radioButtonPBOff, "radioButtonPBOff");
            this.radioButtonPBOff.Name = "radioButtonPBOff";
            this.radioButtonPBOff.TabStop = true;
            this.radioButtonPBOff.UseVisualStyleBackColor = true;
            this.radioButtonPBOff.CheckedChanged += new System.EventHandler(this.radioButtonPBOff_CheckedChanged);
            // 
            // checkBoxEnableVC
            // 
            resources.ApplyResources(this.checkBoxEnableVC, "checkBoxEnableVC");
            this.checkBoxEnableVC.Name = "checkBoxEnableVC";
            // 
            // checkBoxEnableProgramToggle
            // 
            resources.ApplyResources(this.checkBoxEnableProgramToggle, "checkBoxEnableProgramToggle");
            this.checkBoxEnableProgramToggle.Name = "checkBoxEnableProgramToggle";
            // 
            // checkBoxDataLogging
            // 
            resources.ApplyResources(this.checkBoxDataLogging, "checkBoxDataLogging");
            this.checkBoxDataLogging.Name = "checkBoxDataLogging";
            // 
            // checkBoxVoiceMessages
            // 
            resources.ApplyResources(this.checkBoxVoiceMessages, "checkBoxVoiceMessages");
            this.checkBoxVoiceMessages.Name = "checkBoxVoiceMessages";
            // 
            // groupBoxTacTronic
            // 
            resources.ApplyResources(this.groupBoxTacTronic, "groupBoxTacTronic");
            this.groupBoxTacTronic.BorderSize = 1;
            this.groupBoxTacTronic.Controls.Add(this.radioButtonPBOff);
            this.groupBoxTacTronic.Controls.Add(this.radioButtonPBVolumeControl);
            this.groupBoxTacTronic.Controls.Add(this.radioButtonPBProgramToggle);
            this.groupBoxTacTronic.Name = "groupBoxTacTronic";
            this.groupBoxTacTronic.TabStop = false;
            // 
            // WizHiOptions
            // 
            this.Controls.Add(this.captionPanel);
            this.Name = "WizHiOptions";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.groupBoxTacTronic.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private void radioButtonPBOff_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the radio button that loses its check and for the one
            // that gains it; this guard makes only the newly selected button write.
            if (this.radioButtonPBOff.Checked)
            {
                // Binaural manual VC is preferred when the both-sides fitting offers it, and
                // volume toggle A is used otherwise, in the same order InitProgramToggleFeatures
                // used to read the state.
                if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingTools.GetCurrentFitting(Side.Both)))
                {
                    HiOptionsFeatureHelper.UpdateManualVolumeControlBEnabled(false, this);
                }
                else
                {
                    HiOptionsFeatureHelper.UpdateVolumeToggleAEnabled(false, this);
                }
                // Off turns off both the volume control feature and the program toggle.
                UpdateProgramToggleEnabled(false);
            }
        }

        private void radioButtonPBVolumeControl_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonPBVolumeControl.Checked)
            {
                if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingTools.GetCurrentFitting(Side.Both)))
                {
                    HiOptionsFeatureHelper.UpdateManualVolumeControlBEnabled(true, this);
                }
                else
                {
                    HiOptionsFeatureHelper.UpdateVolumeToggleAEnabled(true, this);
                }
                // Volume Control turns the volume feature on and the program toggle off.
                UpdateProgramToggleEnabled(false);
            }
        }

        private void radioButtonPBProgramToggle_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonPBProgramToggle.Checked)
            {
                if (HiOptionsFeatureHelper.IsBinauralManualVcAvailable(FittingTools.GetCurrentFitting(Side.Both)))
                {
                    HiOptionsFeatureHelper.UpdateManualVolumeControlBEnabled(false, this);
                }
                else
                {
                    HiOptionsFeatureHelper.UpdateVolumeToggleAEnabled(false, this);
                }
                // Program Toggle turns the volume feature off and the program toggle on.
                UpdateProgramToggleEnabled(true);
            }
        }
	}
}
