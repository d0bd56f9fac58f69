/*
 * Presents the program's beam-former strengths as radio buttons. The base class fetches the
 * program's input-selector feature and reports whether the program has a beam former. The derived
 * control A gets a program and one of two selector types through Init. Init then runs InitRadios,
 * which reads each side's current strength, shows only the strengths the hardware supports and
 * checks the current one. Checking a button writes the strength through the feature, notifies the
 * selector, logs the change and signals a fitting change; OnInputSelectionChanged rebuilds the
 * buttons after a side changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.GuiFramework;

using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

using FeatureTools = ZalleRo.AppPlatform.Facade.FeatureTools;
using GuiStrings = ZalleRo.AppPlatform.Facade.GuiFramework.GuiStrings;
using Label = ZalleRo.AppPlatform.Gui.Label;

namespace ZalleRo.FittingApp.Fentanix
{
	public class BeamFormerModeControl : ProgramOptionControl
	{
		#region BFC
		public virtual void OnInputSelectionChanged(Side side)
		{
			// Each derived control must override this, because calling the base version throws.
			throw new Exception("OnInputSelectionChanged not allowed from the base class");
		}
		#endregion	
		
		#region properties
		protected IInputSelectorWrap InputSelectorWrap
		{
			get
			{
				// Each read fetches the feature again from _program, so _program must be set
				// first. The result is null when the feature is missing or is not an
				// IInputSelectorWrap, and callers check for that.
				IInputSelectorWrap beamFormerModeA = FeatureTools.GetFeature(_program,typeof(IInputSelector)) as IInputSelectorWrap;
				// Reading this property also records IInputSelector as the feature type that the
				// base class uses for coupling lookups and log entries.
				_featureProgramOption = typeof(IInputSelector);

				return beamFormerModeA;
			}
		}

		protected bool HasInputSelectorB
		{
			get
			{
				return _program.InputSelection.HasBeamFormer;
			}
		}
		#endregion
	}
	
	/// <summary>
	/// BeamFormerModeControlA:
	/// </summary>
	public class BeamFormerModeControlA : BeamFormerModeControl
	{
		private System.ComponentModel.IContainer components;
		private InputSourceSelector _inputSourceSelector;
		private InputSourceSelectorEx _inputSourceSelectorEx;
		
		/// <summary>
		/// The two key tables line up by position. The key from the chosen table goes into the
		/// button's Tag, but the button text always comes from the _orderKeysA entry at the same
		/// position.
		/// </summary>
		static private readonly string[] _orderKeysA  = {"Omni"            , "RealEarZoom"       , "MultiBandBF_static"  , "MultiBandBF"};
		static private readonly string[] _orderKeysB  = {"off"             , "real"              , "static"              , "adaptive"};
			  private ZalleRo.AppPlatform.Gui.RadioButtonArray radioButtonArray1;

		public BeamFormerModeControlA() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public Label Label
		{
			get {return radioButtonArray1.label; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null)
				{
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
			this.radioButtonArray1 = new ZalleRo.AppPlatform.Gui.RadioButtonArray();
			this.SuspendLayout();
			// 
			// radioButtonArray1
			// 
			this.radioButtonArray1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioButtonArray1.Location = new System.Drawing.Point(0, 0);
			this.radioButtonArray1.Name = "radioButtonArray1";
			this.radioButtonArray1.Size = new System.Drawing.Size(312, 104);
			this.radioButtonArray1.TabIndex = 0;
			this.Controls.Add(this.radioButtonArray1);
			this.Name = "BeamFormerModeControl";
			this.Size = new System.Drawing.Size(312, 104);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// One of the Init overloads must run before the control is used. Each stores only its own
		/// selector type, so the other selector stays null.
		/// </summary>
		public void Init(IProgramNode program, InputSourceSelector inputSourceSelector)
		{
			_program				= program;
			_inputSourceSelector	= inputSourceSelector;
			
			InitRadios();
		}
		
		public void Init(IProgramNode program, InputSourceSelectorEx inputSourceSelectorEx)
		{
			_program				= program;
			_inputSourceSelectorEx	= inputSourceSelectorEx;
			
			InitRadios();
		}
		
		#region eventhandler
		private void InitRadios()
		{
			int count = 0;
			
			for (int i = 0; i < radioButtonArray1.buttons.Length; i ++)
			{
				// Unhooking the handler first means that setting Checked below does not write back
				// to the feature, and repeated calls do not subscribe twice.
				radioButtonArray1.buttons[i].CheckedChanged -= new System.EventHandler(this.radioButton_CheckedChanged);
			}
			
			count = 0;
			// There are two slots, indexed by side value. A side without a selector gets "", which
			// matches no key.
			string[] initialBeamDiameters = new string[2];
			foreach(Side side in Side.Sides)
			{
				if ((InputSelectorWrap != null) && (InputSelectorWrap[side] != null))
				{	 	
					initialBeamDiameters[side.Value] = InputSelectorWrap.GetBeamFormerStrength(side);
				}
				else
				{
					initialBeamDiameters[side.Value] = "";
				}
			}

            // Initialize the radiobuttons
            // some versions of the hardware and some implementations do not support all beam forming strengths;
            // the radiobuttons are to be limited accordingly
            if (InputSelectorWrap != null)
            {
                // get the supported beam formers from hardware
                ArrayList supportedBeamFormers = new ArrayList(InputSelectorWrap.GetPossibleBeamFormerStrengths());

                // get the order of the radiobuttons
                // ATTENTION: order must match with the tags
                string[] orderKeys = HasInputSelectorB ? _orderKeysB : _orderKeysA;

                // Supported keys fill the visible buttons from the front, in table order. For
                // example, in B mode with only "off" and "adaptive" supported, button 0 gets Tag
                // "off" and the text for "Omni", button 1 gets Tag "adaptive" and the text for
                // "MultiBandBF", and the rest are hidden.
                for (int ind = 0; ind < orderKeys.Length; ind++)
                {
                    if (supportedBeamFormers.Contains(orderKeys[ind]))
                    {
                        radioButtonArray1.buttons[count].Visible = true;
                        radioButtonArray1.buttons[count].Tag = orderKeys[ind];
                        radioButtonArray1.buttons[count].Text = ZalleRo.AppPlatform.Facade.GuiFramework.GuiStrings.GetFeatureParamValueString(_orderKeysA[ind]);
                        // A button is checked when its key matches either side's current strength.
                        if ((orderKeys[ind].Equals(initialBeamDiameters[Side.Left])) ||
                            (orderKeys[ind].Equals(initialBeamDiameters[Side.Right])))
                        {
                            radioButtonArray1.buttons[count].Checked = true;
                        }

                        // The handler is attached only after Checked is set, so the initial state
                        // is not treated as a user choice.
                        radioButtonArray1.buttons[count].CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);

                        count++;
                    }
                }
            }
            // handle the empty buttons
            for (; count < radioButtonArray1.buttons.Length; count++)
                radioButtonArray1.buttons[count].Visible = false;

			// The buttons are enabled only when the input source for both sides is Adaptive. With
			// no selector, every button is hidden and the control is disabled.
			if (InputSelectorWrap != null)
			{
				this.Enabled = (InputSelectorWrap.GetInputSourceAsEnum(Side.Both).Value == InputSourceFlat.Adaptive);
			}
			else
			{
				this.Enabled = false;
			}
		}

		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ZalleRo.AppPlatform.Gui.RadioButton radioButtonA = sender as ZalleRo.AppPlatform.Gui.RadioButton;

			// CheckedChanged fires for both the button losing the check and the one gaining it.
			// Only the newly checked one acts, so each selection writes once.
			if (_program != null && radioButtonA.Checked)
			{
				OnBeforeFeatureValueChanged();							// to make normal radio handling compatible to Bce TuningCouplingType
				// The strength is written and the selector notified inside the command scope.
				// Logging and the fitting-change notice follow only after the scope is disposed.
				using (CommonData.FacadeRoot.Command(AppFramework.GUIResource.Command.BeamformerDiameterA, FittingTools.Fittings.Sides, true))
				{
					if (InputSelectorWrap != null)
					{
						InputSelectorWrap.SetBeamFormerStrength(radioButtonA.Tag.ToString());
					}
					
					// Only one selector is notified, and the plain one wins when both are set.
					if (_inputSourceSelector != null)
					{
						_inputSourceSelector.OnInputSelectionChanged();
					}
					else if (_inputSourceSelectorEx != null)
					{
						_inputSourceSelectorEx.OnInputSelectionChanged();
					}
				}
				OnAfterFeatureValueChanged(radioButtonA.Tag.ToString());
				FittingTools.NotifyFittingChanged(this);
			}
		}
		#endregion

		#region Sense specific Actions
		public override void OnInputSelectionChanged(Side side)
		{
			if (InputSelectorWrap != null && InputSelectorWrap.IsBinaural)
			{
				// In binaural mode the changed side's strength is copied to the other side before
				// the buttons are rebuilt, so both sides show the same value.
				InputSelectorWrap.SetBeamFormerStrength(side.OtherSide, InputSelectorWrap.GetBeamFormerStrength(side)); // copy for safety
			}
			
			InitRadios();
		}
		#endregion
	}
}
