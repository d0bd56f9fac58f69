/*
 * Lets the user step the microphone attenuation of the input mixer on the left, right or both
 * sides. Init hides the control when the program has no mixer feature. It enables the control only
 * for sides whose input source is MicPlusTCoil or MicPlusAudioInput. _vals caches one value per
 * side, and UpdateModifier uses it to enable the up and down buttons and build the label. A
 * modifier change applies clamped steps to each active side inside a command scope, logs them if
 * configured, then refreshes the display and notifies the fitting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
	public partial class MicAttenuationControl : UserControl
	{
		IProgramNode _program;
		IHIFeatureBinaural _inputMixer;
		/// <summary>
		/// Step size used only to test whether one more step up or down stays within range.
		/// </summary>
		int _inc = 1;
		/// <summary>
		/// Indexed by (Side)0 and (Side)1; 255 marks a side with no mixer.
		/// </summary>
		int[] _vals = new int[2];

		public MicAttenuationControl()
		{
			InitializeComponent();
		}

		public void Init(IProgramNode program)
		{
			_program = program;
			_inputMixer = FeatureTools.GetFeature(_program, typeof(IInputMixerA)) as IHIFeatureBinaural;
			if (_inputMixer != null)
			{
				Visible = true;
				IInputSelectorWrap inputSelector = FeatureTools.GetFeature(_program, typeof(IInputSelector)) as IInputSelectorWrap;

				SideCollection activeSides = new SideCollection();
				foreach (ESide eside in Side.Sides)
				{
					Side side = (Side)eside;
					if (inputSelector != null && inputSelector[side] != null)
					{
						string inputSource = inputSelector.GetInputSource(side);
						// Only these two sources count as active; any other source leaves the side
						// out.
						if (inputSource.Equals("MicPlusTCoil") || inputSource.Equals("MicPlusAudioInput"))
						{
							activeSides.Add(side);
						}
					}
				}
				Side enableSides = activeSides.ToSide();
				// ToSide yields NotSet when no side qualifies, which disables the whole control.
				this.Enabled = enableSides != Side.NotSet;

				// update gui
				InitSideSelector(enableSides);
				InitModifier();

			}
			else
			{
				Visible = false;
			}
		}

		void InitSideSelector(Side side)
		{
			// Detached first so that setting SelectedSide below does not rerun InitModifier;
			// reattached only when enabled.
			sideSelector1.SelectedSideChanged -= new EventHandler(sideSelector_SelectedSideChanged);

			sideSelector1.Enabled = this.Enabled;

			if (sideSelector1.Enabled)
			{
				// init sides
				sideSelector1.Enable(side);

				// init selection
				sideSelector1.SelectedSide = side;

				sideSelector1.SelectedSideChanged += new EventHandler(sideSelector_SelectedSideChanged);
			}
		}

		void sideSelector_SelectedSideChanged(object sender, EventArgs e)
		{
			InitModifier();
		}

		#region Modifier
		void InitModifier()
		{
			for (int i = 0; i < 2; i++)
			{
				if (_inputMixer != null && _inputMixer[(Side)i] != null)
				{
					IIntParam micAtt = ((IInputMixerA)_inputMixer[(Side)i]).MicAttenuation;
					_vals[i] = micAtt.Value;
				}
				else
				{
					_vals[i] = 255;
				}
			}
			UpdateModifier();
		}

		void UpdateModifier()
		{
			// Detached while the display is rebuilt; reattached only if the control is enabled.
			modControl.ModifierChanged -= new ModifierChangedEventHandler(modifierControl_ModifierChanged);
			bool top = false;
			bool bottom = false;
			for (int i = 0; i < 2; i++)
			{
				if (IsSideActive(i))
				{
					IIntParam micAtt = ((IInputMixerA)_inputMixer[(Side)i]).MicAttenuation;
					// A button is enabled if any active side can move one step; a value of 10 with
					// maximum 10 disables up for that side.
					top = top || micAtt.DynamicRange.IsInRange(_vals[i] + _inc);
					bottom = bottom || micAtt.DynamicRange.IsInRange(_vals[i] - _inc);
				}
			}
			modControl.LabelTop = "";
			modControl.LabelBottom = "";
			modControl.TopEnabled = top;
			modControl.BottomEnabled = bottom;
			// With both sides known the label reads index 1 then index 0, e.g. "12/10"; otherwise
			// it shows the one known value, or stays empty.
			if (_vals[0] != 255 && _vals[1] != 255)
			{
				modControl.LabelBottom = _vals[1].ToString() + "/" + _vals[0].ToString();
			}
			else
			{
				for (int i = 0; i < 2; i++)
				{
					if (_vals[i] != 255)
					{
						modControl.LabelBottom = _vals[i].ToString();
						break;
					}
				}
			}
			if (this.Enabled)
			{
				modControl.ModifierChanged += new ModifierChangedEventHandler(modifierControl_ModifierChanged);
			}
		}


		bool IsSideActive(int iSide)
		{
			// A side counts only when it has a mixer and the selector shows Both or that side.
			return this.Enabled && _inputMixer != null && _inputMixer[(Side)iSide] != null &&
				 (sideSelector1.SelectedSide == Side.Both || sideSelector1.SelectedSide == (Side)iSide);
		}

		private SideCollection GetActiveSides()
		{
			SideCollection sides = new SideCollection();

			for (int i = 0; i < 2; i++)
			{
				if (IsSideActive(i))
				{
					sides.Add((Side)i);
				}
			}
			return sides;
		}

		void modifierControl_ModifierChanged(object sender, ModifierChangedEventArgs e)
		{
			SideCollection sides = GetActiveSides();

			// The command scope wraps all writes for the selected sides and is disposed after
			// them.
			using (ICommandCaller caller = CommonData.FacadeRoot.Command(GUIResource.Command.WhatsYourNameChanged, sides.ToSide(), true))
			{
				// change values
				for (int i = 0; i < 2; i++)
				{
					if (sides.Contains((Side)i))
					{
						_vals[i] += e.Steps;
						IIntParam micAtt = ((IInputMixerA)_inputMixer[(Side)i]).MicAttenuation;
						// Clamped to the parameter range: 8 plus 5 steps with a maximum of 10
						// stores 10.
						_vals[i] = Math.Min(micAtt.DynamicRange.MaxValue, _vals[i]);
						_vals[i] = Math.Max(micAtt.DynamicRange.MinValue, _vals[i]);

						((IInputMixerA)_inputMixer[(Side)i]).SetMicAttenuation(_vals[i]);

						// Logging failures are swallowed so they never undo or block the change
						// already written.
						try
						{
							if (GuiConfig.LogAllFittingActions)
							{
								var cProgItem = _program.ProgramItem;
								List<TraceParam> cParams = new List<TraceParam>();
								// Log strings are built under English culture.
								using (new ZalleRo.Resources.SwitchCulture(new System.Globalization.CultureInfo("en")))
								{
									cParams.Add(new TraceParam("Program", GuiStrings.GetProgramItemString(cProgItem, DictionaryOwner.Generic)));
									cParams.Add(new TraceParam("Side", sides[i].ToString()));
									cParams.Add(new TraceParam("Steps", e.Steps.ToString()));
									cParams.Add(new TraceParam("Feature", "IInputMixerA"));
									cParams.Add(new TraceParam("FeatureValue", _vals[i].ToString()));
								}

								FALogHelper.TraceCommand(TraceAction.ProgramOptionChanged, this, cParams);
							}
						}
						catch
						{
						}
					}
				}
			}

			// Re-reads nothing from the device; the display reflects the clamped cached values.
			UpdateModifier();
			FittingTools.NotifyFittingChanged(sideSelector1.SelectedSide);
		}

		#endregion
	}
}
