/*
 * Two user controls let a fitting screen set microphone options for the selected program through
 * that program's input selector feature. MicrophoneModeControl loads each side's fitting and
 * program node in Init. SetupComboBoxes then shows one shared box when both sides report the same
 * beam former strength and option set, and separate left and right boxes otherwise; a button
 * toggles between the two layouts. Zoomcontrol fills a single box with beam former directions and
 * writes the chosen direction to both sides. Each control uses a _controlsInit flag so that
 * selection events raised while a box is being filled are not written back, and each write runs
 * inside an ExecuteParameterChange command and then reports a fitting change.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Command = ZalleRo.AppFramework.GUIResource.Command;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Per-side data sits in two-element arrays, with index 0 for left and 1 for right, matching
	/// how SetupComboBoxes pairs _fitting[0] with cbLeft and _fitting[1] with cbRight.
	/// </summary>
	public class MicrophoneModeControl : UserControl
	{
		private System.ComponentModel.IContainer components;

		private ZalleRo.AppPlatform.Gui.Label label;
		private ZalleRo.AppPlatform.Gui.ImageComboBox cbBinaural;
		private ZalleRo.AppPlatform.Gui.ImageComboBox cbRight;
		private ZalleRo.AppPlatform.Gui.ImageComboBox cbLeft;
		private InputSourceSelectorEx _inputSourceSelectorEx;
		private ToolTip toolTip1;
		private ZalleRo.AppPlatform.Gui.Button btLeftRight;
		/// <summary>
		/// This flag is false while the boxes are rebuilt, so SelectedIndexChanged returns early
		/// instead of writing the values set during filling.
		/// </summary>
		private bool _controlsInit;
		/// <summary>
		/// Binaural asks for the shared box. SetupComboBoxes switches to Monaural whenever the two
		/// sides differ, and switches back to Binaural when nothing is shown.
		/// </summary>
		private State _state;
		private ProgramSelector _programSelector;

		/// <summary>
		/// An entry stays null for a side that has no current fitting. Both arrays are filled in
		/// Init.
		/// </summary>
		private ZalleRo.AppPlatform.Facade.IProgramNode[] _program = new ZalleRo.AppPlatform.Facade.IProgramNode[2];
		private ZalleRo.AppPlatform.Facade.IFittingNode[] _fitting = new ZalleRo.AppPlatform.Facade.IFittingNode[2];
		/// <summary>
		/// Obtained once in Init from the current fitting's selected program. Every read and write
		/// for either side goes through this one wrapper.
		/// </summary>
		private ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap _inputSelectorWrap;

		/// <summary>
		/// Display order of microphone modes for programs without a beam former. Keys missing from
		/// a side's possible inputs are skipped, so the box lists only the supported modes, in this
		/// order.
		/// </summary>
		private static readonly string[] _orderKeysA = 
		{
			"Omni",
			"RealEarZoom",
			"MultiBandBF_static",
			"MultiBandBF",
		};


		/// <summary>
		/// TriState Logic
		/// Off => Omni
		/// PhalIIZoom => Real
		/// BeamFormer + Static => Static
		/// BeamFormer + Adaptive => Adaptive
		/// </summary>
		private static readonly string[] _orderKeysB =
		{
			"off",
			"real",
			"static",
			"adaptive",
		};


		public MicrophoneModeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			toolTip1.SetToolTip(cbBinaural, GuiStrings.GetString("ProgOpt.Right+Left"));
			toolTip1.SetToolTip(cbLeft,     GuiStrings.GetString("ProgOpt.Left"));
			toolTip1.SetToolTip(cbRight,    GuiStrings.GetString("ProgOpt.Right"));
			toolTip1.InitialDelay = 100;
		}

		/// <summary>
		/// SetColor sets this to true when a filled box has a side with microphone input.
		/// SetupComboBoxes uses it to decide whether the whole control is shown.
		/// </summary>
		private bool _isVisible = false;// Set it to visible if there are left and/ or right programs.


		/// <summary>
		/// Must run before the boxes can work. When bVisible is false, the control is only hidden
		/// and no state is loaded. Otherwise, state is reset to Binaural so each new program starts
		/// with the shared box when possible.
		/// </summary>
		public void Init(bool bVisible, InputSourceSelectorEx inputSourceSelectorEx, ProgramSelector programSelector)
		{
			if (!bVisible)
			{
				this.Visible = false;
				return;
			}

			_inputSourceSelectorEx = inputSourceSelectorEx;

			_controlsInit = false;
			_state = State.Binaural;
			_programSelector = programSelector;
			_inputSelectorWrap = GetInputSelectorWrap();

			for (int side = 0; side < 2; side++)
			{
				_fitting[side] = FittingUtils.CurrentPatient.GetCurrentFitting(((Side)side));
				if (_fitting[side] != null)
				{
					// The program node is looked up by the selector's current program id, so both
					// sides refer to the same program slot.
					_program[side] = FittingUtils.GetCurrentFitting(((Side)side)).GetProgramNode((ushort)programSelector.SelectedProgramID);
				}
			}

			SetupComboBoxes();
		}

		/// <summary>
		/// Rebuilds the layout from scratch. All boxes are hidden first and only the ones chosen
		/// below are shown, so switching layouts leaves no stale box visible.
		/// </summary>
		private void SetupComboBoxes()
		{
			_controlsInit = false;
			_isVisible = false;
			cbLeft.Visible  = false;
			cbRight.Visible = false;
			cbBinaural.Visible = false;

			// Example: both sides on "static" with the same options, in Binaural state, gives only
			// cbBinaural. Different strengths give cbLeft and cbRight, even if Binaural was
			// requested.
			if (IsLeftAndRightValueIdentical() && _state == State.Binaural)
			{
				cbBinaural.Visible = true;
				InitComboBox(cbBinaural, ZalleRo.AppFramework.Side.Both);
			}
			else
			{
				_state = State.Monaural;
				// A side's box is filled only when that side has a fitting. The other box's
				// visibility follows whether the opposite fitting exists, so a single-sided
				// fitting shows just one box.
				if (_fitting[0] != null && InputSelectorWrap != null)
				{
					cbRight.Visible = (_fitting[1] != null);
					cbLeft.Visible = true;
					InitComboBox(cbLeft, ZalleRo.AppFramework.Side.Left);
				}
				if (_fitting[1] != null && InputSelectorWrap != null)
				{
					cbLeft.Visible  = (_fitting[0] != null);
					cbRight.Visible = true;
					InitComboBox(cbRight,  ZalleRo.AppFramework.Side.Right);
				}
			}
			if (_isVisible)
			{
				String tmp = GuiStrings.GetString("Text.MicrophoneMode");
				// Labels are cut to fit. A 41-character text is kept whole, while a text of 42 or
				// more characters becomes its first 40.
				label.Text = tmp.Length < 42 ? tmp : tmp.Substring(0, 40);
				this.Visible = true;
			}
			else
			{
				this.Visible = false;
				// Resetting to Binaural lets the next rebuild try the shared box again.
				_state = State.Binaural;
			}
			_controlsInit = true;
		}

		/// <summary>
		/// Besides its result, this sets btLeftRight's visibility (only when both fittings exist)
		/// and its enabled state (only when the sides match). It is called again after every change
		/// just to refresh the button.
		/// </summary>
		private bool IsLeftAndRightValueIdentical()
		{
			string[] selStrengthAB    = new string           [2];
			bool[] isMicrophoneInputAB = new bool             [2];
			System.Collections.ArrayList[] possibleInputsaB = new System.Collections.ArrayList[2];

		    for (int side = 0; side < 2; side++)
                {
				// A side without a fitting, wrapper or program keeps a null strength, which makes
				// the comparison below fail.
				if (_fitting[side] != null && InputSelectorWrap != null 
                    && _program[side] != null)
				{
					isMicrophoneInputAB[side] = IsMicrophoneInput((Side)side);
					selStrengthAB[side] = InputSelectorWrap.GetBeamFormerStrength((Side)side);
					possibleInputsaB[side] = new System.Collections.ArrayList(InputSelectorWrap.GetPossibleBeamFormerStrengths((Side)side));
                }
            }

			btLeftRight.Visible = true;
			if (_fitting[0] == null || _fitting[1] == null)
			{
				btLeftRight.Visible = false;
			}

			bool isIdentical = false;
			btLeftRight.Enabled = false;
			// Example: both sides on microphone input with strength "static", and both offering
			// {off, real, static}, counts as identical. If the left side also offers "adaptive",
			// the counts are 4 and 3 and the result is false.
			if (!string.IsNullOrEmpty(selStrengthAB[0]) && !string.IsNullOrEmpty(selStrengthAB[1])
				&& isMicrophoneInputAB[0] && isMicrophoneInputAB[1]
				&& selStrengthAB[0] == selStrengthAB[1]
				&& possibleInputsaB[0].Count == possibleInputsaB[1].Count)
			{

				isIdentical = true;
				// Because the counts are equal, finding every left option among the right options
				// is the set comparison. A single miss makes the result false.
				foreach (object val in possibleInputsaB[0])
				{
					if (!possibleInputsaB[1].Contains(val))
					{
						isIdentical = false;
					}
				}
				// The toggle stays disabled when the sides differ, so the user cannot ask for the
				// shared box then.
				btLeftRight.Enabled = isIdentical;
			}
			return isIdentical;
		}

		/// <summary>
		/// Fills one box with the modes available for side. For Both, the left side's program and
		/// options stand in for both sides.
		/// </summary>
		private void InitComboBox(ImageComboBox box, int side)
		{

			// This can be called multiple times
			// check selection in but so user is able to see the comparing status
			string[] comparingStatusA = GetSelectedMode();
			int iSide = side;

			ImageComboBoxItem item;

			// Index 0 is the fallback when the current strength matches no listed key.
			int selected = 0;

			box.Items.Clear();
			box.Enabled = true;
			box.DisplayMember = "Value";
			box.ValueMember = "Key";

			// The image list has one image. The item matching selected_input gets image 0, and all
			// other items get -1, meaning no image.
			ImageList imageList = new ImageList();
			imageList.Images.Add(ToolBarImageSet16.GetImage(ToolBarImageSet16.Target));
			box.ImageList = imageList;

			// side is used for lookups from here on. iSide keeps the original value for the ref
			// call and for SetColor.
			if(side == (int)ZalleRo.AppFramework.Side.Both)
			{
				side = (int)ZalleRo.AppFramework.Side.Left;
			}
            
            if (InputSelectorWrap != null)
			{
				if (_program[side] != null)
				{
					ArrayList possibleInputs = new ArrayList(InputSelectorWrap.GetPossibleBeamFormerStrengths((ZalleRo.AppFramework.Side)side));
					string selected_input = ""; // no default microphone for XML
					// Only the ref argument is used here: it receives the side's current strength.
					// The returned list is ignored, because possibleInputs was already read above.
					InputSelectorWrap.GetPossibleBeamFormerStrengths((ZalleRo.AppFramework.Side)iSide, ref selected_input);
					IEnumPreference masterPreference = null;
					IBusinessAwarePreferenceCollection pref = CommonData.FacadeRoot.GetPreferencesNode().GetBusinessAwareFittingPreferences();

                    // If the program type's microphone status preference is set, and its
                    // lower-cased value is one of the possible inputs, that value replaces
                    // selected_input. The marked item then follows the preference rather than the
                    // device value.
                    using (pref.CacheBusinessState(ZalleRo.AppFramework.Side.Both))
                    {
                        masterPreference = pref.GetHiFeatureBasedPreference<IEnumPreference>(_program[side].ProgramItem.Type, typeof(IBeamFormer), HIModelDefs.EParams.MicStatus_VAL);
                        if (masterPreference != null)
						{
							if (masterPreference.HasNonNullValue)
							{
								foreach (string s in possibleInputs)
								{
									if(s == masterPreference.Value.ToLower())
									{
										selected_input = masterPreference.Value.ToLower();
									}
								}
							}
						}
					}

					string[] orderKeys;

					// Programs whose input selection has a beam former use the
					// off/real/static/adaptive keys.
					if (HasInputSelectorB((ZalleRo.AppFramework.Side)side))
						{ orderKeys = _orderKeysB; }
					else
						{ orderKeys = _orderKeysA; }

					for (int i = 0; i < orderKeys.Length; i++)
					{
						if (possibleInputs.Contains(orderKeys[i]))
						{
							bool SelectedAlready = selected_input == orderKeys[i].ToString();
							String text = GuiStrings.GetFeatureParamValueString(_orderKeysA[i]);
							item = new ImageComboBoxItem(text, SelectedAlready ? 0 : -1, SelectedAlready, box.ForeColor, orderKeys[i]);
							int addedIndex = box.Items.Add(item);
							// comparingStatusA holds each side's current strength. Example:
							// possible {off, static} with current "static" adds off at 0 and
							// static at 1, so selected becomes 1.
							if (orderKeys[i].Equals(comparingStatusA[side]))
							{
								selected = addedIndex;
							}
						}
					}
					// Setting SelectedIndex raises SelectedIndexChanged, but _controlsInit is
					// false during SetupComboBoxes, so nothing is written back.
					box.SelectedIndex = selected;
				}

				SetColor(box, (ZalleRo.AppFramework.Side)iSide);
			}
				// no Input selection wrapper and therefore no Input selection
				// a program with hearing aids off should be possible as well
			else
				this.Enabled = false;
		}

		/// <summary>
		/// Iterates over the sides that side yields and treats the box as active if any present
		/// side has microphone input. Enabled boxes get a border color per side.
		/// </summary>
		private void SetColor(ImageComboBox box, ZalleRo.AppFramework.Side side)
		{
			bool isMicrophoneInput = false;
			foreach (ZalleRo.AppFramework.Side aSide in side)
			{
				if (_fitting[((int)aSide)] != null && _program[((int)aSide)] != null)
				{
					isMicrophoneInput |= IsMicrophoneInput(aSide);
				}
			}
			if (isMicrophoneInput)
			{
				// Re-enables the whole control, which a Both box with no microphone input, or a
				// missing wrapper, may have disabled earlier.
				this.Enabled = true;

				box.BackColor = Color.White;
				if (!box.Enabled)
				{
					box.BorderColor = Color.Gray;
				}
				else if(side == ZalleRo.AppFramework.Side.Left)
				{
					box.BorderColor = System.Drawing.Color.RoyalBlue;
				}
				else if(side == ZalleRo.AppFramework.Side.Right)
				{
					box.BorderColor = System.Drawing.Color.Red;
				}
				box.DisabledForeColor = System.Drawing.Color.Black;
				_isVisible = true;
			}
			else
			{
				// Without microphone input, a shared box disables the whole control, while a
				// single-side box disables only itself. _isVisible is left unchanged here.
				if (side == ZalleRo.AppFramework.Side.Both)
                {
					this.Enabled = false;
                }
                else
                {
					box.Enabled = false;
                }
				box.SelectedIndex = -1;
				box.BorderColor = Color.Gray;
			}
		}

		/// <summary>
		/// A side counts as microphone input when the input source enum's text contains
		/// "Microphone".
		/// </summary>
		private bool IsMicrophoneInput(ZalleRo.AppFramework.Side aSide)
		{
			string val = InputSelectorWrap.GetInputSourceAsEnum(aSide).Value.ToString();
			if (!val.Contains("Microphone"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the current beam former strength per side, indexed like _fitting. Each entry is
		/// an empty string when there is no wrapper.
		/// </summary>
		private string[] GetSelectedMode()
		{
			string[] BeamFormerStrength = new string[2];
			Side aSide;
			// side = feature
			foreach (ZalleRo.AppFramework.ESide eSide in ZalleRo.AppFramework.Side.Sides)
			{
				aSide = (Side)eSide;
				if (InputSelectorWrap != null && (IHIFeatureBinaural)InputSelectorWrap != null)
				{
					// side = feature, i.e. IInputSelector right or left
					BeamFormerStrength[(int)aSide] = InputSelectorWrap.GetBeamFormerStrength(aSide);
				}
				else
				{
					BeamFormerStrength[(int)aSide] = "";
				}
			}
			return BeamFormerStrength;
		}

		/// <summary>
		/// Uses FittingUtils.CurrentFitting rather than a per-side fitting, so a single wrapper
		/// serves both sides.
		/// </summary>
		private ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap GetInputSelectorWrap()
		{
			// side = feature
			ZalleRo.AppPlatform.Facade.IProgramNode program = FittingUtils.CurrentFitting.GetProgramNode((ushort)_programSelector.SelectedProgramID);
			return FeatureTools.GetFeature(program, typeof(IInputSelector)) as IInputSelectorWrap;
		}

		private ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap InputSelectorWrap 
		{ 
			get { return _inputSelectorWrap; } 
		}

		private bool HasInputSelectorB(ZalleRo.AppFramework.Side side)
		{
			return _program[(int)side] != null && _program[(int)side].InputSelection.HasBeamFormer;
		}


		/// <summary>
		/// Flipping to Binaural only takes effect if the sides still match; otherwise
		/// SetupComboBoxes falls back to Monaural.
		/// </summary>
		private void OnLeftRightClick(object sender, System.EventArgs e)
		{
			_state = _state == State.Binaural ? State.Monaural : State.Binaural;
			SetupComboBoxes();
		}

		private void OnSelectedIndexChangedLeft(object sender, System.EventArgs e)
		{
			if (cbLeft.SelectedItem != null)
			{
				SelectedIndexChanged(cbLeft.SelectedItem, ZalleRo.AppFramework.Side.Left);
			}
		}

		private void OnSelectedIndexChangedRight(object sender, System.EventArgs e)
		{
			if (cbRight.SelectedItem != null)
			{
				SelectedIndexChanged(cbRight.SelectedItem, ZalleRo.AppFramework.Side.Right);
			}
		}

		private void OnSelectedIndexChangedBoth(object sender, System.EventArgs e)
		{
			if (cbBinaural.SelectedItem != null)
			{
				SelectedIndexChanged(cbBinaural.SelectedItem, ZalleRo.AppFramework.Side.Both);
			}
		}

		/// <summary>
		/// Writes the chosen mode for side: program coupling is set to Independent, the strength is
		/// written inside a parameter-change command, and the input source selector is told to
		/// update. Then the button state is refreshed and listeners are notified.
		/// </summary>
		private void SelectedIndexChanged(object item, ZalleRo.AppFramework.Side side)
		{
			if (!_controlsInit) return;

			// val is the ListEntry's string form, built from the item's tag (the order key) and
			// its display text.
			ListEntry entry = new ListEntry(((ImageComboBoxItem)item).Tag.ToString(), ((ImageComboBoxItem)item).Text.ToString());
			string val = entry.ToString();

			FittingUtils.CurrentFitting.FineTuningProgramCouplingType = ProgramCouplingType.Independent;

            using (CommonData.FacadeRoot.Command(Command.ExecuteParameterChange, side))
			{
				// side = feature, Output selector e.g. on right and on left can be 'off'
				if (InputSelectorWrap != null)
				{
					InputSelectorWrap.SetBeamFormerStrength(side, val);
					FALogHelper.TraceCommand(this, "SelectedIndexChanged", null, "SetBeamFormerStrength." + side.ToString(), val);
				}

				if (_inputSourceSelectorEx != null)
				{
					// update input selection settings
					_inputSourceSelectorEx.OnInputSelectionChanged();
				}
			}
			// Called only to update btLeftRight. The result is ignored and the boxes are not
			// rebuilt.
			IsLeftAndRightValueIdentical();
			FittingTools.NotifyFittingChanged(this);
		}

		/// <summary>
		/// The side argument is not used; both sides are always rebuilt.
		/// </summary>
		public void OnInputSelectionChanged(ZalleRo.AppFramework.Side side)
		{
			SetupComboBoxes();
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region  Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MicrophoneModeControl));
			this.label = new ZalleRo.AppPlatform.Gui.Label();
			this.cbBinaural = new ZalleRo.AppPlatform.Gui.ImageComboBox();
			this.cbRight = new ZalleRo.AppPlatform.Gui.ImageComboBox();
			this.cbLeft = new ZalleRo.AppPlatform.Gui.ImageComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btLeftRight = new ZalleRo.AppPlatform.Gui.Button();
			((System.ComponentModel.ISupportInitialize)(this.cbBinaural)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbLeft)).BeginInit();
			this.SuspendLayout();
			// 
			// label
			// 
			resources.ApplyResources(this.label, "label");
			this.label.Image = null;
			this.label.Name = "label";
			// 
			// cbBinaural
			// 
			resources.ApplyResources(this.cbBinaural, "cbBinaural");
			this.cbBinaural.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbBinaural.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBinaural.FormattingEnabled = true;
			this.cbBinaural.Name = "cbBinaural";
			this.cbBinaural.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedBoth);
			// 
			// cbRight
			// 
			resources.ApplyResources(this.cbRight, "cbRight");
			this.cbRight.BorderColor = System.Drawing.Color.Red;
			this.cbRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRight.FormattingEnabled = true;
			this.cbRight.Location = new System.Drawing.Point(246, 8);
			this.cbRight.Name = "cbRight";
			this.cbRight.Size = new System.Drawing.Size(155, 21);
			this.cbRight.TabIndex = 2;
			this.cbRight.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedRight);
			// 
			// cbLeft
			// 
			resources.ApplyResources(this.cbLeft, "cbLeft");
			this.cbLeft.BorderColor = System.Drawing.Color.RoyalBlue;
			this.cbLeft.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLeft.FormattingEnabled = true;
			this.cbLeft.Name = "cbLeft";
			this.cbLeft.Size = new System.Drawing.Size(155, 21);
			this.cbLeft.TabIndex = 3;
			this.cbLeft.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedLeft);
			// 
			// btLeftRight
			// 
			resources.ApplyResources(this.btLeftRight, "btLeftRight");
			this.btLeftRight.Name = "btLeftRight";
			this.btLeftRight.UseVisualStyleBackColor = true;
			this.btLeftRight.Click += new System.EventHandler(this.OnLeftRightClick);
			// 
			// MicrophoneModeControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.btLeftRight);
			this.Controls.Add(this.cbLeft);
			this.Controls.Add(this.cbRight);
			this.Controls.Add(this.cbBinaural);
			this.Controls.Add(this.label);
			this.Name = "MicrophoneModeControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.cbBinaural)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbLeft)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Layout request for MicrophoneModeControl: Binaural means one shared box, and Monaural
		/// means a box per side.
		/// </summary>
		private enum State { Monaural = 0, Binaural = 1 };
	}

	/// <summary>
	/// Shows and sets the beam former direction for one program on both sides together.
	/// </summary>
	public class Zoomcontrol : UserControl
	{
		private System.ComponentModel.IContainer components;

        private ZalleRo.AppPlatform.Gui.Label label;
        private ZalleRo.AppPlatform.Gui.ImageComboBox comboBox;
        private ZalleRo.AppPlatform.Gui.Label hint;
		private ZalleRo.AppPlatform.Gui.Label label2;
		private ToolTip toolTip1;
		
		private ZalleRo.AppPlatform.Facade.IProgramNode _program;

		private Type _featureProgramOption;
		private bool _controlsInit;

 
		public Zoomcontrol()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			toolTip1.SetToolTip(comboBox, GuiStrings.GetString("ProgOpt.Right+Left"));
			toolTip1.InitialDelay = 100;
		}

		/// <summary>
		/// The control is shown unless the program is the ProgramZoom program and its type also
		/// does not appear among the manual program selectors. Example: a non-zoom program is
		/// always shown, while the zoom program is shown only if some manual selector has the same
		/// type.
		/// </summary>
		public void Init(ZalleRo.AppPlatform.Facade.IProgramNode program)
		{
			bool bControlVisible = false;
			bool bProgramSelectedEqualsProgramZoom = false;

			ZalleRo.AppPlatform.Facade.IProgramManagerNode pm = FittingUtils.CurrentPatient.ProgramManagerNode;
			if (program != null)
			{
				// determine wheter UF4, UF5, UF6 and UPD exists
				foreach (ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID id in pm.GetManualProgramSelectors())
				{
					ZalleRo.AppFramework.BusinessTypes.IProgramItem item = pm.GetProgramItem(id);
					if (item != null && item.Type == program.ProgramItem.Type)
					{
						bControlVisible = true;
						break;
					}
				}
				// determine wheter selected program is equal program zoom
				ZalleRo.AppPlatform.Facade.IProgramNode progZoom = null;
				ZalleRo.AppFramework.BusinessTypes.IProgramItem pZoomItem = pm.GetProgramItem(ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID.ProgramZoom);
				if (pZoomItem != null && !pZoomItem.IsNoneProgram)
				{
					progZoom = pm.GetProgram(ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID.ProgramZoom);
					if (progZoom != null)
					{
						// Programs are matched by ProgramID, not by reference.
						bProgramSelectedEqualsProgramZoom = progZoom.ProgramID == program.ProgramID;
					}
				}

			}
            
			// if bProgramSelectedEqualsProgramZoom is false then show regardless of value of bControlVisible

			if (program == null)
			{
				this.Visible = false;
				return;
			}
			// DoInit runs before the visibility decision, so labels and _program are set even when
			// the control ends up hidden.
			DoInit(program);

			if (!bProgramSelectedEqualsProgramZoom || bControlVisible)
			{
				FillComboBox();
				this.Visible = true;
			}
			else
			{
				this.Visible = false;
			}
			_controlsInit = true;
		}

		/// <summary>
		/// Fills the box with the directions offered by the wrapper and selects the one in use.
		/// With no wrapper, the control is hidden.
		/// </summary>
		private void FillComboBox()
		{
			ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap inputSelectorWrap = InputSelectorWrap;

			comboBox.Items.Clear();
			comboBox.Enabled = true;
			comboBox.DisplayMember = "Value";
			comboBox.ValueMember = "Key";

			int selected = -1;

			ImageList imageList = new ImageList();
			imageList.Images.Add(ToolBarImageSet16.GetImage(ToolBarImageSet16.Target));
			comboBox.ImageList = imageList;

			if (inputSelectorWrap != null)
			{
				string selectedValue = string.Empty;

				// The ref argument receives the current direction. The item whose value equals it
				// is marked with image 0.
				foreach (string value in inputSelectorWrap.GetPossibleBeamFormerDirections(ref selectedValue))
				{
					// remember index of selected entry and create list
					bool current = (selectedValue == value);
					string val = value;
					string text = string.Empty;
					// provide translated strings here
					text = GuiStrings.GetFeatureParamValueString(val);
					ImageComboBoxItem item = new ImageComboBoxItem(text, current ? 0 : -1, current, comboBox.ForeColor, value);
					int index = comboBox.Items.Add(item);

					// The inner break only leaves the side loop. The outer loop keeps going, so if
					// the sides use different directions, the one listed last that either side
					// uses ends up selected.
					foreach (ZalleRo.AppFramework.Side aSide in ZalleRo.AppFramework.Side.Sides)
					{
						if (((ZalleRo.AppFramework.BusinessTypes.IHIFeatureBinaural)inputSelectorWrap)[aSide] != null && inputSelectorWrap.GetBeamFormerDirection(aSide) == value)
						{
							selected = index;
							break;
						}
					}
				}

				// Stays -1, an empty selection, when no present side matches any listed direction.
				comboBox.SelectedIndex = selected;
				_controlsInit = true;
			}
			else
			{
				this.Visible = false;
			}
			// The hint is shown only when a wrapper exists and wireless is not enabled.
			hint.Visible = (!IsWirelessEnabled && InputSelectorWrap != null);
		}

		/// <summary>
		/// Stores the program and sets label texts by program kind. Labels are chosen for
		/// directional listening programs, either by type or by base type.
		/// </summary>
		private void DoInit(ZalleRo.AppPlatform.Facade.IProgramNode program)
		{
			_controlsInit = false;
			this.Visible = true;
			_program = program;

			string txt = string.Empty;
			if (_program.ProgramItem.Type == ZalleRo.AppFramework.BusinessTypes.ProgramTypeBaseType.DirectionalList
				|| _program.ProgramItem.BaseType == ZalleRo.AppFramework.BusinessTypes.ProgramTypeBaseType.DirectionalList)
			{
				txt = GuiStrings.GetString("Text.DirectionalListeningDefaultDirection.ProgramZoomControl");
				label2.Text = GuiStrings.GetString("Text.FrontDirection.ProgramZoomControl");
			}
			else
			{
				txt = GuiStrings.GetString("Text.DirectionalListeningDefaultDirection.ProgramOther");
				label2.Text = GuiStrings.GetString("Text.FrontDirection.ProgramOther");
			}

			// Same cut as in MicrophoneModeControl: 42 or more characters become the first 40.
			label.Text = (txt.Length < 42) ? txt : txt.Substring(0, 40);
			hint.Image = Images.GetImage(16, Images.Names.NoAirconductionReceiver);

		}

		/// <summary>
		/// True only when the current fitting has the wireless feature and its mode value is not
		/// "Off".
		/// </summary>
		private bool IsWirelessEnabled
		{
			get
			{
				ZalleRo.AppPlatform.Hipi.IWirelessB wireless =
				   FittingUtils.CurrentFitting.GetFeature(typeof(ZalleRo.AppPlatform.Hipi.IWirelessB)) as ZalleRo.AppPlatform.Hipi.IWirelessB;

				return (wireless != null && wireless.Mode.Value != "Off");
			}
		}

		/// <summary>
		/// The wrapper is looked up again from _program on every access, so it always reflects the
		/// program stored by DoInit.
		/// </summary>
		protected ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap InputSelectorWrap
		{
			get
			{
				// side = feature, Input selector is usually on program level
				ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap selector =
					FeatureTools.GetFeature(_program, typeof(IInputSelector)) as
					ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap;

				_featureProgramOption = typeof(IInputSelector);

				return selector;
			}
		}

		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!_controlsInit) return;

			ListEntry entry = new ListEntry(((ImageComboBoxItem)comboBox.SelectedItem).Tag.ToString(), ((ImageComboBoxItem)comboBox.SelectedItem).Text.ToString());
			string val = entry.ToString();


			FittingUtils.CurrentFitting.FineTuningProgramCouplingType = ProgramCouplingType.Independent;

			// The command covers all fitted sides and the direction is written for Side.Both, so
			// one choice applies to both ears.
			using (CommonData.FacadeRoot.Command(Command.ExecuteParameterChange, FittingTools.Fittings.Sides))
			{
				// side = feature, Output selector e.g. on right and on left can be 'off'
				if (InputSelectorWrap != null) InputSelectorWrap.SetBeamFormerDirection(Side.Both, val);
			}

			FittingTools.NotifyFittingChanged(this);
		}

		/// <summary>
		/// When enabled, Refresh re-runs Init to rebuild from the stored program. When disabled, it
		/// only clears the selection.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();

			if (this.Enabled)
			{
				comboBox.BackColor = Color.White;
				if (_program != null)
				{
					Init(_program);
				}
			}
			else
			{
				// The handler is detached while the selection is cleared, so the reset does not
				// write a direction to the devices.
				comboBox.SelectedIndexChanged -= new System.EventHandler(this.OnSelectedIndexChanged);
				comboBox.SelectedIndex = -1;
				comboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			}
		}
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region  Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Zoomcontrol));
			this.label = new ZalleRo.AppPlatform.Gui.Label();
			this.comboBox = new ZalleRo.AppPlatform.Gui.ImageComboBox();
			this.hint = new ZalleRo.AppPlatform.Gui.Label();
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.comboBox)).BeginInit();
			this.SuspendLayout();
			// 
			// label
			// 
			resources.ApplyResources(this.label, "label");
			this.label.Image = null;
			this.label.Name = "label";
			// 
			// comboBox
			// 
			resources.ApplyResources(this.comboBox, "comboBox");
			this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.Name = "comboBox";
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// hint
			// 
			this.hint.Image = null;
			resources.ApplyResources(this.hint, "hint");
			this.hint.Name = "hint";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Image = null;
			this.label2.Name = "label2";
			// 
			// Zoomcontrol
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.hint);
			this.Controls.Add(this.label);
			this.Controls.Add(this.comboBox);
			this.Name = "Zoomcontrol";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.comboBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
