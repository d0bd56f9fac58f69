/*
 * Builds and coordinates the program overview for the current patient's program manager. An
 * autopilot control, a manual program list, single-slot EasyTelecoil and EasyFM lists and a
 * directional listening control are stacked in a flow layout panel, with selector icon labels and
 * move, copy, delete and customization buttons placed beside them. After construction, Init must
 * run: it reads the program manager, fills the label map, initializes and positions the lists,
 * labels and buttons, then subscribes to list events and registers the accessory command. Most
 * operations loop over the ProgramItemList children this control enumerates. One selected program
 * position is kept here and pushed into the lists; each change refreshes button enablement and
 * raises SelectedProgramPositionChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix {
	/// <summary>
	/// The control is populated by Init, not by the constructors; until Init has run, _programMgr
	/// is null and the Has... properties that read it cannot be used.
	/// </summary>
	public class ProgramStructureControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// True only when the bool constructor gets true. It then limits the manual list to
		/// Program1, hides every other icon label, skips the move panel and the up, down and copy
		/// enablement, and makes IsCopyToManualPossible return true.
		/// </summary>
		private bool _isNairobiDBugFix;

		#region Events
		/// <summary>
		/// Forwards the directional listening control's CheckedChanged; InitProgramLists attaches
		/// the handler only when directional listening is enabled.
		/// </summary>
		public event EventHandler DirListCheckedChanged;
		private void directionalListeningControl_CheckedChanged(object sender, EventArgs e) {
			if (DirListCheckedChanged != null) {
				DirListCheckedChanged(sender, e);
			}
		}

		public event System.EventHandler SelectedProgramPositionChanged;
		public event System.EventHandler ProgramSelectionChanged;

		/// <summary>
		/// Backing delegate for Customize, raised through OnCustomize by the customization button
		/// and by any list's own Customize event.
		/// </summary>
		System.EventHandler _Customize;
		internal event System.EventHandler Customize {
			add { _Customize += value; }
			remove { _Customize -= value; }
		}
		#endregion

		#region Member variables

		/// <summary>
		/// Cache behind ManualSelectorIDs, filled on first read and never cleared here, so a
		/// repeated Init reuses the first result.
		/// </summary>
		private ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID[] _manualSelecorIDs;
		/// <summary>
		/// Set at the start of Init; HasEasyPhone, HasEasyFM, ManualSelectorIDs and the enablement
		/// checks all dereference it.
		/// </summary>
		private IProgramManagerNode _programMgr;

		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel;
		private ProgramItemList manualPrograms;
		private ZalleRo.AppPlatform.Gui.Button buttonDown;
		private ZalleRo.AppPlatform.Gui.Button buttonDelete;
		private ProgramItemList easyFM;
		private ProgramItemList easyPhone;
		private ZalleRo.AppPlatform.Gui.Button buttonUp;
		private AutopilotControl autopilotControl;
		private ZalleRo.AppPlatform.Gui.Button buttonCustomization;
		private ZalleRo.AppPlatform.Gui.Label labelAuto;
		private ZalleRo.AppPlatform.Gui.Label labelP1;
		private ZalleRo.AppPlatform.Gui.Label labelP2;
		private ZalleRo.AppPlatform.Gui.Label labelEasyTC;
		private ZalleRo.AppPlatform.Gui.Label labelEasyFM;
		private ZalleRo.AppPlatform.Gui.Label labelP5;
		private ZalleRo.AppPlatform.Gui.Label labelP4;
		private ZalleRo.AppPlatform.Gui.Label labelP3;
		private ZalleRo.AppPlatform.Gui.Panel panelMoveUpDown;
		private System.Windows.Forms.ToolTip toolTip;
		private FlowLayoutPanel flowLayoutPanel;
		private DirectionalListeningControl directionalListeningControl;
		private ZalleRo.AppPlatform.Gui.Button btnSelectCommButton;
		private ZalleRo.AppPlatform.Gui.Button buttonCopy;

		/// <summary>
		/// SelectorIDUnknown means that no program row is selected in any list.
		/// </summary>
		private ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID _selectedProgramPosition = ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID.SelectorIDUnknown;

		/// <summary>
		/// Maps each selector to the label that shows its icon next to the matching row; InitLabels
		/// and GetLabelYLocation read it.
		/// </summary>
		private Dictionary<ProgramSelectorID, ZalleRo.AppPlatform.Gui.Label> _iconLabels = new Dictionary<ProgramSelectorID, ZalleRo.AppPlatform.Gui.Label>();
		#endregion

		public ProgramStructureControl() {
			InitializeComponent();
			// Set images
			this.buttonUp.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.ArrowUp);
			this.buttonDown.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.ArrowDown);
			this.buttonCopy.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.Duplicate);
			this.buttonDelete.Image = GuiTools.GetImage("ImagesMisc.Trashcan.png");
			this.buttonCustomization.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.Customization);
		}

		/// <summary>
		/// The copy button is disabled here once. UpdateEnableButtons never re-enables it while the
		/// flag is set, because it skips its copy branch.
		/// </summary>
		public ProgramStructureControl(bool isNairobiDBugFix) {
			InitializeComponent();
			// Set images
			this.buttonUp.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.ArrowUp);
			this.buttonDown.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.ArrowDown);
			this.buttonCopy.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.Duplicate);
			this.buttonDelete.Image = GuiTools.GetImage("ImagesMisc.Trashcan.png");
			this.buttonCustomization.Image = Images.GetImage((int)Images.Size.PR24x23, Images.Names.Customization);

			if (isNairobiDBugFix) {
				_isNairobiDBugFix = true;
				buttonCopy.Enabled = false;
			}
		
		}

		#region Initialization
		/// <summary>
		/// Initializes the <c>DragForm</c> and sets up the program structure.
		/// </summary>
		/// <param name="df">The <c>DragForm</c> to use.</param>
		internal void Init(DragForm df) {
			// The manager must be read first, since HasManualPrograms, HasEasyPrograms and the
			// other checks below go through it.
			_programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;

			// Dictionary.Add throws on an existing key, so the map is cleared to let Init run more
			// than once.
			_iconLabels.Clear();
			// Automatic gets a label entry only when autopilot programs exist; otherwise its label
			// is hidden and InitLabels never touches it.
			if (this.HasAutoPilot) {
				_iconLabels.Add(ProgramSelectorID.Automatic, labelAuto);
			}
			else {
				labelAuto.Hide();
			}
			_iconLabels.Add(ProgramSelectorID.Program1, labelP1);
			_iconLabels.Add(ProgramSelectorID.Program2, labelP2);
			_iconLabels.Add(ProgramSelectorID.Program3, labelP3);
			_iconLabels.Add(ProgramSelectorID.Program4, labelP4);
			_iconLabels.Add(ProgramSelectorID.Program5, labelP5);
			_iconLabels.Add(ProgramSelectorID.EasyTelecoil, labelEasyTC);
			_iconLabels.Add(ProgramSelectorID.EasyFM, labelEasyFM);

			// Enumerating this control yields only lists whose SelectorIDs is non-null, so the
			// lists must be initialized before the drag form and event subscriptions are applied
			// to them.
			InitProgramStructure();
			InitDragForm(df);
			SubscribeForGuiEvents();
			AddCommands();
			AddTriggerItems();
		}

		/// <summary>
		/// Sets the <c>DragForm</c> in all contained <c>ProgramItemList</c>.
		/// </summary>
		/// <param name="df">The <c>DragForm</c> to set.</param>
		private void InitDragForm(DragForm df) {
			// foreach over this binds to the public GetEnumerator below by pattern, so only
			// initialized lists inside the flow panel are reached.
			foreach (ProgramItemList progItemList in this) {
				progItemList.DragForm = df;
			}
		}

		private void InitProgramStructure() {
			// Lists come first because LayoutButtons and InitLabels position their controls from
			// the lists' Top, Bottom and MiddleY.
			InitProgramLists();
			LayoutButtons();
			InitLabels();
			UpdateEasy();
			UpdateProgramSelection();
			UpdateEnableButtons();
		}

		#region Methods moved forth and back after ioi changes
		private void InitLabels() {
			// A label is hidden when the manager lacks its selector, or when _isNairobiDBugFix is
			// set and the selector is not Program1. Otherwise the label is moved vertically to
			// centre on its row.
			foreach (ProgramSelectorID selectorID in _iconLabels.Keys) {
				if (!_programMgr.HasProgramSelector(selectorID)) {
					_iconLabels[selectorID].Hide();
				}
				else if (_isNairobiDBugFix && selectorID != ProgramSelectorID.Program1) {
					_iconLabels[selectorID].Hide();
				}
				else {
					_iconLabels[selectorID].Top = GetLabelYLocation(selectorID);
				}
			}
		}

		/// <summary>
		/// Determines the vertical (Y) location of the icon with center = y.
		/// </summary>
		private int GetLabelYLocation(ProgramSelectorID selector) {
			// Centres the label on the row; e.g. flowLayoutPanel.Top 30, row MiddleY 41 and label
			// height 20 give 30 + 41 - 10 = 61.
			if (selector == ProgramSelectorID.Automatic) {
				return flowLayoutPanel.Top + autopilotControl.MiddleY - _iconLabels[selector].Height / 2;
			}
			else {
				// GetProgramItemList returns null for a selector no list holds, so callers pass
				// only selectors the manager has.
				int y = GetProgramItemList(selector).GetMiddleY(selector);
				return flowLayoutPanel.Top + y - _iconLabels[selector].Height / 2;
			}
		}
		#endregion

		private void InitProgramLists() {
			// Layout is suspended while controls are removed and initialized, and done once by
			// ResumeLayout(true) at the end.
			flowLayoutPanel.SuspendLayout();
			if (this.HasAutoPilot) {
				autopilotControl.Initialize();
			}
			else {
				autopilotControl.Hide();
				// Removing the control, rather than only hiding it, lets the following lists move
				// up and drops it from this control's enumeration.
				flowLayoutPanel.Controls.Remove(autopilotControl);
			}

			if (this.HasManualPrograms) {
				if (_isNairobiDBugFix) {
					// Same single-Program1 set that ManualSelectorIDs returns under the flag.
					manualPrograms.Init(new ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID[] { ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID.Program1 });
				}
				else {
					manualPrograms.Init(this.ManualSelectorIDs);
				}
			}
			else {
				manualPrograms.Hide();
				flowLayoutPanel.Controls.Remove(manualPrograms);
			}

			if (HasEasyPhone) {
				easyPhone.Init(new ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID[] { ProgramSelectorID.EasyTelecoil });
			}
			else {
				// The easy lists stay in the flow panel when hidden; CopyToExtra and
				// IsCopyToExtraPossible skip them through their Visible check.
				easyPhone.Hide();
			}

			if (this.HasEasyFM) {
				easyFM.Init(new ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID[] { ProgramSelectorID.EasyFM });
			}
			else {
				easyFM.Hide();
			}

			if (this.IsDirectionalListeningEnabled) {
				directionalListeningControl.Init();
				// The control is usable only when the manager reports directional listening on
				// Side.Both.
				directionalListeningControl.Enabled = (_programMgr.GetSnifferSide(ProgramSelectorID.DirectionalListening) == Side.Both);
				directionalListeningControl.CheckedChanged += new System.EventHandler(this.directionalListeningControl_CheckedChanged); // set after init to avoid event problems
			}
			else {
				directionalListeningControl.Init();
				directionalListeningControl.Enabled = false;
				// Delegate removal matches on method and target, so a handler attached by an
				// earlier Init is detached here; if none was attached, nothing changes.
				directionalListeningControl.CheckedChanged -= new System.EventHandler(this.directionalListeningControl_CheckedChanged);
				// Hidden only under these three GuiOption flags; otherwise it stays visible but
				// disabled.
				if (GuiOption.IsManilaLike || GuiOption.IsLosAngelesLike || GuiOption.IsJuniorMicro) {
					directionalListeningControl.Hide();
				}
			}
			// Always hides btnSelectCommButton.
			CheckSelectCommButton();

			flowLayoutPanel.ResumeLayout(true);
		}

		private void LayoutButtons() {
			// Without autopilot, copy sits 3 px below the flow panel's top and customization 9 px
			// below copy.
			if (!this.HasAutoPilot) {
				this.buttonCopy.Top = this.flowLayoutPanel.Top + 3;
				this.buttonCustomization.Top = buttonCopy.Top + buttonCopy.Height + 9;
			}

			if (this.HasManualPrograms && !_isNairobiDBugFix) {
				// The up/down panel is centred on the manual list, then pushed 9 px below the
				// customization button if it would overlap it. E.g. flow top 30, MiddleY 150 and
				// panel height 60 give 150; with customization.Bottom at 170 it becomes 179.
				this.panelMoveUpDown.Top = this.flowLayoutPanel.Top + this.manualPrograms.MiddleY - this.panelMoveUpDown.Height / 2;
				if (panelMoveUpDown.Top < this.buttonCustomization.Bottom) {
					panelMoveUpDown.Top = this.buttonCustomization.Bottom + 9;
				}

				if (this.HasEasyPrograms) {
					// The delete button is aligned with the top of the first easy list (phone
					// before FM), or bottom-aligned with the manual list. In either case it is
					// then kept 9 px below the move panel.
					this.buttonDelete.Top = flowLayoutPanel.Top + (this.HasEasyPhone ? this.easyPhone.Top : this.easyFM.Top);
				}
				else {
					this.buttonDelete.Top = flowLayoutPanel.Top + this.manualPrograms.Bottom - this.buttonDelete.Height;
				}
				if (this.buttonDelete.Top < this.panelMoveUpDown.Bottom) {
					this.buttonDelete.Top = this.panelMoveUpDown.Bottom + 9;
				}
			}
			else {
				panelMoveUpDown.Hide();
				if (this.HasEasyPrograms) {
					// Bottom-aligned with the first easy list: e.g. flow top 30, easyPhone.Bottom
					// 400 and button height 23 give 407.
					this.buttonDelete.Top = flowLayoutPanel.Top - this.buttonDelete.Height + (this.HasEasyPhone ? this.easyPhone.Bottom : this.easyFM.Bottom);
				}
				else {
					this.buttonDelete.Hide();
				}
			}
		}

		#endregion

		/// <summary>
		/// Determines if easyPhone should be shown.
		/// </summary>
		internal bool HasEasyPhone {
			get {
				return _programMgr.HasProgramSelector(ProgramSelectorID.EasyTelecoil);
			}
		}

		/// <summary>
		/// Determines if easyFM should be shown.
		/// </summary>
		internal bool HasEasyFM {
			get {
				return _programMgr.HasProgramSelector(ProgramSelectorID.EasyFM);
			}
		}

		/// <summary>
		/// Map from a manual slot to a program id; buttonCopy_Click reads and adds entries through
		/// it.
		/// </summary>
		internal IDictionary<ProgramSelectorID, ushort> ProgramsToCopy {
			get {
				return manualPrograms.ProgramsToCopy;
			}
		}
		
		/// <summary>
		/// Determines if the control for directional Listening should be shown.
		/// </summary>
		private bool IsDirectionalListeningEnabled {
			get {
				// Needs one of the two GuiOption combinations, wireless on every fitted side, and
				// the manager's IsDirListeningPossible.
				return (GuiOption.IsFlorence || (GuiOption.IsAudeoWHSLike && !GuiOption.IsCRT312_IX))
					&& FittingUtils.IsWirelessAvailableForAllFittedSides() && _programMgr.IsDirListeningPossible;
			}
		}

		/// <summary>
		/// Determines if manual programs should be shown.
		/// </summary>
		internal bool HasManualPrograms {
			get {
				// With _isNairobiDBugFix set, the length is always 1.
				return (ManualSelectorIDs.Length > 0);
			}
		}

		/// <summary>
		/// Determines if either easyPhone or easyFM should be shown.
		/// </summary>
		internal bool HasEasyPrograms {
			get {
				return (this.HasEasyFM || this.HasEasyPhone);
			}

		}

		/// <summary>
		/// Determines the vertical (Y) location of the  ManualProgramsY - panel
		/// with center = y of the user control.
		/// </summary> 
		internal int ManualLocation {
			get {
				// MiddleY is relative to the flow panel; AddOffset converts it to the coordinates
				// of this control's parent.
				return AddOffset(manualPrograms.MiddleY);
			}
		}

		/// <summary>
		/// Determines the vertical (Y) location of the easy...-panel with center = y of the user control.
		/// </summary>
		internal int EasyLocation {
			get {
				// With both easy lists, the midpoint of their centres is used, e.g. 40 and 120
				// give 80. -1 means that no easy list exists.
				if (this.HasEasyFM && this.HasEasyPhone) {
					return AddOffset((easyPhone.MiddleY + easyFM.MiddleY) / 2);
				}
				else if (HasEasyPhone) {
					return AddOffset(easyPhone.MiddleY);
				}
				else if (HasEasyFM) {
					return AddOffset(easyFM.MiddleY);
				}
				else {
					return -1;
				}
			}
		}

		/// <summary>
		/// The offset to the middle form.
		/// </summary>
		/// <param name="yLocation">The ylocation.</param>
		/// <returns>yLocation + this.Top + flowLayoutPanel.Top</returns>
		private int AddOffset(int yLocation) {
			return yLocation + this.Top + flowLayoutPanel.Top;
		}

		internal ProgramSelectorID SelectedProgramPosition {
			get {
				return _selectedProgramPosition;
			}
			set {
				// Assigning the current value does nothing, so no event is raised again.
				if (value != _selectedProgramPosition) {
					ProgramItemList progItemList = null;
					if (value != ProgramSelectorID.SelectorIDUnknown) {
						progItemList = GetProgramItemList(value);
					}
					foreach (ProgramItemList progItemList2 in this) {
						// Only the list that owns the selector gets the value; every other list
						// gets SelectorIDUnknown, so at most one row looks selected.
						progItemList2.SelectedProgramPosition = (progItemList2 == progItemList ? value : ProgramSelectorID.SelectorIDUnknown);
					}
					_selectedProgramPosition = value;
					UpdateEnableButtons();
					OnSelectedProgramPositionChanged(new EventArgs());
				}
			}
		}

		internal void MarkDropPossible(IProgramItem progItem) {
			foreach (ProgramItemList progItemList in this) {
				progItemList.MarkDropPossible(progItem);
			}
			// Clears the field directly, without telling the lists, updating buttons or raising
			// SelectedProgramPositionChanged.
			_selectedProgramPosition = ProgramSelectorID.SelectorIDUnknown;
		}

		/// <summary>
		/// Marks the drop possible in <c>ManualList</c>. Marks the drop not possible in all others.
		/// </summary>
		/// <param name="progItem"></param>
		internal void MarkCopyToManual(IProgramItem progItem) {
			foreach (ProgramItemList progItemList in this) {
				// Only the manual list gets the item; every other list gets null.
				progItemList.MarkCopyPossible(progItemList == manualPrograms ? progItem : null);
			}
		}
		/// <summary>
		/// Marks the drop possible in all <c>ProgramItemList</c> except the <c>ManualList</c>. Marks the drop not possible in all others.
		/// </summary>
		/// <param name="progItem"></param>
		internal void MarkCopyToExtra(IProgramItem progItem) {
			foreach (ProgramItemList progItemList in this) {
				progItemList.MarkCopyPossible(progItemList != manualPrograms ? progItem : null);
			}
		}

		internal void CopyToManual(IProgramItem progItem) {
			// All lists then refresh their selection display, since the target list's content
			// changed.
			manualPrograms.SetProgramItem(progItem);
			UpdateProgramSelection();
		}

		internal void CopyToExtra(IProgramItem progItem) {
			foreach (ProgramItemList progItemList in this) {
				// Visible excludes easy lists hidden in InitProgramLists.
				if (progItemList != manualPrograms && progItemList.Visible) {
					progItemList.SetProgramItem(progItem);
				}
			}
			UpdateProgramSelection();
		}

		/// <summary>
		/// Updates the program selection in all <c>ProgramItemList</c> in the <c>ProgramStructureControl</c>.
		/// </summary>
		private void UpdateProgramSelection() {
			foreach (ProgramItemList progItemList in this) {
				progItemList.UpdateProgramSelection();
			}
		}

		private void OnSelectedProgramPositionChanged(System.EventArgs e) {
			if (this.SelectedProgramPositionChanged != null) {
				this.SelectedProgramPositionChanged(this, e);
			}
		}

		private ZalleRo.AppFramework.BusinessTypes.ProgramSelectorID[] ManualSelectorIDs {
			get {
				if (_manualSelecorIDs == null) {
					// Under the flag, the manager is not asked at all.
					_manualSelecorIDs = (_isNairobiDBugFix ? new ProgramSelectorID[] { ProgramSelectorID.Program1 } : _programMgr.GetManualProgramSelectors());
				}
				return _manualSelecorIDs;
			}
		}
	
		private void UpdateEasy() {
			// The manual list's colours follow the manager's ManualProgramSide, and each easy list
			// follows its own sniffer side.
			Side side = _programMgr.ManualProgramSide;
			SetSide(manualPrograms, side);

			side = GetSnifferSide(ProgramSelectorID.EasyTelecoil);
			// GetSnifferSide returns NotSet for a missing selector, which disables that easy list.
			easyPhone.Enabled = side != Side.NotSet;
			SetSide(easyPhone, side);

			side = GetSnifferSide(ProgramSelectorID.EasyFM);
			easyFM.Enabled = side != Side.NotSet;
			SetSide(easyFM, side);
		}

		private void SetSide(ProgramItemList itemList, Side side) {
			IFittingNode fitting = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both);
			// Colours change only on a binaural fitting with side Left or Right; Both or NotSet
			// leave the list's colours as they are.
			if (fitting.IsBinaural) {
				if (side == Side.Left || side == Side.Right) {
					Color color = (side == Side.Left ? SideColor.GetBorderLeft() : SideColor.GetBorderRight());
					itemList.TextBackColor = color;
					itemList.BorderColor = color;
				}
			}
		}

		private Side GetSnifferSide(ProgramSelectorID programSelectorID) {
			Side side = Side.NotSet;

			// Querying the side of a selector the manager lacks is avoided; NotSet is returned
			// instead.
			if (_programMgr.HasProgramSelector(programSelectorID)) {
				side = _programMgr.GetSnifferSide(programSelectorID);
			}
			return side;
		}

		/// <summary>
		/// Forces an update to the IndependentFlag for all rows in manualPrograms
		/// </summary>
		public void UpdateIndependentFlagForManualPrograms() {
			manualPrograms.UpdateIndependentFlags();
		}

		public void UpdateEnableButtons() {
			// With neither manual nor easy programs, no button state is changed. Under the flag,
			// only delete is updated.
			if (this.HasManualPrograms || this.HasEasyPrograms) {
				if (this.HasManualPrograms && !_isNairobiDBugFix ) {
					this.buttonUp.Enabled = IsMoveUpPossible(this.SelectedProgramPosition);
					this.buttonDown.Enabled = IsMoveDownPossible(this.SelectedProgramPosition);
					this.buttonCopy.Enabled = IsProgramCopyPossible(this.SelectedProgramPosition);
				}
				this.buttonDelete.Enabled = IsDeletePossible(this.SelectedProgramPosition);
			}
		}

		private bool IsMoveUpPossible(ProgramSelectorID selector) {
			// Needs a selected, existing, non-none item; e.g. with [P1, P2, P3], P2 gives i = 1
			// and asks the manager to swap it with P1, while P1 gives i = 0 and returns false.
			if (this.HasManualPrograms && (selector != ProgramSelectorID.SelectorIDUnknown) && _programMgr.GetProgramItem(selector) != null && !_programMgr.GetProgramItem(selector).IsNoneProgram) {
				int i = Array.IndexOf(ManualSelectorIDs, selector);
				if (i > 0) {
					return _programMgr.IsSwapAllowed(selector, ManualSelectorIDs[i - 1]);
				}
			}
			return false;
		} 

		private bool IsMoveDownPossible(ProgramSelectorID selector) {
			if (this.HasManualPrograms && (this.ManualSelectorIDs.Length > 1)) {
				int i = Array.IndexOf(ManualSelectorIDs, selector);
				// Moving down checks that the slot below holds a non-none program, then lets the
				// manager decide on the swap; the last slot, or a selector outside the list, gives
				// false.
				if (i >= 0 && i < (ManualSelectorIDs.Length - 1) && !_programMgr.GetProgramItem(ManualSelectorIDs[i + 1]).IsNoneProgram) {
					return _programMgr.IsSwapAllowed(selector, ManualSelectorIDs[i + 1]);
				}
			}
			return false;
		}

		private bool IsDeletePossible(ProgramSelectorID selector) {
			bool isCopySelector = false;

			if (selector != ProgramSelectorID.SelectorIDUnknown) {
				// A slot recorded as the original of a pending copy cannot be deleted while that
				// copy exists.
				isCopySelector = manualPrograms.OriginalsOfCopy.Values.Contains(selector);
			}

			return ProgramManagerTools.IsDeletePossible(selector) && (!isCopySelector);
		}

		/// <summary>
		/// Determines if the selector is contained in the given <c>ProgramItemList</c>.
		/// </summary>
		/// <param name="list">The <c>ProgramItemList</c>.</param>
		/// <param name="selector">The <c>ProgramSelectorID</c> to look for.</param>
		/// <returns>True if the selector is contained.</returns>
		private bool IsSelectorContainedInList(ProgramItemList list, ProgramSelectorID selector) {
			// A null list or null SelectorIDs counts as not containing the selector.
			if (list != null && list.SelectorIDs != null) {
				foreach (ProgramSelectorID selectorID in list.SelectorIDs) {
					if (selectorID == selector) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Is resp. needed for NIO PICTOR usability issue.
		/// </summary>
		/// <param name="selector"></param>
		/// <returns></returns>
		private bool IsProgramCopyPossible(ProgramSelectorID selector) {
			// Copy is offered only for a selected row outside both easy lists, with a free manual
			// slot for the item at SelectedProgramPosition. The manual list must accept the
			// source, and the blank copy must be allowed in that free slot.
			if (selector != ProgramSelectorID.SelectorIDUnknown) {
				if (!IsSelectorContainedInList(easyFM, selector) &&
					!IsSelectorContainedInList(easyPhone, selector)) {
					ProgramSelectorID firstEmptyID = ProgramManagerTools.GetFirstEmptyProgramSelector(manualPrograms.SelectorIDs, _programMgr.GetProgramItem(this.SelectedProgramPosition));

					if (firstEmptyID != ProgramSelectorID.SelectorIDUnknown) {
						IProgramItem progItem = GetNewProgramItemToCopy(_programMgr.GetProgramItem(selector));
						return IsCopyToManualPossible(_programMgr.GetProgramItem(selector)) &&
							ProgramManagerTools.IsProgramItemAllowed(firstEmptyID, progItem, false);
					}
					else {
						return false;
					}
				}
				else {
					return false;
				}
			}
			else {
				return false;
			}
		}

		#region GUI Events

		private void buttonDelete_DragDrop(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(ProgramItemInfo))) {
				ProgramItemInfo itemInfo = e.Data.GetData(typeof(ProgramItemInfo)) as ProgramItemInfo;

				ProgramSelectorID oldSelector = itemInfo.ProgramItem.ProgramSelector;
				// Deletion happens only for a known, deletable selector, but the selection is
				// cleared after any ProgramItemInfo drop.
				if (oldSelector != ProgramSelectorID.SelectorIDUnknown && ProgramManagerTools.IsDeletePossible(oldSelector)) {
					GetProgramItemList(oldSelector).DeleteProgramItem(oldSelector);
				}
				this.SelectedProgramPosition = ProgramSelectorID.SelectorIDUnknown;
			}
		}

		private void buttonDelete_DragEnter(object sender, DragEventArgs e) {
			// The effect starts as None, so the cursor offers a move only for deletable items.
			e.Effect = DragDropEffects.None;
			if (e.Data.GetDataPresent(typeof(ProgramItemInfo))) {
				ProgramItemInfo itemInfo = e.Data.GetData(typeof(ProgramItemInfo)) as ProgramItemInfo;

				ProgramSelectorID oldSelector = itemInfo.ProgramItem.ProgramSelector;
				if (oldSelector != ProgramSelectorID.SelectorIDUnknown && ProgramManagerTools.IsDeletePossible(oldSelector)) {
					e.Effect = DragDropEffects.Move;
				}
			}
		}

		private void buttonUp_Click(object sender, System.EventArgs e) {
			manualPrograms.MoveUp();
		}

		private void buttonDown_Click(object sender, System.EventArgs e) {
			manualPrograms.MoveDown();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e) {
			// Nothing happens without a selection; every list then refreshes, since the deleted
			// row's list changed.
			if (this.SelectedProgramPosition != ProgramSelectorID.SelectorIDUnknown) {
				GetProgramItemList(this.SelectedProgramPosition).DeleteProgramItem(this.SelectedProgramPosition);
				UpdateProgramSelection();
			}
		}


		#endregion

		#region Event handling and overrides

		/// <summary>
		/// Returns all contained <c>ProgramItemList</c> in the <c>ProgramStructureControl</c>.
		/// </summary>
		public IEnumerator<ProgramItemList> GetEnumerator() {
			// Iterate over all <c>ProgramItemList</c>.
			foreach (Control ctrl in flowLayoutPanel.Controls) {
				// Children that are not ProgramItemList, or whose SelectorIDs is null, are
				// skipped; order follows the flow panel's Controls.
				ProgramItemList progItemList = ctrl as ProgramItemList;
				if (progItemList != null && progItemList.SelectorIDs != null) {
					yield return progItemList;
				}
			}
		}

		/// <summary>
		/// Returns corresponding <c>ProgramItemList</c> for the given <c>ProgramSelectorID</c>.
		/// </summary>
		private ProgramItemList GetProgramItemList(ProgramSelectorID selector) {
			foreach (ProgramItemList progItemList in this) {
				// Returns the first list that holds the selector, or null.
				if (Array.IndexOf(progItemList.SelectorIDs, selector) >= 0) {
					return progItemList;
				}
			}
			return null;
		}

		#region Event handling
		/// <summary>
		/// Sets the corresponding events in the <c>ProgramItemList</c> controls in the <c>ProgramStructureControl</c>.
		/// </summary>
		private void SubscribeForGuiEvents() {
			foreach (ProgramItemList progItemList in this) {
				// Each list's selection, customization and selector updates are routed to this
				// control's handlers.
				progItemList.SelectedProgramPositionChanged += new System.EventHandler(progItemList_SelectedProgramPositionChanged);
				progItemList.ProgramSelectionChanged += new System.EventHandler(progItemList_ProgramSelectionChanged);
				progItemList.UpdateProgramSelector += new UpdateProgramSelectorEventHandler(progItemList_UpdateProgramSelector);
				progItemList.Customize += new System.EventHandler(progItemList_Customize);
			}
		}
		/// <summary>
		/// Removes the corresponding events from the <c>ProgramItemList</c> controls in the <c>ProgramStructureControl</c>.
		/// </summary>
		private void UnsubscribeFromGuiEvents() {
			foreach (ProgramItemList progItemList in this) {
				// Fresh delegates of the same method and target remove the ones added in
				// SubscribeForGuiEvents.
				progItemList.SelectedProgramPositionChanged -= new System.EventHandler(progItemList_SelectedProgramPositionChanged);
				progItemList.ProgramSelectionChanged -= new System.EventHandler(progItemList_ProgramSelectionChanged);
				progItemList.UpdateProgramSelector -= new UpdateProgramSelectorEventHandler(progItemList_UpdateProgramSelector);
				progItemList.Customize -= new System.EventHandler(progItemList_Customize);
			}
		}
		/// <summary>
		/// Handles the <c>SelectedProgramPositionChanged</c> event.
		/// Updats controls accordingly.
		/// </summary>
		private void progItemList_SelectedProgramPositionChanged(object sender, System.EventArgs e) {
			// Goes through the SelectedProgramPosition setter so the other lists are reset and
			// buttons updated.
			ProgramItemList progItemList = sender as ProgramItemList;
			if (progItemList != null) {
				this.SelectedProgramPosition = progItemList.SelectedProgramPosition;
			}
		}
		/// <summary>
		/// Handles the <c>ProgramSelectionChanged</c> event.
		/// Updats controls accordingly.
		/// </summary>
		private void progItemList_ProgramSelectionChanged(object sender, System.EventArgs e) {
			// All lists are refreshed before the change is reported to this control's own
			// subscribers.
			UpdateProgramSelection();
			OnProgramSelectionChanged(new EventArgs());
		}

		/// <summary>
		/// Handles the <c>UpdateProgramSelector</c> event.
		/// Updates corresponding controls accordingly.
		/// </summary>
		private void progItemList_UpdateProgramSelector(object sender, UpdateProgramSelectorEventArgs e) {
			// Get the corresponding progItemList
			ProgramItemList progItemList = GetProgramItemList(e.SelectorID);
			// The list that holds the updated selector is reinitialized and redraws its selection;
			// unknown selectors are ignored.
			if (progItemList != null) {
				// Update selection
				progItemList.Init();
				progItemList.UpdateProgramSelection();
			}
		}

		private void OnProgramSelectionChanged(System.EventArgs e) {
			if (this.ProgramSelectionChanged != null) {
				this.ProgramSelectionChanged(this, e);
			}
		}

		#endregion
		#endregion

		#region IDispose Members
		private void AddCommands() {
			// Removing first keeps a repeated Init from registering the command twice.
			RemoveCommands();

			IAppCommand cmd;

			CommandKey cmdKeyCommButton = Commands.CmdAddAccessory("CommButton");
			cmd = new Commands.AddAccessoryCommand(cmdKeyCommButton);
			Commands.Manager.AddCommand(cmd);
		}

		private void RemoveCommands() {
			CommandKey cmdKeyCommButton = Commands.CmdAddAccessory("CommButton");
			if (Commands.Manager.Commands.Contains(cmdKeyCommButton)) {
				Commands.Manager.RemoveCommand(cmdKeyCommButton);
			}
		}

		/// <summary>
		/// Keeps AddTriggerItems from adding the comm button trigger twice; RemoveTriggerItems
		/// clears it unconditionally.
		/// </summary>
		private bool _triggersAdded = false;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Triggers, the command and list event handlers are released only on an explicit
			// dispose, before the designer components.
			if (disposing) {
				RemoveTriggerItems();
				RemoveCommands();
				UnsubscribeFromGuiEvents();
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Copy functionality

		internal bool IsCopyToManualPossible(IProgramItem progItem) {
			// Under the flag, the copy target is always accepted.
			if (_isNairobiDBugFix) {
				return true;
			}
			// Requires manual programs and a free manual slot that ProgramManagerTools finds for
			// this item.
			return HasManualPrograms &&
				ProgramManagerTools.GetFirstEmptyProgramSelector(manualPrograms.SelectorIDs, progItem) != ProgramSelectorID.SelectorIDUnknown;
		}

		internal bool IsCopyToExtraPossible(IProgramItem progItem) {
			// True as soon as one visible non-manual list allows the item in its selectors.
			if (HasEasyPrograms) {
				foreach (ProgramItemList progItemList in this) {
					if (progItemList != manualPrograms && progItemList.Visible && ProgramManagerTools.IsProgramItemAllowed(progItemList.SelectorIDs, progItem)) {
						return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region Customization

		private void OnCustomize(System.EventArgs e) {
			if (_Customize != null) {
				_Customize(this, e);
			}
		}

		/// <summary>
		/// Handles the Click-event of the CustomizationButton,
		/// fires the appropriate 'Customize'-event.
		/// </summary>
		private void buttonCustomization_Click(object sender, System.EventArgs e) {
			OnCustomize(e);
		}

		/// <summary>
		/// Handles the Customize-event of one of the ProgramItemLists,
		/// fires the controls 'Customize'-event.
		/// </summary>
		private void progItemList_Customize(object sender, System.EventArgs e) {
			OnCustomize(e);
		}

		#endregion

		#region AutoPilot
		internal void UpdateCustomNames() {
			// Autopilot names are refreshed only when autopilot programs exist, since the control
			// was never initialized otherwise.
			if (this.HasAutoPilot) {
				autopilotControl.UpdateCustomNames();
			}
		}
		#endregion

		#region Trigger

		private void AddTriggerItems() {
			if (!_triggersAdded) {
				// Binds the comm button command key to btnSelectCommButton.
				Commands.AddTriggerItem(Commands.CmdAddAccessory("CommButton"), this.btnSelectCommButton);
				_triggersAdded = true;
			}
		}
		private void RemoveTriggerItems() {
			Commands.RemoveTriggerItem(Commands.CmdAddAccessory("CommButton"), this.btnSelectCommButton);
			_triggersAdded = false;
		}

		#endregion

		#region AddAccessory

		private void btnSelectCommButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Hides the button again after each mouse release on it.
			CheckSelectCommButton();
		}

		private void CheckSelectCommButton() {
			btnSelectCommButton.Hide();
		}
		

		#endregion


		#region Copy
		private IProgramItem GetNewProgramItemToCopy(IProgramItem sourceItem) {
			ProgramItem progItem = new ProgramItem(sourceItem);

			// A Custom source with a nonzero ProgramId keeps the full copy. A Custom source with
			// id 0 is rebuilt from its Type and BaseType. Any other type becomes a Custom item
			// built on the source Type.
			if (progItem.Type != ProgramTypeBaseType.Custom || progItem.ProgramId == 0) {
				if (progItem.Type == ProgramTypeBaseType.Custom) {
					progItem = new ProgramItem(progItem.Type, progItem.BaseType);
				}
				else {
					progItem = new ProgramItem(ProgramTypeBaseType.Custom, progItem.Type); // neue leere Kopie
				}
			}
			// The copy has no slot, no program id and no variation until SetProgramItem places it.
			progItem.ProgramSelector = ProgramSelectorID.SelectorIDUnknown;
			progItem.SetProgramId(0);
			progItem.Variation = null;
			return progItem;
		}

		private void buttonCopy_Click(object sender, System.EventArgs e) {
			if (this.SelectedProgramPosition != ProgramSelectorID.SelectorIDUnknown) {
				IProgramManagerNode progMgrNode = FittingUtils.CurrentPatient.ProgramManagerNode;
				ProgramSelectorID originalSelector = this.SelectedProgramPosition;
				IProgramItem progItem = progMgrNode.GetProgramItem(originalSelector);

				ushort progLibNo = progItem.ProgramId;

				// When the selected slot is itself a pending copy, the stored program id is used
				// and its program node's item becomes the source.
				if (this.ProgramsToCopy.Keys.Contains(originalSelector)) {
					progLibNo = this.ProgramsToCopy[originalSelector];
					IProgramNode node = FittingUtils.CurrentFitting.GetProgramNode(progLibNo);
					progItem = node.ProgramItem;
				}

				ProgramSelectorID firstEmptyID = ProgramManagerTools.GetFirstEmptyProgramSelector(manualPrograms.SelectorIDs, progItem);

				// copy data to new ProgramItem
				ProgramItem newItem = (ProgramItem)GetNewProgramItemToCopy(progItem);


				if (progItem.Type == ProgramTypeBaseType.Custom && progItem.ProgramId != 0) {
					// Only Custom items with a program id record that id under the target slot, so
					// a later copy of that slot finds it again.
					this.ProgramsToCopy.Add(firstEmptyID, progLibNo);
				}
				// Records target to original, which IsDeletePossible reads to block deleting the
				// original.
				this.manualPrograms.OriginalsOfCopy.Add(firstEmptyID, originalSelector);
				manualPrograms.SetProgramItem(firstEmptyID, newItem);

				UpdateProgramSelection();
			}
		}
		#endregion

		#region Autopilot

		private bool HasAutoPilot {
			get {
				// A null current patient gives false; the manager is read from the patient
				// directly, not from _programMgr.
				if (FittingUtils.CurrentPatient != null) {
					return (FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems().Length > 0);
				}
				else {
					return false;
				}
			}
		}
		#endregion

		#region WindowsFormDesigner generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramStructureControl));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnSelectCommButton = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonUp = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonDown = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonDelete = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCustomization = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonCopy = new ZalleRo.AppPlatform.Gui.Button();
			this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.labelEasyFM = new ZalleRo.AppPlatform.Gui.Label();
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.panelMoveUpDown = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelAuto = new ZalleRo.AppPlatform.Gui.Label();
			this.labelEasyTC = new ZalleRo.AppPlatform.Gui.Label();
			this.labelP5 = new ZalleRo.AppPlatform.Gui.Label();
			this.labelP4 = new ZalleRo.AppPlatform.Gui.Label();
			this.labelP3 = new ZalleRo.AppPlatform.Gui.Label();
			this.labelP2 = new ZalleRo.AppPlatform.Gui.Label();
			this.labelP1 = new ZalleRo.AppPlatform.Gui.Label();
			this.autopilotControl = new ZalleRo.FittingApp.Fentanix.AutopilotControl();
			this.manualPrograms = new ZalleRo.FittingApp.Fentanix.ProgramItemList();
			this.easyPhone = new ZalleRo.FittingApp.Fentanix.ProgramItemList();
			this.easyFM = new ZalleRo.FittingApp.Fentanix.ProgramItemList();
			this.directionalListeningControl = new ZalleRo.FittingApp.Fentanix.DirectionalListeningControl();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
			this.captionPanel.SuspendLayout();
			this.flowLayoutPanel.SuspendLayout();
			this.panelMoveUpDown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.manualPrograms)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.easyPhone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.easyFM)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Selector_Auto.png");
			this.imageList.Images.SetKeyName(1, "Selector_P1.png");
			this.imageList.Images.SetKeyName(2, "Selector_P2.png");
			this.imageList.Images.SetKeyName(3, "Selector_P3.png");
			this.imageList.Images.SetKeyName(4, "Selector_P4.png");
			this.imageList.Images.SetKeyName(5, "Selector_P5.png");
			this.imageList.Images.SetKeyName(6, "Selector_EasyTC.png");
			this.imageList.Images.SetKeyName(7, "Selector_EasyFM.png");
			// 
			// toolTip
			// 
			this.toolTip.ShowAlways = true;
			// 
			// btnSelectCommButton
			// 
			resources.ApplyResources(this.btnSelectCommButton, "btnSelectCommButton");
			this.btnSelectCommButton.Name = "btnSelectCommButton";
			this.toolTip.SetToolTip(this.btnSelectCommButton, resources.GetString("btnSelectCommButton.ToolTip"));
			this.btnSelectCommButton.UseVisualStyleBackColor = true;
			this.btnSelectCommButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSelectCommButton_MouseUp);
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Name = "buttonUp";
			this.toolTip.SetToolTip(this.buttonUp, resources.GetString("buttonUp.ToolTip"));
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.Name = "buttonDown";
			this.toolTip.SetToolTip(this.buttonDown, resources.GetString("buttonDown.ToolTip"));
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.AllowDrop = true;
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.toolTip.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			this.buttonDelete.DragDrop += new System.Windows.Forms.DragEventHandler(this.buttonDelete_DragDrop);
			this.buttonDelete.DragEnter += new System.Windows.Forms.DragEventHandler(this.buttonDelete_DragEnter);
			// 
			// buttonCustomization
			// 
			resources.ApplyResources(this.buttonCustomization, "buttonCustomization");
			this.buttonCustomization.Name = "buttonCustomization";
			this.toolTip.SetToolTip(this.buttonCustomization, resources.GetString("buttonCustomization.ToolTip"));
			this.buttonCustomization.UseVisualStyleBackColor = true;
			this.buttonCustomization.Click += new System.EventHandler(this.buttonCustomization_Click);
			// 
			// buttonCopy
			// 
			resources.ApplyResources(this.buttonCopy, "buttonCopy");
			this.buttonCopy.Name = "buttonCopy";
			this.toolTip.SetToolTip(this.buttonCopy, resources.GetString("buttonCopy.ToolTip"));
			this.buttonCopy.UseVisualStyleBackColor = true;
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// captionPanel
			// 
			this.captionPanel.AllowDrop = true;
			this.captionPanel.ButtonImage = null;
			this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel.Controls.Add(this.labelEasyFM);
			this.captionPanel.Controls.Add(this.flowLayoutPanel);
			this.captionPanel.Controls.Add(this.buttonCopy);
			this.captionPanel.Controls.Add(this.panelMoveUpDown);
			this.captionPanel.Controls.Add(this.labelAuto);
			this.captionPanel.Controls.Add(this.labelEasyTC);
			this.captionPanel.Controls.Add(this.labelP5);
			this.captionPanel.Controls.Add(this.labelP4);
			this.captionPanel.Controls.Add(this.labelP3);
			this.captionPanel.Controls.Add(this.labelP2);
			this.captionPanel.Controls.Add(this.labelP1);
			this.captionPanel.Controls.Add(this.buttonDelete);
			this.captionPanel.Controls.Add(this.buttonCustomization);
			resources.ApplyResources(this.captionPanel, "captionPanel");
			this.captionPanel.Name = "captionPanel";
			this.captionPanel.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.All;
			this.captionPanel.TextHeight = 20;
			// 
			// labelEasyFM
			// 
			resources.ApplyResources(this.labelEasyFM, "labelEasyFM");
			this.labelEasyFM.ImageList = this.imageList;
			this.labelEasyFM.Name = "labelEasyFM";
			// 
			// flowLayoutPanel
			// 
			resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
			this.flowLayoutPanel.Controls.Add(this.autopilotControl);
			this.flowLayoutPanel.Controls.Add(this.manualPrograms);
			this.flowLayoutPanel.Controls.Add(this.easyPhone);
			this.flowLayoutPanel.Controls.Add(this.easyFM);
			this.flowLayoutPanel.Controls.Add(this.directionalListeningControl);
			this.flowLayoutPanel.Controls.Add(this.btnSelectCommButton);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			// 
			// panelMoveUpDown
			// 
			resources.ApplyResources(this.panelMoveUpDown, "panelMoveUpDown");
			this.panelMoveUpDown.Controls.Add(this.buttonUp);
			this.panelMoveUpDown.Controls.Add(this.buttonDown);
			this.panelMoveUpDown.Name = "panelMoveUpDown";
			this.panelMoveUpDown.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// labelAuto
			// 
			resources.ApplyResources(this.labelAuto, "labelAuto");
			this.labelAuto.ImageList = this.imageList;
			this.labelAuto.Name = "labelAuto";
			// 
			// labelEasyTC
			// 
			resources.ApplyResources(this.labelEasyTC, "labelEasyTC");
			this.labelEasyTC.ImageList = this.imageList;
			this.labelEasyTC.Name = "labelEasyTC";
			// 
			// labelP5
			// 
			resources.ApplyResources(this.labelP5, "labelP5");
			this.labelP5.ImageList = this.imageList;
			this.labelP5.Name = "labelP5";
			// 
			// labelP4
			// 
			resources.ApplyResources(this.labelP4, "labelP4");
			this.labelP4.ImageList = this.imageList;
			this.labelP4.Name = "labelP4";
			// 
			// labelP3
			// 
			resources.ApplyResources(this.labelP3, "labelP3");
			this.labelP3.ImageList = this.imageList;
			this.labelP3.Name = "labelP3";
			// 
			// labelP2
			// 
			this.labelP2.BorderSize = 0;
			resources.ApplyResources(this.labelP2, "labelP2");
			this.labelP2.ImageList = this.imageList;
			this.labelP2.Name = "labelP2";
			// 
			// labelP1
			// 
			resources.ApplyResources(this.labelP1, "labelP1");
			this.labelP1.ImageList = this.imageList;
			this.labelP1.Name = "labelP1";
			// 
			// autopilotControl
			// 
			resources.ApplyResources(this.autopilotControl, "autopilotControl");
			this.autopilotControl.MaximumSize = new System.Drawing.Size(287, 82);
			this.autopilotControl.MinimumSize = new System.Drawing.Size(287, 82);
			this.autopilotControl.Name = "autopilotControl";
			// 
			// manualPrograms
			// 
			this.manualPrograms.BackColor = System.Drawing.Color.Gray;
			this.manualPrograms.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.TopLeftRight;
			this.manualPrograms.ButtonImage = null;
			this.manualPrograms.CaptionInflateSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.manualPrograms, "manualPrograms");
			this.manualPrograms.MinimumSize = new System.Drawing.Size(272, 266);
			this.manualPrograms.Name = "manualPrograms";
			this.manualPrograms.NumberingForeColor = System.Drawing.Color.Gray;
			this.manualPrograms.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.All;
			this.manualPrograms.TextHeight = 20;
			// 
			// easyPhone
			// 
			this.easyPhone.BackColor = System.Drawing.Color.Gray;
			this.easyPhone.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.TopLeftRight;
			this.easyPhone.ButtonImage = null;
			this.easyPhone.CaptionInflateSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.easyPhone, "easyPhone");
			this.easyPhone.MinimumSize = new System.Drawing.Size(272, 70);
			this.easyPhone.Name = "easyPhone";
			this.easyPhone.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.All;
			this.easyPhone.TextHeight = 20;
			// 
			// easyFM
			// 
			this.easyFM.BackColor = System.Drawing.Color.Gray;
			this.easyFM.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.TopLeftRight;
			this.easyFM.ButtonImage = null;
			this.easyFM.CaptionInflateSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.easyFM, "easyFM");
			this.easyFM.MinimumSize = new System.Drawing.Size(272, 70);
			this.easyFM.Name = "easyFM";
			this.easyFM.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.All;
			this.easyFM.TextHeight = 20;
			// 
			// directionalListeningControl
			// 
			resources.ApplyResources(this.directionalListeningControl, "directionalListeningControl");
			this.directionalListeningControl.Name = "directionalListeningControl";
			// 
			// ProgramStructureControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.captionPanel);
			this.Name = "ProgramStructureControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
			this.captionPanel.ResumeLayout(false);
			this.flowLayoutPanel.ResumeLayout(false);
			this.panelMoveUpDown.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.manualPrograms)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.easyPhone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.easyFM)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
