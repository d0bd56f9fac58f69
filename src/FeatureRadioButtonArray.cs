/*
 * Shows one program feature as a row of radio buttons and writes the chosen value back to the
 * feature. Init resets every button, looks up the feature's provider through
 * FeatureTools.GetFeatureProvider and fills buttons in order. An Off button comes first when the
 * feature can be enabled or only on and off is wanted, then either an On button or one button per
 * allowed enum value. Each button's Tag holds the value it writes. Checking a button runs
 * SetFeatureValue, which writes inside a command scope for all fitting sides, applies the feedback
 * threshold check, raises the before and after events, and notifies that the fitting changed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// This contorl encapsulates the functionality of a feature in an array of radio buttons.
	/// </summary>
	public class FeatureRadioButtonArray : ProgramOptionControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// When set, only enum values contained in this list get buttons; null shows every value in
		/// the dynamic range. It is read during Init, so it must be set before.
		/// </summary>
		public System.Collections.ArrayList reducedValueRange;

		/// <summary>
		/// True shows only an Off and On pair instead of the enum values.
		/// </summary>
		private bool _onlyOnOff;

		private ZalleRo.AppPlatform.Gui.RadioButtonArray radioButtonArray1;

		public FeatureRadioButtonArray()
		{
			InitializeComponent();
		}

		public Label Label
		{
			get { return radioButtonArray1.label; }
		}

		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureRadioButtonArray));
			this.radioButtonArray1 = new ZalleRo.AppPlatform.Gui.RadioButtonArray();
			this.SuspendLayout();
			// 
			// radioButtonArray1
			// 
			resources.ApplyResources(this.radioButtonArray1, "radioButtonArray1");
			this.radioButtonArray1.Name = "radioButtonArray1";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.radioButtonArray1);
			this.Name = "FeatureRadioButtonArray";
			this.ResumeLayout(false);
		}

		#endregion

		public void Init(IProgramNode program, System.Type featureType, bool onlyOnOff)
		{
			radioButtonArray1.label.Visible = false;
			foreach (ZalleRo.AppPlatform.Gui.RadioButton button in radioButtonArray1.buttons)
			{
				// Handlers are removed before Checked is changed, so resetting and refilling the
				// buttons never writes a value back; they are reattached only at the end of Init.
				button.CheckedChanged -= new EventHandler(radioButton_CheckedChanged);
				button.Checked = false;
				button.Visible = false;
			}

			FeatureProvider feature = FeatureTools.GetFeatureProvider(program, featureType);

			// With no such feature in the program, the label and all buttons stay hidden and the
			// earlier program and feature type are kept.
			if (feature == null)
				return;

			_program = program;
			_featureProgramOption = featureType;
			_onlyOnOff = onlyOnOff;

			int index = 0;

			radioButtonArray1.label.Visible = true;
			if (AutoPilotProgramsCoupled)
			{
				// Appends the shared-for-all suffix to the label's current text and bolds it when
				// the programs are coupled.
				radioButtonArray1.label.Text += string.Format(" ({0} {1})", GuiStrings.GetString("Text.SameForAll"), GuiOption.StringAutoPilotPrograms);
				radioButtonArray1.label.FontStyle = System.Drawing.FontStyle.Bold;
			}
			else
			{
				radioButtonArray1.label.FontStyle = System.Drawing.FontStyle.Regular;
			}

			IEnable enable = feature.Feature as IEnable;

			bool offButtonChecked = false;

			// The Off button always takes index 0 when shown, and it starts checked only if the
			// feature reports itself disabled.
			if ((enable != null) || _onlyOnOff)
			{
				radioButtonArray1.buttons[index].Visible = true;
				radioButtonArray1.buttons[index].Text = OffValue;
				radioButtonArray1.buttons[index].Tag = OffValue;
				if (enable != null)
				{
					if (!enable.Enabled)
					{
						radioButtonArray1.buttons[index].Checked = true;
						offButtonChecked = true;
					}
				}
				index++;
			}

			if (_onlyOnOff)
			{
				radioButtonArray1.buttons[index].Visible = true;
				radioButtonArray1.buttons[index].Text = OnValue;
				// A bool provider tags On with the On text; other providers tag it with the
				// current feature value, so choosing On enables the feature and rewrites the value
				// it already had.
				radioButtonArray1.buttons[index].Tag =
					(feature is FeatureBoolProvider) ? (object)OnValue : feature.Value;
				// If Off was checked, buttons[0] (the Off button) is checked again; otherwise On
				// becomes the checked button.
				if (!offButtonChecked)
				{
					radioButtonArray1.buttons[index].Checked = true;
				}
				else
				{
					radioButtonArray1.buttons[0].Checked = true;
				}
				index++;
			}
			else
			{
				FeatureEnumProvider enumProvider = feature as FeatureEnumProvider;

				if (enumProvider.EnumParam != null)
				{
			
					// Example: an enabled feature with range Low, Medium, High, reducedValueRange
					// holding Low and High, and current value High gives Off, Low and High, with
					// High checked and index ending at 3.
					foreach (object value in enumProvider.EnumParam.DynamicRange.Values)
					{
						if (reducedValueRange == null || reducedValueRange.Contains(value))
						{
							radioButtonArray1.buttons[index].Visible = true;
							radioButtonArray1.buttons[index].Text =
								GuiStrings.GetFeatureParamValueString(value.ToString());
							radioButtonArray1.buttons[index].Tag = value;
							// The current value is checked only when Off is not, so a disabled
							// feature shows Off even though it keeps a stored value.
							if (!offButtonChecked)
							{
								if (value.Equals(enumProvider.Value))
								{
									radioButtonArray1.buttons[index].Checked = true;
								}
							}
							index++;
						}
					}
				}
			}

			for (int i = 0; i < index; i++)
			{
				// Only the buttons filled above are subscribed, after all initial Checked states
				// are set.
				radioButtonArray1.buttons[i].CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			}

			// Hides the remaining buttons past the last one used.
			for (; index < radioButtonArray1.buttons.Length; index++)
			{
				radioButtonArray1.buttons[index].Visible = false;
			}
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			ZalleRo.AppPlatform.Gui.RadioButton button = sender as ZalleRo.AppPlatform.Gui.RadioButton;
			// CheckedChanged fires on both the button being cleared and the one being checked;
			// only the checked one writes.
			if (button.Checked)
			{
				SetFeatureValue(button.Tag);
			}
		}

		private void SetFeatureValue(object value)
		{
			OnBeforeFeatureValueChanged();
			FeatureProvider feature = FeatureTools.GetFeatureProvider(_program, _featureProgramOption);
			IEnable enableFeature;

			// The using block closes the command scope once the enable flag and value have been
			// written.
			using (ICommandCaller cc = CommonData.FacadeRoot.Command(feature.ResKey, FittingTools.Fittings.Sides, true))
			{
				enableFeature = feature.Feature as IEnable;
				if (enableFeature != null)
				{
					// Off is recognized by comparing the value's string form with the localized
					// Off text.
					if (value.ToString() != OffValue)
					{
						enableFeature.Enabled = true;
					}
					else
					{
						enableFeature.Enabled = false;
					}
				}
				// Choosing Off only disables the feature and leaves its stored value unchanged.
				if (value.ToString() != OffValue)
				{
					feature.Value = value;
				}
			}

			CheckForApplyEstimatedFBThresholdWithoutFBTest(value);

			OnAfterFeatureValueChanged(value.ToString());
			FittingTools.NotifyFittingChanged(this);
		}

		private String OffValue
		{
			get
			{
				return GuiStrings.GetString("Text.Off");
			}
		}

		private String OnValue
		{
			get
			{
				return GuiStrings.GetString("Text.On");
			}
		}

		private void CheckForApplyEstimatedFBThresholdWithoutFBTest(object value)
		{
			// Runs only for the feedback canceller. Each fitting side is told whether a non-Off
			// value was chosen, and isFirstSide is true for the first side only.
			if (_featureProgramOption == typeof(IFeedbackCancellerA))
			{
				bool isFirstSide = true;
				foreach (Side side in FittingTools.FittingSides)
				{
					FittingTools.GetCurrentFitting(side).GetInSituNode().FeedbackManagerNode.CheckForApplyEstimatedFBThreshold(value.ToString() != OffValue, isFirstSide);
					isFirstSide = false;
				}
			}
		}
	}
}
