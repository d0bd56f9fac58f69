/*
 * Shows and edits frequency compression (FrC) for the left and right hearing-aid programs through
 * up/down buttons, a two-bar strength display and an on/off checkbox. Init stores the program
 * selector and the selected sides, loads each side's target and current FrC parameters, sets the
 * bar range, works out the checkbox state from the coupled programs, and then redraws. Three
 * two-element arrays indexed by (int)side hold the state, and UpdateUI draws only from them.
 * Button changes are forwarded through ModifierChanged and then re-read from the program. Checkbox
 * changes are sent out through FeatureEnabledChanged and then re-read. The left side maps to the
 * lower bar and the right side to the upper bar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	public class ModifierControlFrC : TransparentUserControl,  IModifierControlFrC, IModifierControl
	{
		protected ZalleRo.AppPlatform.Gui.Label labelStronger;
		protected ZalleRo.AppPlatform.Gui.Label labelWeaker;
		protected ModifierButton buttonDown;
		protected ModifierButton buttonUp;

		private DualProgressBar dualProgressBar1;
		private TableControl tableControl1;
		private RowControl rowControl1;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private ColumnControl columnControl3;
		private RowControl rowControl2;
		private ColumnControl columnControl4;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxFrC;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;

		private ProgramSelector _programSelector;
		/// <summary>
		/// Step size for both buttons. The down button gets the negated value.
		/// </summary>
		private int _increment = 1;
		/// <summary>
		/// Stays NotSet until Init runs. It is enumerated and tested with Contains to decide which
		/// sides are drawn and counted.
		/// </summary>
		private Side _selectedSides = Side.NotSet;

		/// <summary>
		/// Each array has two entries indexed by (int)side. A null entry means that side has no
		/// program or its program has no FrC feature, and the bars then show 0 for that side.
		/// </summary>
		private FrCParameter[] _targetParam = new FrCParameter[2]; 
		private FrCParameter[] _currentParam = new FrCParameter[2];
		/// <summary>
		/// Holds Unchecked for any side that is not selected. A selected side gets the combined
		/// state of its programs.
		/// </summary>
		private CheckState[] _frCEnabledStates = new CheckState[2];

		public ModifierControlFrC()
		{
			InitializeComponent();

			// Overrides the designer's value of 1 so that the down button lowers the strength.
			buttonDown.Increment = -1;
			buttonDown.ModifierChanged += new ModifierChangedEventHandler(button_ModifierChanged);

			buttonUp.Increment = 1;
			buttonUp.ModifierChanged += new ModifierChangedEventHandler(button_ModifierChanged);

			// The bar calls these back whenever it needs label or tooltip text for a bar.
			dualProgressBar1.SetLabelFormatter(new DualProgressBar.LabelFormatter(DualProgressBarLabelFromatter));
			dualProgressBar1.SetToolTipFormatter(new DualProgressBar.ToolTipFormatter(DualProgressBarToolTipFromatter));
		}

		#region IModifierControl Members

		public event ModifierChangedEventHandler ModifierChanged;
		public event EventHandler ModifierEnter;
		public event EventHandler ModifierLeave;

		/// <summary>
		/// The handler is removed before it is added, so calling Init again does not subscribe
		/// twice. InitSelectedProgram must fill the parameter arrays before UpdateUI reads them.
		/// </summary>
		void IModifierControlFrC.Init(ProgramSelector programSelector, Side selectedSide, IProgramNode programLeft, IProgramNode programRight)
		{
			_selectedSides = selectedSide;
			_programSelector = programSelector;
			_programSelector.CouplingChanged -= new EventHandler(programSelector_CouplingChanged);
			_programSelector.CouplingChanged += new EventHandler(programSelector_CouplingChanged);

			InitSelectedProgram(programLeft, programRight);
			InitCoupledPrograms();
			UpdateUI();
		}

		[Browsable(false)]
		bool IModifierControl.TopEnabled
		{
			get { return buttonUp.Enabled; }
			set { buttonUp.Enabled = value; }
		}

		[Browsable(false)]
		bool IModifierControl.BottomEnabled
		{
			get { return buttonDown.Enabled; }
			set { buttonDown.Enabled = value; }
		}

		[Browsable(false)]
		object IModifierControl.Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		/// <summary>
		/// Keeps the two buttons symmetric. For example, a value of 3 gives the down button -3 and
		/// the up button 3.
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
		int IModifierControl.Increment
		{
			get { return _increment; }
			set 
			{
				_increment = value;
				buttonDown.Increment = -_increment;
				buttonUp.Increment = _increment;
			}
		}

		[Browsable(false)]
		string IModifierControl.LabelTop
		{
			// The label text comes from the current right-side parameters (the upper bar).
			// Assigned values are ignored.
			get { return DualProgressBarLabelFromatter(DualProgressBar.Bar.Upper); } 
			set { /* do nothing */ }
		}

		[Browsable(false)]
		string IModifierControl.LabelBottom
		{
			get { return DualProgressBarLabelFromatter(DualProgressBar.Bar.Lower); }
			set { /* do nothing */ }
		}

		#endregion

		#region Helper methodes

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitSelectedProgram(IProgramNode programLeft, IProgramNode programRight)
		{
			// Both bounds start at the opposite extreme, so the first side that has FrC sets them.
			// The resulting range covers both sides; for example, a left range of 0..5 and a right
			// range of 1..7 give 0..7.
			double min = double.MaxValue;
			double max = double.MinValue;

			foreach (ESide eSide in Side.Sides)
			{
				Side side = (Side)eSide;

				IProgramNode program = (side == Side.Left ? programLeft : programRight);
				IFrequencyCompressionA frc = (program == null ? null : program.GetFeature<IFrequencyCompressionA>());

				if (program != null && frc != null)
				{
					min = Math.Min(min, FrCStrengthMapper.GetMinimalStrength(frc.CutOffFrequency.DynamicRange, frc.Compression.DynamicRange));
					max = Math.Max(max, FrCStrengthMapper.GetMaximalStrength(frc.CutOffFrequency.DynamicRange, frc.Compression.DynamicRange));

					this._targetParam[(int)side] = program.TargetFrequencyCompression;
					this._currentParam[(int)side] = new FrCParameter(frc);
				}
				else
				{
					this._targetParam[(int)side] = null;
					this._currentParam[(int)side] = null;
				}

				// A side without the FrC feature has its bar marked unavailable. This applies even
				// when that side is not selected.
				DualProgressBar.Bar bar = (side == Side.Left ? DualProgressBar.Bar.Lower : DualProgressBar.Bar.Upper);
				dualProgressBar1.SetBarAvailable(bar, frc != null);
			}

			dualProgressBar1.Maximum = max;
			dualProgressBar1.Minimum = min;
		}

		private void InitCoupledPrograms()
		{
			foreach (ESide eSide in Side.Sides)
			{
				Side side = (Side)eSide;

				// Current FrC enabled
				this._frCEnabledStates[(int)side] = CheckState.Unchecked;
				if (_selectedSides.Contains(side))
				{
					// When coupling is checked, every program of the fitting counts toward the
					// checkbox. Otherwise only the program with the selector's current ID counts.
					ProgramCouplingType sameLeftRight = (_programSelector.CouplingChecked ? ProgramCouplingType.CoupledLeftAndRight : ProgramCouplingType.SameLeftAndRight);
					IFittingNode fitting = FittingTools.GetCurrentFitting(side);
					IProgramNode[] currentPrograms = null;

					if (sameLeftRight == ProgramCouplingType.SameLeftAndRight)
						currentPrograms = new IProgramNode[] { fitting.GetProgramNode((ushort)_programSelector.SelectedProgramID) };
					else
						currentPrograms = fitting.ProgramNodes;

					_frCEnabledStates[(int)side] = GetFrCEnabledState(currentPrograms);
				}
			}
		}

		private string DualProgressBarLabelFromatter(DualProgressBar.Bar bar)
		{
			// The upper bar is the right side. The method returns null when that side has no
			// current parameters.
			Side side = (bar == DualProgressBar.Bar.Upper ? Side.Right : Side.Left);
			if (_currentParam[(int)side] == null)
				return null;

			string compression = _currentParam[(int)side].Compression.ToString("F1");
			// The cut-off is divided by 1000 for display in kHz. For example, compression 2 with a
			// cut-off of 1500 gives "2.0:1", a line break, then "1.5kHz".
			string cutOff = (_currentParam[(int)side].CutOffFrequency / 1000.0d).ToString("F1");

			return String.Format("{0}:1 {1}{2}kHz", compression, System.Environment.NewLine, cutOff);
		}

		private string DualProgressBarToolTipFromatter(DualProgressBar.Bar bar)
		{
			Side side = (bar == DualProgressBar.Bar.Upper ? Side.Right : Side.Left);
			if (_targetParam[(int)side] == null)
				return null;

			// Builds the same two values as the label, but from the target parameters and under a
			// localized heading line.
			string toolTip = GuiStrings.GetString("MFT.FrC.Target") + ":";
			string compression = _targetParam[(int)side].Compression.ToString("F1");
			string cutOff = (_targetParam[(int)side].CutOffFrequency / 1000.0d).ToString("F1");

			return String.Format("{0}{1}{2}:1{1}{3}kHz", toolTip, System.Environment.NewLine, compression, cutOff);
		}

		/// <summary>
		/// Re-reads only the current parameters of the selected sides, using FittingTools' selected
		/// program ID. Target values and the checkbox states stay as they were.
		/// </summary>
		public void RefreshSelectedProgramValues()
		{
			foreach (Side side in _selectedSides)
			{
				IFittingNode fitting = FittingTools.GetCurrentFitting(side);
				IProgramNode program = (fitting == null ? null : fitting.GetProgramNode((ushort)FittingTools.SelectedProgramID));
				IFrequencyCompressionA frc = (program == null ? null : program.GetFeature<IFrequencyCompressionA>());

				if (program != null && frc != null)
				{
					this._currentParam[(int)side] = new FrCParameter(frc);
				}
				else
				{
					this._currentParam[(int)side] = null;
				}
			}

			UpdateUI();
		}

		private void RefreshCoupledProgramValues()
		{
			InitCoupledPrograms();
			UpdateUI();
		}

		/// <summary>
		/// Both steps only read the cached arrays; nothing is fetched from the fitting here.
		/// </summary>
		private void UpdateUI()
		{
			UpdateCheckBox();
			UpdateDualProgressBar();
		}

		private void UpdateDualProgressBar()
		{
			foreach (ESide eSide in Side.Sides)
			{
				Side side = (Side)eSide;
				DualProgressBar.Bar bar = (side == Side.Left ? DualProgressBar.Bar.Lower : DualProgressBar.Bar.Upper);

				// Enabled ?
				bool enabled = _selectedSides.Contains(side) && _currentParam[(int)side] != null && _currentParam[(int)side].Enabled;
				dualProgressBar1.SetBarEnabled(bar, enabled);

				// Target value
				if (_targetParam[(int)side] != null)
					dualProgressBar1.SetTargetValue(bar, FrCStrengthMapper.GetStrength(_targetParam[(int)side]));
				else
					dualProgressBar1.SetTargetValue(bar, 0);

				// Current Value
				if (_currentParam[(int)side] != null)
					dualProgressBar1.SetCurrentValue(bar, FrCStrengthMapper.GetStrength(_currentParam[(int)side]));
				else
					dualProgressBar1.SetCurrentValue(bar, 0);
			}
		}

		private void UpdateCheckBox()
		{
			CheckState checkStateNew = CheckState.Unchecked;
			bool bInit = true;
			// Takes the first selected side's state; any later side that differs makes the result
			// Indeterminate. With no selected sides the result stays Unchecked. For example, left
			// Checked and right Unchecked give Indeterminate.
			foreach (Side side in _selectedSides)
			{
				if (bInit)
				{
					checkStateNew = _frCEnabledStates[(int)side];
				}
				else
				{
					if (_frCEnabledStates[(int)side] != checkStateNew)
						checkStateNew = CheckState.Indeterminate;
				}
				bInit = false;
			}

			if (checkStateNew == CheckState.Indeterminate)
			{
				// ThreeState must be on before Indeterminate can be assigned. The tick color
				// matches the bar colors: RoyalBlue when only the left side is on, IndianRed when
				// only the right side is on, otherwise DarkSeaGreen.
				checkBoxFrC.ThreeState = true;
				checkBoxFrC.BoxTickIntermediateColor = Color.DarkSeaGreen;
				if (_selectedSides == Side.Both )
				{
					// color indication left or right ?
					if ( _frCEnabledStates[ Side.Left ] == CheckState.Checked && _frCEnabledStates[ Side.Right ] == CheckState.Unchecked) 
					{
						checkBoxFrC.BoxTickIntermediateColor = Color.RoyalBlue;
					} 
					else if ( _frCEnabledStates[ Side.Right ] == CheckState.Checked && _frCEnabledStates[ Side.Left ] == CheckState.Unchecked) 
					{
						checkBoxFrC.BoxTickIntermediateColor = Color.IndianRed;
					}
				}
			}

			// The handler is detached while the state is set from code, so the update does not
			// raise FeatureEnabledChanged.
			checkBoxFrC.CheckStateChanged -= new EventHandler(checkBoxFrC_CheckStateChanged);
			checkBoxFrC.CheckState = checkStateNew;
			checkBoxFrC.CheckStateChanged += new EventHandler(checkBoxFrC_CheckStateChanged);

			// Turning ThreeState off afterwards means a user click only toggles between Checked
			// and Unchecked.
			if (checkStateNew != CheckState.Indeterminate)
				checkBoxFrC.ThreeState = false;
		}

		private void SetCheckBoxToolTip()
		{
			// The right side is listed first. A line break goes between the two sides only when
			// both are selected.
			Side[] sides = { Side.Right, Side.Left };

			string toolTip = GuiStrings.GetString("Text.FrequencyCompression") + System.Environment.NewLine;

			ProgramCouplingType sameLeftRight = (_programSelector.CouplingChecked ? ProgramCouplingType.CoupledLeftAndRight : ProgramCouplingType.SameLeftAndRight);
			foreach (Side side in sides)
			{
				if (_selectedSides.Contains(side))
				{
					string sIncludedProgramsString = "";
					// An uncoupled selection names its single program. A coupled selection reports
					// all, none or some of the programs.
					if (sameLeftRight == ProgramCouplingType.SameLeftAndRight)
					{
						IProgramNode program = FittingTools.GetCurrentFitting(side).GetProgramNode((ushort)_programSelector.SelectedProgramID);
						string sProgramName = GuiStrings.GetProgramItemString(program.ProgramItem, DictionaryOwner.Target);

						if (_frCEnabledStates[(int)side] == CheckState.Checked)
							sIncludedProgramsString = GuiStrings.GetString("ModifierControlFrC.ActivatedForProgram") + " '" + sProgramName + "'";
						else
							sIncludedProgramsString = GuiStrings.GetString("ModifierControlFrC.NotActivatedForProgram") + " '" + sProgramName + "'";
					}
					else
					{
						if (_frCEnabledStates[(int)side] == CheckState.Checked)
							sIncludedProgramsString = GuiStrings.GetString("ModifierControlFrC.ActivatedForAllPrograms");
						else if (_frCEnabledStates[(int)side] == CheckState.Unchecked)
							sIncludedProgramsString = GuiStrings.GetString("ModifierControlFrC.ActivatedInNoProgram");
						else
							sIncludedProgramsString = GuiStrings.GetString("ModifierControlFrC.ActivatedInSomePrograms");
					}

					toolTip += String.Format("{0}: {1}", (side == Side.Left ? GuiStrings.GetString("Left.Shortcut") : GuiStrings.GetString("Right.Shortcut")), sIncludedProgramsString);

					if (side == sides[0] && _selectedSides.Contains(sides[1]))
						toolTip += System.Environment.NewLine;
				}
			}

			this.toolTip.SetToolTip(checkBoxFrC, toolTip);
		}

		/// <summary>
		/// Combines the FrC on/off state of the given programs into one checkbox state. Binaural
		/// and monaural programs count only when sound scenes are enabled on the remote controls;
		/// every other program, including null entries, is counted. A counted program without the
		/// FrC feature counts as off.
		/// </summary>
		private CheckState GetFrCEnabledState(IProgramNode[] programs)
		{
			// get a list of all programs that are possibly activated through the checkbox
			List<IProgramNode> programsToCheck = new List<IProgramNode>();
			IProgramManagerNode programManagerNode = FittingUtils.CurrentPatient.ProgramManagerNode;
			foreach (IProgramNode program in programs)
			{
				bool bProgramTypeOK = program != null && (program.ProgramItem.Type == ProgramTypeBaseType.BinauralProgram || program.ProgramItem.Type == ProgramTypeBaseType.MonauralProgram);
				RemoteControlType remoteControl = programManagerNode.GetRemoteControls();
				bool bSoundScenesTurnedOnForCpPrograms = (remoteControl & RemoteControlType.SoundScenesEnabled) == RemoteControlType.SoundScenesEnabled
					|| (remoteControl & RemoteControlType.SoundScenesHmaEnabled) == RemoteControlType.SoundScenesHmaEnabled;

				if ( (bProgramTypeOK && bSoundScenesTurnedOnForCpPrograms) || !bProgramTypeOK)
				{
					programsToCheck.Add(program);
				}
			}

			bool bEnabled = true;
			bool bDisabled = true;

			foreach (IProgramNode program in programsToCheck)
			{
				IFrequencyCompressionA frc = program == null ? null : program.GetFeature<IFrequencyCompressionA>();

				bool bChecked = frc != null && frc.Enabled;

				bEnabled &= bChecked;
				bDisabled &= !bChecked;
			}

			// The off case is tested first, so an empty list gives Unchecked. A mix of on and off
			// programs gives Indeterminate.
			if (bDisabled)
				return CheckState.Unchecked;
			else if (bEnabled)
				return CheckState.Checked;
			else
				return CheckState.Indeterminate;
		}

		#endregion

		#region windows designer

		/// <summary>
		/// Each button's mouse events are wired to the other button's handlers. Because the two
		/// pairs of handlers raise the same events, both buttons report ModifierEnter and
		/// ModifierLeave alike.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifierControlFrC));
			this.labelStronger = new ZalleRo.AppPlatform.Gui.Label();
			this.labelWeaker = new ZalleRo.AppPlatform.Gui.Label();
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.buttonUp = new ModifierButton();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.dualProgressBar1 = new DualProgressBar();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.buttonDown = new ModifierButton();
			this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.checkBoxFrC = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelStronger
			// 
			this.labelStronger.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Smaller;
			resources.ApplyResources(this.labelStronger, "labelStronger");
			this.labelStronger.Name = "labelStronger";
			// 
			// labelWeaker
			// 
			resources.ApplyResources(this.labelWeaker, "labelWeaker");
			this.labelWeaker.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Smaller;
			this.labelWeaker.Name = "labelWeaker";
			// 
			// tableControl1
			// 
			this.tableControl1.BackColor = System.Drawing.Color.Transparent;
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.BackColor = System.Drawing.Color.Transparent;
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.HeightPixel = 100;
			this.rowControl1.HeightTypeInt = 2;
			this.rowControl1.Name = "rowControl1";
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.BackColor = System.Drawing.Color.Transparent;
			this.columnControl1.Controls.Add(this.buttonUp);
			this.columnControl1.Controls.Add(this.labelStronger);
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.WidthPixel = 60;
			this.columnControl1.WidthTypInt = 2;
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Image = ((System.Drawing.Image)(null));
			this.buttonUp.Increment = 1;
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.MouseLeave += new System.EventHandler(this.buttonDown_MouseLeave);
			this.buttonUp.MouseEnter += new System.EventHandler(this.buttonDown_MouseEnter);
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.BackColor = System.Drawing.Color.Transparent;
			this.columnControl2.Controls.Add(this.dualProgressBar1);
			this.columnControl2.Name = "columnControl2";
			// 
			// dualProgressBar1
			// 
			this.dualProgressBar1.BackColor = System.Drawing.Color.Transparent;
			this.dualProgressBar1.ColorDisabledBar = System.Drawing.Color.Gray;
			this.dualProgressBar1.ColorEmptyBar = System.Drawing.Color.Silver;
			this.dualProgressBar1.ColorLowerBar = System.Drawing.Color.RoyalBlue;
			this.dualProgressBar1.ColorUpperBar = System.Drawing.Color.IndianRed;
			this.dualProgressBar1.CurrentPenWidth = 1F;
			resources.ApplyResources(this.dualProgressBar1, "dualProgressBar1");
			this.dualProgressBar1.DrawBarRightToLeft = true;
			this.dualProgressBar1.Name = "dualProgressBar1";
			this.dualProgressBar1.TargetPenColor = System.Drawing.Color.DimGray;
			this.dualProgressBar1.TickCount = 9;
			this.dualProgressBar1.TickPenColor = System.Drawing.SystemColors.Control;
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.BackColor = System.Drawing.Color.Transparent;
			this.columnControl3.Controls.Add(this.labelWeaker);
			this.columnControl3.Controls.Add(this.buttonDown);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.WidthPixel = 60;
			this.columnControl3.WidthTypInt = 2;
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.Image = ((System.Drawing.Image)(null));
			this.buttonDown.Increment = 1;
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.MouseLeave += new System.EventHandler(this.buttonUp_MouseLeave);
			this.buttonDown.MouseEnter += new System.EventHandler(this.buttonUp_MouseEnter);
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl4);
			this.rowControl2.Controls.Add(this.columnControl4);
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Controls.Add(this.checkBoxFrC);
			this.columnControl4.Name = "columnControl4";
			// 
			// checkBoxFrC
			// 
			resources.ApplyResources(this.checkBoxFrC, "checkBoxFrC");
			this.checkBoxFrC.Name = "checkBoxFrC";
			this.checkBoxFrC.ThreeState = true;
			this.checkBoxFrC.UseVisualStyleBackColor = true;
			this.checkBoxFrC.MouseEnter += new System.EventHandler(this.checkBoxFrC_MouseEnter);
			this.checkBoxFrC.CheckStateChanged += new System.EventHandler(this.checkBoxFrC_CheckStateChanged);
			// 
			// ModifierControlFrC
			// 
			this.Controls.Add(this.tableControl1);
			this.Name = "ModifierControlFrC";
			resources.ApplyResources(this, "$this");
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl1.PerformLayout();
			this.columnControl2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.columnControl3.PerformLayout();
			this.rowControl2.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Carries the checkbox's new Checked value.
		/// </summary>
		public event FeatureEnabledChangedEventHandler FeatureEnabledChanged;

		/// <summary>
		/// A coupling change alters which programs are counted, so only the check states are
		/// recomputed. The bar values are kept.
		/// </summary>
		private void programSelector_CouplingChanged(object sender, EventArgs e)
		{
			InitCoupledPrograms();
			UpdateUI();
		}

		/// <summary>
		/// Values are re-read only when there is a subscriber. With no subscriber, a button press
		/// changes nothing shown.
		/// </summary>
		private void button_ModifierChanged(object sender, ModifierChangedEventArgs e)
		{
			if (this.ModifierChanged != null)
			{
				this.ModifierChanged(this, e);
				RefreshSelectedProgramValues();
			}
		}

		/// <summary>
		/// All four mouse handlers forward to the control's own events with this control as the
		/// sender.
		/// </summary>
		private void buttonUp_MouseEnter(object sender, EventArgs e)
		{
			if (this.ModifierEnter != null)
				this.ModifierEnter(this, EventArgs.Empty);
		}

		private void buttonUp_MouseLeave(object sender, EventArgs e)
		{
			if (this.ModifierLeave != null)
				this.ModifierLeave(this, EventArgs.Empty);
		}

		private void buttonDown_MouseEnter(object sender, EventArgs e)
		{
			if (this.ModifierEnter != null)
				this.ModifierEnter(this, EventArgs.Empty);
		}

		private void buttonDown_MouseLeave(object sender, EventArgs e)
		{
			if (this.ModifierLeave != null)
				this.ModifierLeave(this, EventArgs.Empty);
		}

		/// <summary>
		/// The tooltip is rebuilt on each hover so it matches the current states and program names.
		/// </summary>
		private void checkBoxFrC_MouseEnter(object sender, EventArgs e)
		{
			SetCheckBoxToolTip();
		}

		private void checkBoxFrC_CheckStateChanged(object sender, EventArgs e)
		{
			// When a click reaches Indeterminate, the state is forced to Unchecked. That
			// assignment fires this handler again, and the nested call raises
			// FeatureEnabledChanged(false), so this call returns.
			if (checkBoxFrC.CheckState == CheckState.Indeterminate)
			{
				checkBoxFrC.CheckState = CheckState.Unchecked;
				return;
			}

			if (this.FeatureEnabledChanged != null)
			{
				this.FeatureEnabledChanged(this, new FeatureEnabledChangedEventArgs(checkBoxFrC.Checked));
				RefreshSelectedProgramValues();
				// This recomputes the check states and redraws again after the values were
				// re-read, so UpdateUI runs twice here.
				RefreshCoupledProgramValues();
			}
		}
		#endregion
	}
}
