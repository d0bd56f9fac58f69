/*
 * Puts the fitted hearing instruments into plain mode, shows the embedded FormMFT in plain mode
 * and lets the user pick a microphone mode for each side from two combo boxes. On load, it stops
 * scene playback and takes a history snapshot. PlainModeHelper then backs up each side and enables
 * plain mode. The combos are filled from those backed-up values for the selected program and
 * refilled whenever the program changes. Picking an entry writes the beamformer strength inside a
 * ChangeMicMode command. On close, Cancel restores the snapshot and any other result lets the
 * helper restore its backups; both paths then save to the instrument for the backed-up sides.
 */
using System;
using System.Collections;
using System.ComponentModel;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormPlainModeDialog : FormDialogBase, IEmbeddedGuiSnapshotSupport
	{
		#region private fields
		/// <summary>
		/// Message keys for the mic-mode entries. FillMicModeEntries indexes this array by the
		/// integer value of BeamFormerStrength, so the order must follow that enum; the omni entry
		/// uses element 0.
		/// </summary>
		private static readonly string[] _msgKeys = new string[] { "Omni", "RealEarZoom", "MultiBandBF", "MultiBandBF_static" };

		private FormMFT _formMFT;
		/// <summary>
		/// Taken in InitPlainMode before any plain-mode change, restored only on Cancel, and
		/// deleted on every close.
		/// </summary>
		private Guid _snapshotBeforePlainMode;
		/// <summary>
		/// Read once at load; UpdatePlainMode refills only these sides' combos.
		/// </summary>
		private SideCollection _fittingSides;
		/// <summary>
		/// Created with the form but filled only by Initialize in InitPlainMode; its BackupedSides
		/// decides which sides are saved to the instrument on close.
		/// </summary>
		private PlainModeHelper _pmHelper = new PlainModeHelper();

		private System.ComponentModel.IContainer components = null;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private System.Windows.Forms.Panel panelMFT;
		private System.Windows.Forms.Panel panelTop;
		private ZalleRo.AppPlatform.Gui.Label label1;
		private ZalleRo.AppPlatform.Gui.Panel panel1;
		private ZalleRo.AppPlatform.Gui.ComboBox cobLeftMicMode;
		private ZalleRo.AppPlatform.Gui.Panel panel2;
		private ZalleRo.AppPlatform.Gui.ComboBox cobRightMicMode;
		private PlainModeToolBar plainModeToolBar;
		private ZalleRo.AppPlatform.Gui.Panel panelToolBar;
		private ZalleRo.AppPlatform.Gui.Label label2;
		#endregion

		#region constructor
		public FormPlainModeDialog()
		{
			InitializeComponent();
			// DeleteCommands is called here and again in the close path's finally block,
			// bracketing everything done while the dialog is open.
			CommonData.CommandNode.DeleteCommands();
			panelToolBar.BackColor = GuiTheme.Current.GetColor(ThemeColors.Background);
			plainModeToolBar.Initialize();
			_formMFT = new FormMFT();
			_formMFT.Visible = false;
			_formMFT.Dock = System.Windows.Forms.DockStyle.Fill;
			_formMFT.PlainMode = true;
			panelMFT.Controls.Add(_formMFT);
			// The form starts hidden; BringToFront makes it the last docked child, so its Fill
			// docking takes the space left over by panelTop.
			_formMFT.BringToFront();
		}
		#endregion

		#region overrides
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			using (AppCursor.Wait())
			{
				// Runs at load rather than in the constructor, so the snapshot and instrument
				// changes happen only once the form loads, under a wait cursor.
				InitPlainMode();
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// Events are detached before restoring, so a program change during the restore does
			// not refill the combos.
			UnregisterEvents();
			_formMFT.Close();
			using (AppCursor.Wait())
			{
				try
				{
					// Any result other than Cancel, such as OK, keeps the snapshot unrestored and
					// lets the helper undo plain mode and put back only the backed-up frequency
					// compression and beamformer values.
					if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
					{
						CommonData.HistoryNode.RestoreSnapshot(_snapshotBeforePlainMode);
					}
					else
					{
						_pmHelper.Restore();
					}
				}
				finally
				{
					// This runs even if restoring threw. The snapshot is dropped in both branches
					// and the backed-up sides are written to instrument memory; a failed write is
					// shown to the user instead of propagating, so closing still completes.
					CommonData.CommandNode.DeleteCommands();
					CommonData.HistoryNode.DeleteSnapshot(_snapshotBeforePlainMode);
					using (CommonData.FacadeRoot.Command(Command.SaveToHearingInstrument, _pmHelper.BackupedSides, false))
					{
						try
						{
							FittingUtils.CurrentPatient.GetCurrentHiNode().SaveNvm(_pmHelper.BackupedSides);
						}
						catch
						{
							MsgBox.Show(GuiStrings.GetString("Msg.PlainModeSaveFailure"),
								string.Format("{0} - {1}", GuiStrings.GetString("Report.HearingInstrument"), GuiStrings.GetString("Msg.CommError")),
								System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						}
					}
				}
			}
		}

		protected override void OnReloding(EventArgs e)
		{
			base.OnReloding(e);
			_formMFT.Reload();
		}

		protected override void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
		{
			// Modal messages are shown here and not passed on; every other workflow action goes to
			// the base handler.
			if (e.Action == WorkflowEventArgs.EAction.ShowModalMessage)
			{
				GuiTools.ShowModalMsg(e);
				return;
			}
			base.FacadeRoot_OnWorkflowEvent(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region IEmbeddedGuiSnapshotSupport
		public IGuiSnapshotSupport EmbeddedGuiSnapshotSupport
		{
			// Snapshot support is delegated to the embedded FormMFT.
			get { return _formMFT; }
		}
		#endregion

		#region private properties
		private ushort ProgID
		{
			// The selected program ID is narrowed to ushort, the type the program-node and helper
			// lookups take.
			get { return (ushort)FittingTools.SelectedProgramID; }
		}

		private IInputSelectorWrap InputSelectorWrap
		{
			get
			{
				// Evaluated on each access, so it follows the currently selected program; it is
				// null when that program has no input selector of this wrapper type.
				IProgramNode programNode = FittingUtils.CurrentFitting.GetProgramNode(ProgID);
				return FeatureTools.GetFeature(programNode, typeof(IInputSelector)) as IInputSelectorWrap;
			}
		}
		#endregion

		#region private methods
		private void InitPlainMode()
		{
			if (SceneManager.Instance != null)
			{
				((IPlayer)SceneManager.Instance.ScenePlayer).Stop();
			}
			// The snapshot must come before _pmHelper.Initialize, which already changes the
			// instruments, so that Cancel returns to the state from before plain mode.
			_snapshotBeforePlainMode = CommonData.HistoryNode.AddSnapshot("PlainMode", "");
			_formMFT.Open();
			_pmHelper.Initialize();
			// Must be set before UpdatePlainMode, which iterates it.
			_fittingSides = FittingTools.FittingSides;
			foreach (Side side in Side.Sides)
			{
				ZalleRo.AppPlatform.Gui.ComboBox combobox = side == Side.Left ? cobLeftMicMode : cobRightMicMode;
				combobox.DisplayMember = "Key";
				combobox.ValueMember = "Value";
				IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
				// Disabled for a side without a fitting; for fitted sides, FillMicModeEntries
				// later sets Enabled from the entry count.
				combobox.Enabled = fitting != null;
			}
			RegisterEvents();
			UpdatePlainMode();
		}

		private void RegisterEvents()
		{
			FittingTools.SelectedProgramChanged += new EventHandler(FittingTools_SelectedProgramChanged);
		}

		private void UnregisterEvents()
		{
			FittingTools.SelectedProgramChanged -= new EventHandler(FittingTools_SelectedProgramChanged);
		}

		private void FittingTools_SelectedProgramChanged(object sender, EventArgs e)
		{
			UpdatePlainMode();
		}

		/// <summary>
		/// Returns the side's current strength in the selected program, or Off when there is no
		/// binaural input selector or no value. It also writes to the instrument: a MultiBandBF
		/// setting outside a directional-list program is switched to MultiBandBFStatic and that
		/// value is returned, matching the entry FillMicModeEntries builds in that case.
		/// </summary>
		private BeamFormerStrength GetSelectedMode(Side side, bool isDirList)
		{
			IInputSelectorWrap inputSelectorWrap = InputSelectorWrap;
			if (inputSelectorWrap != null && inputSelectorWrap as IHIFeatureBinaural != null)
			{
				BeamFormerStrength? beamFormerStrength = inputSelectorWrap.GetBeamFormerStrengthAsEnum(side);
				if (beamFormerStrength.HasValue)
				{
					if (beamFormerStrength.Value == BeamFormerStrength.MultiBandBF && !isDirList)
					{
						bool hasBeamFormer = inputSelectorWrap.GetInputSelection(side).HasBeamFormer;
						inputSelectorWrap.SetBeamFormerStrength(side, PlainModeHelper.MapToBeamFormerStrengthString(BeamFormerStrength.MultiBandBFStatic, hasBeamFormer));
						return BeamFormerStrength.MultiBandBFStatic;
					}
					return beamFormerStrength.Value;
				}
			}
			return BeamFormerStrength.Off;
		}

		private void UpdatePlainMode()
		{
			foreach (Side side in _fittingSides)
			{
				ZalleRo.AppPlatform.Gui.ComboBox combobox = side == Side.Left ? cobLeftMicMode : cobRightMicMode;
				FillMicModeEntries(side, combobox);
			}
		}

		private void FillMicModeEntries(Side side, ZalleRo.AppPlatform.Gui.ComboBox combobox)
		{
			// The handler is detached first so that clearing items and setting SelectedItem below
			// do not write a mic mode to the instrument; it is reattached only when the combo ends
			// up enabled.
			combobox.SelectedIndexChanged -= new EventHandler(cobMicMode_SelectedIndexChanged);
			combobox.Items.Clear();
			string text;
			IInputSelectorWrap inputSelectorWrap = InputSelectorWrap;
			if (inputSelectorWrap != null)
			{
				IFittingNode fitting = FittingUtils.CurrentFitting;
				IProgramNode programNode = fitting.GetProgramNode(ProgID);
				// A program with several input sources, or a microphone mixed with another source,
				// gets a single entry that names the source and has a null value; with one entry
				// the combo stays disabled.
				if (IsExceptionProgram(side))
				{
					string inputSource = inputSelectorWrap.GetInputSource(side);
					text = GuiStrings.GetString("ProgOption." + inputSource);
					ListEntry entry = new ListEntry(text, null);
					combobox.Items.Add(entry);
				}
				else
				{
					// Otherwise there are up to two entries: Omni (value Off) if the backup allows
					// omni, then the backed-up beamformer mode if it is not Off. Example: omni is
					// allowed and MultiBandBF is backed up in a non-directional-list program,
					// giving Omni plus a MultiBandBFStatic entry. GetSelectedMode returns
					// MultiBandBFStatic, so that entry is selected and the combo is enabled.
					if (_pmHelper.HasMicModeOmni(side, ProgID))
					{
						text = GuiStrings.GetFeatureParamValueString(_msgKeys[0]);
						ListEntry omniEntry = new ListEntry(text, BeamFormerStrength.Off);
						combobox.Items.Add(omniEntry);
					}
					BeamFormerStrength beamFormerStrength = _pmHelper.GetBeamFormerStrength(side, ProgID);
					if (beamFormerStrength != BeamFormerStrength.Off)
					{
						bool isDirList = programNode.ProgramItem.ProgramSelector == ProgramSelectorID.DirectionalList;
						BeamFormerStrength selectedMode = GetSelectedMode(side, isDirList);
						// Outside a directional-list program, the multi-band mode is offered in
						// its static form, so the entry matches what GetSelectedMode returns.
						if (beamFormerStrength == BeamFormerStrength.MultiBandBF && !isDirList)
						{
							beamFormerStrength = BeamFormerStrength.MultiBandBFStatic;
						}
						text = GuiStrings.GetFeatureParamValueString(_msgKeys[(int)beamFormerStrength]);
						ListEntry entry = new ListEntry(text, beamFormerStrength);
						combobox.Items.Add(entry);
						if (selectedMode == beamFormerStrength)
						{
							combobox.SelectedItem = entry;
						}
					}
				}
			}
			// Falls back to the first entry when nothing matched; for example, an instrument
			// currently in omni lands on the Omni entry.
			if (combobox.SelectedIndex == -1 && combobox.Items.Count > 0)
			{
				combobox.SelectedIndex = 0;
			}
			// A single entry leaves nothing to choose, so the combo is enabled only with two or
			// more.
			combobox.Enabled = combobox.Items.Count > 1;
			if (combobox.Enabled)
			{
				combobox.SelectedIndexChanged += new EventHandler(cobMicMode_SelectedIndexChanged);
			}
		}

		private bool IsExceptionProgram(Side side)
		{
			string[] inputSources = GetPossibleInputSources(side, false);
			if (inputSources != null)
			{
				// True for more than one possible source, or for exactly one that mixes the
				// microphone with T-coil, audio input or audio stream; a single plain source or an
				// empty list is not an exception.
				if (inputSources.Length > 1 ||
					inputSources.Length == 1 && (inputSources[0] == "MicPlusTCoil" || inputSources[0] == "MicPlusAudioInput" || inputSources[0] == "MicPlusAudioStream"))
				{
					return true;
				}
			}
			return false;
		}

		private string[] GetPossibleInputSources(Side side, bool superset)
		{
			// Copies the wrapper's sources into a string array; its only caller reaches it while
			// InputSelectorWrap is non-null.
			ArrayList inputSources = new ArrayList(InputSelectorWrap.GetPossibleInputSources(side, superset));
			return inputSources.ToArray(typeof(string)) as string[];
		}

		private void cobMicMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Both combos share this handler, and the sender decides the side.
			Side side = sender == cobLeftMicMode ? Side.Left : Side.Right;
			ListEntry entry = (ListEntry)(sender as ZalleRo.AppPlatform.Gui.ComboBox).SelectedItem;
			// Null-valued entries exist only in single-entry combos, which have this handler
			// detached, so entry.Value here holds a BeamFormerStrength.
			if (entry != null)
			{
				// The strength is mapped to the string form that matches whether the side's input
				// selection has a beamformer; the fitting change is announced only after the
				// command is disposed.
				using (ICommandCaller commandCaller = CommonData.FacadeRoot.Command(Command.ChangeMicMode, side, true))
				{
					IInputSelectorWrap inputSelectorWrap = InputSelectorWrap;
					bool hasBeamFormer = inputSelectorWrap.GetInputSelection(side).HasBeamFormer;
					inputSelectorWrap.SetBeamFormerStrength(side, PlainModeHelper.MapToBeamFormerStrengthString((BeamFormerStrength)entry.Value, hasBeamFormer));
				}
				FittingTools.NotifyFittingChanged(side);
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout; it attaches cobMicMode_SelectedIndexChanged to both combos, which
		/// FillMicModeEntries later detaches and reattaches as needed.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlainModeDialog));
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.panelMFT = new System.Windows.Forms.Panel();
			this.panelTop = new System.Windows.Forms.Panel();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.panel2 = new ZalleRo.AppPlatform.Gui.Panel();
			this.cobRightMicMode = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
			this.cobLeftMicMode = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.plainModeToolBar = new PlainModeToolBar();
			this.panelToolBar = new ZalleRo.AppPlatform.Gui.Panel();
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.panelDialogButtons.SuspendLayout();
			this.panelMFT.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cobRightMicMode)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cobLeftMicMode)).BeginInit();
			this.panelToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.label2);
			this.panelDialogButtons.Controls.Add(this.buttonCancel);
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.label2, 0);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Border3DColor = System.Drawing.Color.White;
			this.buttonCancel.BorderSize = 3;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Border3DColor = System.Drawing.Color.White;
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			// 
			// panelMFT
			// 
			this.panelMFT.Controls.Add(this.panelTop);
			resources.ApplyResources(this.panelMFT, "panelMFT");
			this.panelMFT.Name = "panelMFT";
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.label1);
			this.panelTop.Controls.Add(this.panel2);
			this.panelTop.Controls.Add(this.panel1);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Large;
			this.label1.FontStyle = System.Drawing.FontStyle.Bold;
			this.label1.Image = null;
			this.label1.Name = "label1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.cobRightMicMode);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.panel2.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// cobRightMicMode
			// 
			resources.ApplyResources(this.cobRightMicMode, "cobRightMicMode");
			this.cobRightMicMode.DisabledBackColor = System.Drawing.Color.White;
			this.cobRightMicMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobRightMicMode.FormattingEnabled = true;
			this.cobRightMicMode.Name = "cobRightMicMode";
			this.cobRightMicMode.SelectedIndexChanged += new System.EventHandler(this.cobMicMode_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cobLeftMicMode);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// cobLeftMicMode
			// 
			resources.ApplyResources(this.cobLeftMicMode, "cobLeftMicMode");
			this.cobLeftMicMode.DisabledBackColor = System.Drawing.Color.White;
			this.cobLeftMicMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobLeftMicMode.FormattingEnabled = true;
			this.cobLeftMicMode.Name = "cobLeftMicMode";
			this.cobLeftMicMode.SelectedIndexChanged += new System.EventHandler(this.cobMicMode_SelectedIndexChanged);
			// 
			// plainModeToolBar
			// 
			resources.ApplyResources(this.plainModeToolBar, "plainModeToolBar");
			this.plainModeToolBar.Name = "plainModeToolBar";
			// 
			// panelToolBar
			// 
			this.panelToolBar.BackColor = System.Drawing.Color.Gray;
			this.panelToolBar.Controls.Add(this.plainModeToolBar);
			resources.ApplyResources(this.panelToolBar, "panelToolBar");
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// label2
			// 
			this.label2.FontStyle = System.Drawing.FontStyle.Bold;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Image = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// FormPlainModeDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelMFT);
			this.Controls.Add(this.panelToolBar);
			this.Name = "FormPlainModeDialog";
			this.Controls.SetChildIndex(this.panelToolBar, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.panelMFT, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.panelMFT.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cobRightMicMode)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cobLeftMicMode)).EndInit();
			this.panelToolBar.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
