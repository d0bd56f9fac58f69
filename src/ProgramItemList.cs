/*
 * Shows a vertical stack of ProgramItemControl children, one per program selector, for the current
 * patient's program manager, and lets the user select, reorder, insert, delete and toggle
 * programs, mostly by drag and drop. Init creates the children from a selector array; the array's
 * order fixes the layout and the index arithmetic used for moves. Changes are written through
 * ProgramManagerTools or the program manager, and the affected children are then reloaded from
 * fresh clones. Two sorted dictionaries hold per-selector copy bookkeeping and are remapped
 * whenever a program moves to another selector. Consumers learn of changes through the
 * ProgramSelectionChanged, SelectedProgramPositionChanged, UpdateProgramSelector and Customize
 * events, and DragForm must be assigned before any drag starts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Gui;

using ZalleRo.FittingApp.Fentanix.Reporting;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// EndInit from ISupportInitialize re-runs the layout, because InitControlsLayout returns early
	/// outside design mode while initialized is false.
	/// </summary>
	public class ProgramItemList : CaptionPanel, ISupportInitialize
	{
		public ProgramItemList()
		{
			// UserPaint is set so that OnPaint runs for this panel, which paints placeholder items
			// when no selectors have been given.
			SetStyle(ControlStyles.UserPaint, true);
		}

		#region property implementation
        private ZalleRo.AppPlatform.Facade.IProgramManagerNode _programMgr;
		/// <summary>
		/// Fetched lazily from the current patient and cached once it is non-null. While the
		/// patient has no program manager, the lookup repeats on every access and callers get null.
		/// </summary>
		private ZalleRo.AppPlatform.Facade.IProgramManagerNode ProgramManager
		{
			get 
			{
				if (_programMgr == null)
				{
                    _programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
				}
				return _programMgr;
			}
		}
        #endregion property implementation

        #region methods for manipulating list
        #region initializing methods
        /// <summary>
        /// Creates one child per selector in array order, lays them out, reloads every child with
        /// no selection, then hooks the children's events. Each call adds a new set of children
        /// without removing earlier ones, so it is meant to run once; the parameterless Init only
        /// reloads. The clone passed at creation is replaced by UpdateProgramItemControls straight
        /// afterwards.
        /// </summary>
        internal void Init(ProgramSelectorID[] selectors)
		{
			_selectorIDs = selectors;
			foreach (ProgramSelectorID curSelectorID in _selectorIDs)
			{
				AddProgramItemControl(curSelectorID, ProgramManager != null ? GetProgramItemClone(curSelectorID) : null);
			}

			InitControlsLayout();
			UpdateProgramItemControls(ProgramSelectorID.None);
			SubscribeForGuiEvents();
		}

		/// <summary>
		/// Reloads every child from the program manager and clears the selection, raising
		/// SelectedProgramPositionChanged if something had been selected.
		/// </summary>
		internal void Init()
		{
            UpdateProgramItemControls(ProgramSelectorID.None);
		}
		#endregion initializing methods
        #region Methods for updating program selection
        /// <summary>
        /// Only refreshes each child's independent flag; unlike UpdateProgramSelection it leaves
        /// Enabled untouched.
        /// </summary>
        public void UpdateIndependentFlags()
        {
            foreach (Control ctrl in this.Controls)
            {
                ProgramItemControl progItemCtrl = ctrl as ProgramItemControl;
                if (progItemCtrl != null)
                {
                    progItemCtrl.UpdateIndependentFlag();
                }
            }
        }
        /// <summary>
        /// Enables children in child order up to and including the first one that holds no program
        /// or the None program; every child after that one is disabled. Example: A, B, empty, C
        /// leaves A, B and the empty slot enabled and C disabled.
        /// </summary>
        internal void UpdateProgramSelection()
        {
            bool enabled = true;
            foreach (ProgramItemControl itemCtrl in this)
            {
                itemCtrl.UpdateIndependentFlag();
                itemCtrl.Enabled = enabled;
                if (itemCtrl.ProgramItem == null || itemCtrl.ProgramItem.IsNoneProgram)
                {
                    enabled = false;
                }
            }
        }
        #endregion Methods for updating program selection

        #region footprint methods
        /// <summary>
        /// Re-runs the layout after a font change so that positions and the panel size follow the
        /// children's current heights.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);
			InitControlsLayout();
		}

		/// <summary>
		/// Vertical centre of the whole list in the parent's coordinates, taken as the mean of the
		/// first and last item centres from GetMiddleY; -1 when there are no selectors. Example:
		/// centres 41 and 141 give 91.
		/// </summary>
		internal int MiddleY
		{
			get
			{
				if (_selectorIDs != null && _selectorIDs.Length > 0)
				{
					int topMiddle    = GetMiddleY(_selectorIDs[0]);
					int bottomMiddle = GetMiddleY(_selectorIDs[_selectorIDs.Length - 1]);

					return (topMiddle + bottomMiddle) / 2;
				}
				return -1;
			}
		}

		internal ProgramSelectorID[] SelectorIDs
		{
			get
			{
				return _selectorIDs;
			}
		}

		/// <summary>
		/// Converts the item's centre to the parent's coordinates by adding this panel's Top, plus
		/// one pixel. Example: Top 10 and an item spanning 20 to 40 give 10 + 30 + 1 = 41. Returns
		/// -1 when no child carries the selector.
		/// </summary>
		internal int GetMiddleY(ProgramSelectorID selectorID)
		{
			ProgramItemControl itemControl = GetProgramItemControl(selectorID);
			if (itemControl != null)
			{
				return Top + (itemControl.Top + itemControl.Bottom) / 2 + 1;
			}
			
			return -1;
		}

		/// <summary>
		/// Copy count per selector. The sorted dictionary itself is returned, so callers' edits
		/// change this list's bookkeeping directly; MoveCopyListSelector rekeys it on every move.
		/// </summary>
		internal IDictionary<ProgramSelectorID, ushort> ProgramsToCopy 
		{
			get 
			{
				return _programsToCopy;
			}
		}

		/// <summary>
		/// Maps each copy's selector to the selector of its original. MoveOriginalListSelector
		/// rewrites both sides of every pair whenever programs shift.
		/// </summary>
		internal IDictionary<ProgramSelectorID, ProgramSelectorID> OriginalsOfCopy 
		{
			get 
			{
				return _originalsOfCopy;
			}
		}
		#endregion footprint methods

		#region ProgramManager methods
		/// <summary>
		/// Returns null instead of calling into a missing manager, so children can be created
		/// before a patient's manager exists.
		/// </summary>
		private IProgramItem GetProgramItemClone(ProgramSelectorID selector)
		{
			if (ProgramManager != null)
			{
				return ProgramManager.GetProgramItemClone(selector);
			}
			return null;
		}

		/// <summary>
		/// Gives each child a fresh clone from the manager, so changes made through
		/// ProgramManagerTools become visible. It then selects the given selector and notifies
		/// listeners if the selection changed; with None it clears the selection. The control
		/// lookup result is used directly, so every selector needs a child, which Init ensures.
		/// </summary>
		private void UpdateProgramItemControls(ProgramSelectorID selector)
		{
			if (_selectorIDs != null)
			{
				for (int i = 0; i < _selectorIDs.Length; i++)
				{
					GetProgramItemControl(_selectorIDs[i]).ProgramItem = GetProgramItemClone(_selectorIDs[i]);
				}
			}
			SetSelectedProgramPosition(selector, true);
		}

		#endregion ProgramManager methods

		#region Moving/Copying with drag and drop
		#region methods for IEnumerable
		/// <summary>
		/// Yields only the ProgramItemControl children, in Controls order, and skips any other
		/// child. Every foreach over the list itself goes through this method.
		/// </summary>
		public IEnumerator<ProgramItemControl> GetEnumerator()
		{
			foreach (Control ctrl in Controls)
			{
				ProgramItemControl progItemCtrl = ctrl as ProgramItemControl;
				if (progItemCtrl != null)
				{
					yield return progItemCtrl;
				}
			}
		}
		#endregion methods for IEnumerable

		#region methods invoked by events
		/// <summary>
		/// Lets each child mark itself for whether the dragged program may be dropped on it, then
		/// removes any insertion marker. The selected position is cleared only in the field,
		/// without resetting child states or raising SelectedProgramPositionChanged.
		/// </summary>
		internal void MarkDropPossible(IProgramItem progItem)
		{
			foreach (ProgramItemControl itemControl in this)
			{
				itemControl.MarkDropPossible(progItem);
			}
			MoveTargetIndex = -1;
			_selectedProgramPosition = ProgramSelectorID.None;
		}

		/// <summary>
		/// Marks only the child that GetTargetSelectorID picks for a copy and unmarks all others;
		/// with no target, every mark is cleared.
		/// </summary>
		internal void MarkCopyPossible(IProgramItem progItem)
		{
			ProgramSelectorID targetSelectorID = GetTargetSelectorID(progItem);
			foreach (ProgramItemControl itemControl in this)
			{
				itemControl.Marked = targetSelectorID == itemControl.SelectorID;
			}
		}

		/// <summary>
		/// Places the program in the slot chosen by GetTargetSelectorID and does nothing when no
		/// slot is found.
		/// </summary>
		internal void SetProgramItem(IProgramItem progItem)
		{
			ProgramSelectorID targetSelectorID = GetTargetSelectorID(progItem);
			if (targetSelectorID != ProgramSelectorID.None)
			{
				SetProgramItem(targetSelectorID, progItem);
			}
		}

		/// <summary>
		/// Null and None programs never get a target. With several selectors, the slot is the first
		/// empty one reported by ProgramManagerTools for this program; with exactly one, that
		/// selector is used only if the program is allowed there; with no selectors the result
		/// stays None.
		/// </summary>
		private ProgramSelectorID GetTargetSelectorID(IProgramItem progItem)
		{
			ProgramSelectorID targetSelectorID = ProgramSelectorID.None;
			if (progItem != null && !progItem.IsNoneProgram)
			{
				if (_selectorIDs != null)
				{
					if (_selectorIDs.Length > 1)
					{
						targetSelectorID = ProgramManagerTools.GetFirstEmptyProgramSelector(_selectorIDs, progItem);
					}
					else if (_selectorIDs.Length == 1 && ProgramManagerTools.IsProgramItemAllowed(_selectorIDs[0], progItem, true))
					{
						targetSelectorID = _selectorIDs[0];
					}
				}
			}

			return targetSelectorID;
		}
        /// <summary>
        /// Before the manager deletes, the copy bookkeeping is shifted as if the deleted program
        /// moved to the last selector, so later entries move up one place; whatever then sits on
        /// the last selector is dropped. Example with selectors 0 to 3, deleting 1: the counts at 2
        /// and 3 move to 1 and 2, and the count of 1 lands on 3 and is removed. Afterwards all
        /// children reload with no selection and ProgramSelectionChanged is raised.
        /// </summary>
        public void DeleteProgramItem(ProgramSelectorID selectorID)
        {
            MoveCopyAndOriginalListSelector(_selectorIDs[SelectorIDs.Length - 1], selectorID);
            if (_programsToCopy.ContainsKey(_selectorIDs[SelectorIDs.Length - 1]))
            {
                _programsToCopy.Remove(_selectorIDs[SelectorIDs.Length - 1]);
            }

            if (_originalsOfCopy.ContainsKey(_selectorIDs[SelectorIDs.Length - 1]))
            {
                _originalsOfCopy.Remove(_selectorIDs[SelectorIDs.Length - 1]);
            }

            ProgramManagerTools.DeleteProgramItem(selectorID);
            UpdateProgramItemControls(ProgramSelectorID.None);
            OnProgramSelectionChanged(new EventArgs());
        }
        #region Moving methods

        /// <summary>
        /// Swaps the two programs in the manager and reloads just those two children. It then
        /// selects the second selector with notification, so the selection follows the moved
        /// program.
        /// </summary>
        private void SwapPrograms(ProgramSelectorID selector1, ProgramSelectorID selector2)
		{
			ProgramManager.SwapPrograms(selector1, selector2);

            GetProgramItemControl(selector1).ProgramItem = ProgramManager.GetProgramItemClone(selector1);
            GetProgramItemControl(selector2).ProgramItem = ProgramManager.GetProgramItemClone(selector2);

            SetSelectedProgramPosition(selector2, true);
		}

		/// <summary>
		/// Moves the selected program up one slot: the bookkeeping is remapped first with the
		/// previous slot as target, then the programs are swapped. Nothing happens when nothing is
		/// selected (index -1) or when the first slot is selected.
		/// </summary>
		internal void MoveUp()
		{
			int selectedPosition = Array.IndexOf(_selectorIDs, SelectedProgramPosition);
            if (selectedPosition > 0 && selectedPosition < _selectorIDs.Length)
            {
                MoveCopyAndOriginalListSelector(_selectorIDs[selectedPosition - 1], SelectedProgramPosition);
                SwapPrograms(SelectedProgramPosition, _selectorIDs[selectedPosition - 1]);
            }           
		}

		/// <summary>
		/// Mirror of MoveUp. The bounds check stops at the last slot, and an empty selection gives
		/// index -1 and no move.
		/// </summary>
		internal void MoveDown()
		{
			int selectedPosition = Array.IndexOf(_selectorIDs, SelectedProgramPosition);
            if (selectedPosition >= 0 && selectedPosition < _selectorIDs.Length - 1)
            {
                MoveCopyAndOriginalListSelector(_selectorIDs[selectedPosition + 1], SelectedProgramPosition);
                SwapPrograms(SelectedProgramPosition, _selectorIDs[selectedPosition + 1]);
            }
		}
        #endregion Moving methods

        #endregion methods invoked by events

		#endregion Moving/Copying with drag and drop

		#region methods for handling ProgramItemControls

		#region connecting/disconnecting events
		/// <summary>
		/// Hooks this list's handlers to every existing child; Init calls it after the children
		/// have been created.
		/// </summary>
		private void SubscribeForGuiEvents()
		{
			foreach (ProgramItemControl itemControl in this)
			{
				itemControl.DragStart            += new DragStartEventHandler(DragStartNotification);
				itemControl.DropProgramItem      += new DragDropEventHandler(DropProgramItemNotification);
				itemControl.QueryContinueDrag    += new QueryContinueDragEventHandler(QueryContinueDragNotification);           
				itemControl.SelectionChanged     += new EventHandler(SelectionChangedNotification);
                itemControl.ChangeProgramDependency += new EventHandler(ChangeProgramDependencyNotification);
                itemControl.Customize            += new EventHandler(CustomizeNotification);
            }
		}

		/// <summary>
		/// Detaches the drag, drop, selection and customize handlers from the children; Dispose
		/// calls it.
		/// </summary>
		private void UnsubscribeFromGuiEvents()
		{
			foreach (ProgramItemControl itemControl in this)
			{
				itemControl.DragStart			-= new DragStartEventHandler(DragStartNotification);
				itemControl.DropProgramItem		-= new DragDropEventHandler(DropProgramItemNotification);
				itemControl.QueryContinueDrag	-= new QueryContinueDragEventHandler(QueryContinueDragNotification);
				itemControl.SelectionChanged	-= new EventHandler(SelectionChangedNotification);
                itemControl.Customize           -= new EventHandler(CustomizeNotification);
            }
		}
		#endregion connecting/disconnecting events

		/// <summary>
		/// Creates the child for one selector and passes IsInsertAllowed as the callback the child
		/// uses to ask whether a dragged program may go before or after it. Tag stores the
		/// selector, which GetProgramItemControl matches on. The width is capped at the panel's
		/// current width.
		/// </summary>
		private void AddProgramItemControl(ProgramSelectorID selector, IProgramItem programItem)
		{
			ProgramItemControl c = new ProgramItemControl();
			c.AllowDrop = true;
			c.Init(selector, programItem, new ProgramItemControl.IsInsertItemAllowed(IsInsertAllowed));
			c.Width = Math.Min(Width, c.Width);
			c.Tag = selector;
            Controls.Add(c);
		}

		/// <summary>
		/// Besides answering, this positions the insertion marker. For an allowed insert on an
		/// occupied slot, the gap index is the slot's index, or one more when inserting after;
		/// inserting after index 1 gives gap 2. An allowed insert on an empty slot leaves the
		/// marker unchanged, and a refused insert clears it.
		/// </summary>
		internal bool IsInsertAllowed(IProgramItem progItem, ProgramSelectorID selectorTo, bool before)
		{
			if (ProgramManagerTools.IsInsertItemAllowed(progItem, selectorTo, before, IsNairobiDBugFix))
			{
				if (!IsEmpty(selectorTo))
				{
					MoveTargetIndex = before
					                  ? Array.IndexOf(_selectorIDs, selectorTo)
					                  : Array.IndexOf(_selectorIDs, selectorTo) + 1;
				}
				return true;
			}
			MoveTargetIndex = -1;
			return false;
		}

		/// <summary>
		/// Index of the gap that shows the insertion marker, where gap k lies between children k-1
		/// and k; -1 means none. A new value first clears the two children beside the old gap, then
		/// marks child k-1 as after and child k as before. Example: gap 2 marks child 1 after and
		/// child 2 before. Setting the same value again does nothing.
		/// </summary>
		private int MoveTargetIndex
		{
			get
			{
                return _moveTargetIndex;
			}
			set
			{
				if (value != _moveTargetIndex)
				{
					if (_moveTargetIndex != -1)
					{
						SetMoveTarget(_moveTargetIndex - 1, ProgramItemControl.MoveTargetSide.none);
						SetMoveTarget(_moveTargetIndex, ProgramItemControl.MoveTargetSide.none);
					}
					_moveTargetIndex = value;
					if (_moveTargetIndex != -1)
					{
						SetMoveTarget(_moveTargetIndex - 1, ProgramItemControl.MoveTargetSide.after);
						SetMoveTarget(_moveTargetIndex, ProgramItemControl.MoveTargetSide.before);
					}
        
				}
			}
		}

		/// <summary>
		/// Out-of-range indices are ignored, so gap 0 marks only the first child and a gap equal to
		/// the length marks only the last.
		/// </summary>
		private void SetMoveTarget(int targetIndex, ProgramItemControl.MoveTargetSide moveTargetSide)
		{
			if (targetIndex >= 0 && targetIndex < _selectorIDs.Length)
			{
				GetProgramItemControl(_selectorIDs[targetIndex]).MoveTarget = moveTargetSide;
			}
		}
		
		/// <summary>
		/// Removes and disposes the child for the selector; an unknown selector is ignored.
		/// </summary>
		private void RemoveProgramItemControl(ProgramSelectorID selector)
		{
			ProgramItemControl itemControl = GetProgramItemControl(selector);
			if (itemControl != null)
			{
				Controls.Remove(itemControl);
				itemControl.Dispose();
				itemControl = null;
			}
		}
		
		/// <summary>
		/// Stacks the children in selector order, starting one pixel below the caption, each
		/// BorderSize below the previous and BorderSize from the left. The panel is then sized to
		/// the widest child plus a border on each side and to the final position in height, and
		/// that size is also set as the minimum size. Example: caption bottom 19, child heights 30
		/// and border 2 place the children at 20, 52 and 84. Does nothing before initialization
		/// outside design mode, and nothing without selectors.
		/// </summary>
		private void InitControlsLayout()
		{
            if(!initialized && !DesignMode)
            {
                return;
            }
            if (_selectorIDs != null)
			{
				int curPos = CaptionRectangle.Bottom + 1;
				int maxWidth = 0;
				for (int i = 0; i < _selectorIDs.Length; i++)
				{
					ProgramItemControl itemControl = GetProgramItemControl(_selectorIDs[i]);

					itemControl.Left = BorderSize;
					itemControl.Top = curPos;
					curPos += itemControl.Height + BorderSize;
					maxWidth = maxWidth < itemControl.Width ? itemControl.Width : maxWidth;
				}
				Size size = new Size(maxWidth + 2 * BorderSize, curPos);

				MinimumSize = size;
				Size = size;
			}	
		}
        #region Scaling
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);

            // Let's do the children controls explicitly here:
            foreach (Control control in this.Controls)
                control.Scale(factor);
            // Let's do a new layout, after all is resized:
            InitControlsLayout();
        }
        #endregion Scaling
        #endregion support for CaptionPanel
        /// <summary>
        /// Keeps the framework from scaling the children, because ScaleControl scales each one
        /// itself before re-running the layout.
        /// </summary>
        protected override bool ScaleChildren
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Linear search on the selector stored in Tag; returns null when nothing matches. Callers
        /// that use the result directly rely on every selector in _selectorIDs having a child.
        /// </summary>
        internal ProgramItemControl GetProgramItemControl(ProgramSelectorID selector)
		{
			foreach (ProgramItemControl itemControl in this)
			{
				if ((ProgramSelectorID)itemControl.Tag == selector)
				{
					return itemControl;
				}
			}
			
			return null;
		}
        #endregion methods for handling ProgramItemControls

        #region methods for setting/getting program items
        /// <summary>
        /// Reads the live item, not a clone. It is virtual, so a derived list's override also
        /// decides what IsEmpty sees.
        /// </summary>
        protected virtual IProgramItem GetProgramItem(ProgramSelectorID selector)
        {
            return ProgramManager.GetProgramItem(selector);
        }
        /// <summary>
        /// Writes the item through ProgramManagerTools, reloads that one child from a fresh clone
        /// and raises ProgramSelectionChanged. Selection and enabled states are not touched here.
        /// </summary>
        public void SetProgramItem(ProgramSelectorID selector, IProgramItem item)
		{
			ProgramManagerTools.SetProgramItem(selector, item);
            GetProgramItemControl(selector).ProgramItem = GetProgramItemClone(selector);
            OnProgramSelectionChanged(new EventArgs());
		}
		#endregion methods for setting/getting program items

		#region events
		#region selection
		public event EventHandler ProgramSelectionChanged;

		private void OnProgramSelectionChanged(EventArgs e)
		{
			if (ProgramSelectionChanged != null)
			{
				ProgramSelectionChanged(this, e);
			}
		}

        /// <summary>
        /// The setter updates the children's states but raises no SelectedProgramPositionChanged.
        /// </summary>
        internal ProgramSelectorID SelectedProgramPosition
        {
            get
            {
                return _selectedProgramPosition;
            }
            set
            {
                SetSelectedProgramPosition(value, false);
            }
        }
		/// <summary>
		/// Resets every child's state even when the selection is unchanged: Selected for the
		/// matching selector, Undef for the rest. The field and the event change only when the
		/// selector differs. Passing None leaves every child Undef.
		/// </summary>
		private void SetSelectedProgramPosition(ProgramSelectorID selector, bool notify)
		{
			foreach (ProgramItemControl itemControl in this)
			{
				itemControl.ResetState(itemControl.SelectorID == selector ? ControlState.Selected : ControlState.Undef);
			}
			if (_selectedProgramPosition != selector)
			{
                _selectedProgramPosition = selector;
                if (notify)
				{
					OnSelectedProgramPositionChanged(new EventArgs());
				}
			}
		}

		public event EventHandler SelectedProgramPositionChanged;

		private void OnSelectedProgramPositionChanged(EventArgs e)
		{
			if (SelectedProgramPositionChanged != null)
			{
				SelectedProgramPositionChanged(this, e);
			}
		}
		/// <summary>
		/// Follows the child's own state: a selected child becomes the list's selection, a
		/// deselected one clears it, and listeners are notified either way.
		/// </summary>
		private void SelectionChangedNotification(object sender, EventArgs e)
		{
			ProgramItemControl t = sender as ProgramItemControl;
			if (t != null)
			{
				SetSelectedProgramPosition(t.IsSelected ? t.SelectorID : ProgramSelectorID.None, true);
			}
		}
		#endregion  selection
        #region handling program dependency

        /// <summary>
        /// After the toggle, the slot's copy count is removed from ProgramsToCopy.
        /// </summary>
        private void ChangeProgramDependencyNotification(object sender, EventArgs e)
        {
            ProgramItemControl t = sender as ProgramItemControl;
            if (t != null)
            {
                ChangeProgramDependency(t.ProgramItem);
                _programsToCopy.Remove(t.ProgramItem.ProgramSelector);
            }
        }

        /// <summary>
        /// Toggles a program's dependency. An Independent item becomes an item with its base type
        /// and type RM; any other item becomes Independent with its former type as base. The header
        /// and description customised under the old item's key are read before the change and moved
        /// to the new item's key afterwards, because that key is derived from the item. Null and
        /// None programs are ignored.
        /// </summary>
        public void ChangeProgramDependency(IProgramItem programItem)
        {
            if (programItem != null && !programItem.IsNoneProgram)
            {
                ItemCustomization oldCustomization = GetItemCustomization(programItem);

                ProgramItem newItem = programItem.Type == ProgramTypeBaseType.Independent
                    ? new ProgramItem(programItem.BaseType, ProgramTypeBaseType.RM)
                    : new ProgramItem(ProgramTypeBaseType.Independent, programItem.Type);

                ProgramManagerTools.SetProgramItem(programItem.ProgramSelector, newItem);
                IProgramItem newProgItem = GetProgramItemClone(programItem.ProgramSelector);
                if (!oldCustomization.IsEmpty)
                {
                    MoveItemCustomization(newProgItem, oldCustomization);
                }
                GetProgramItemControl(programItem.ProgramSelector).ProgramItem = newProgItem;
                OnProgramSelectionChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Moves the header and description from the old keys to keys built from the new item, in
        /// the invariant culture under the fitting application's dictionary, then commits. A part
        /// that is null is left where it is, and the picture id is not moved.
        /// </summary>
        private void MoveItemCustomization(IProgramItem newProgItem, ItemCustomization itemCustomization)
        {
            const DictionaryOwner dictOwner = DictionaryOwner.FittingApplication;
            System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;

            ICustomResources customResources = iPfgReporting.GetCustomisableParagraphs(dictOwner);

            string newHeaderKey = GuiStrings.GetProgramItemKey(newProgItem, false, true);
            if (itemCustomization.Header != null)
            {
                customResources.RemoveResource(itemCustomization.HeaderKey, dictOwner, cultureInfo);
                customResources.SetResource(newHeaderKey, itemCustomization.Header, dictOwner, cultureInfo);
            }

            if (itemCustomization.Description != null)
            {
                customResources.RemoveResource(iPfgReportBuilderBase.GetDescriptionKey(itemCustomization.HeaderKey), dictOwner, cultureInfo);
                customResources.SetResource(iPfgReportBuilderBase.GetDescriptionKey(newHeaderKey), itemCustomization.Description, dictOwner, cultureInfo);
            }

            customResources.CommitChanges();
        }

        /// <summary>
        /// Reads the header, description and picture id stored under keys derived from the item's
        /// program key, using the invariant culture.
        /// </summary>
        private ItemCustomization GetItemCustomization(IProgramItem progItem)
        {
            const DictionaryOwner dictOwner = DictionaryOwner.FittingApplication;
            ICustomResources customResources = iPfgReporting.GetCustomisableParagraphs(dictOwner);
            System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;

            string headerKey = GuiStrings.GetProgramItemKey(progItem, false, true);
            string descriptionKey = iPfgReportBuilderBase.GetDescriptionKey(headerKey);
            string pictureKey = iPfgReportBuilderBase.GetPictureKey(headerKey);

            string header = customResources.GetStringExplicit(headerKey, dictOwner, cultureInfo);
            string description = customResources.GetStringExplicit(descriptionKey, dictOwner, cultureInfo);
            string pictureId = customResources.GetStringExplicit(pictureKey, dictOwner, cultureInfo);

            return new ItemCustomization(headerKey, header, description, pictureId);
        }
        /// <summary>
        /// Snapshot of one item's report customisation, together with the header key it was read
        /// under, which MoveItemCustomization needs in order to remove the old entries.
        /// </summary>
        private struct ItemCustomization
        {
            private string _headerKey;
            private string _header;
            private string _description;
            private string _pictureId;

            internal ItemCustomization(string headerKey, string header, string description, string pictureId)
            {
                this._headerKey = headerKey;
                this._header = header;
                this._description = description;
                this._pictureId = pictureId;
            }
            internal string HeaderKey
            {
                get
                {
                    return this._headerKey;
                }
            }
            internal string Header
            {
                get
                {
                    return this._header;
                }
            }
            internal string Description
            {
                get
                {
                    return this._description;
                }
            }
            internal string PictureId
            {
                get
                {
                    return this._pictureId;
                }
            }
            /// <summary>
            /// True when neither header nor description is set. The picture id is not considered,
            /// so a customisation with only a picture counts as empty.
            /// </summary>
            internal bool IsEmpty
            {
                get
                {
                    return this._header == null && this._description == null;
                }
            }
        }
        #endregion handling program dependency
        #region handling Custom Description
        /// <summary>
        /// Raised when any child asks for customisation; the list forwards it with itself as
        /// sender.
        /// </summary>
        internal event EventHandler Customize;
        private void OnCustomize(EventArgs e)
        {
            if (Customize != null)
            {
                Customize(this, e);
            }
        }
        private void CustomizeNotification(object sender, EventArgs e)
        {
            OnCustomize(e);
        }
        #endregion handling Custom Description
        #endregion events
        #region iPfgReporting (for footprint, restricted type of program)
        private iPfgReporting _iPfgReporting;
        /// <summary>
        /// Created on first use and kept for the life of the control.
        /// </summary>
        private iPfgReporting iPfgReporting
        {
            get
            {
                if (_iPfgReporting == null)
                {
                    _iPfgReporting = new iPfgReporting();
                }
                return _iPfgReporting;
            }
        }
        #endregion iPfgReporting (for footprint, restricted type of program)
        /// <summary>
        /// Before Init has set selectors, the panel paints placeholder items in place of real
        /// children.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_selectorIDs == null)
            {
                OnPaintDummy(e);
            }
        }

        /// <summary>
        /// Renders a newly created default ProgramItemControl to a bitmap and tiles it down the
        /// panel from just below the caption. Each step is the bitmap height plus BorderSize, and
        /// tiling stops once the panel height is reached.
        /// </summary>
        private void OnPaintDummy(PaintEventArgs e)
        {
            ProgramItemControl itemControl = new ProgramItemControl();
            Bitmap bitmap = itemControl.AsBitmap;
            Point curPosition = new Point(BorderSize, CaptionRectangle.Bottom + 1);
            while (curPosition.Y < Height)
            {
                e.Graphics.DrawImage(bitmap, curPosition);
                curPosition.Y += bitmap.Height + BorderSize;
            }
        }
        #region drag and drop
        /// <summary>
        /// Hidden from the property grid. It must be assigned before a drag starts, because the
        /// drag handlers use it without a null check.
        /// </summary>
        [Browsable(false)]
        internal DragForm DragForm
        {
            get
            {
                return _df;
            }
            set
            {
                _df = value;
            }
        }

        /// <summary>
        /// Runs repeatedly while a drag is in progress. On drop or cancel it clears the selection
        /// and the insertion marker and hides the drag form. Otherwise it drops a stale marker and
        /// moves the drag form to the cursor.
        /// </summary>
        private void QueryContinueDragNotification(object sender, QueryContinueDragEventArgs e)
        {
            ProgramItemControl progCtrl = sender as ProgramItemControl;
            if (progCtrl != null)
            {
                if (e.Action == DragAction.Cancel || e.Action == DragAction.Drop)
                {
                    SetSelectedProgramPosition(ProgramSelectorID.None, true);
                    MoveTargetIndex = -1;
                    DragForm.Hide();
                }
                else
                {
                    if (MoveTargetIndex != -1)
                    {
                        CheckMoveTargetIndex();
                    }
                    DragForm.UpdateLocation(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Keeps the marker only while the cursor, converted to client coordinates, is over a child
        /// that currently shows one. Over empty space or over an unmarked child, the marker is
        /// cleared.
        /// </summary>
        private void CheckMoveTargetIndex()
        {
            Control curCtrl = GetChildAtPoint(PointToClient(Cursor.Position));
            if (curCtrl != null)
            {
                ProgramItemControl itemControl = curCtrl as ProgramItemControl;
                if (itemControl != null && itemControl.MoveTarget != ProgramItemControl.MoveTargetSide.none)
                {
                    return;
                }
            }
            MoveTargetIndex = -1;
        }

        /// <summary>
        /// There are two cases. A dragged program without a selector, dropped where e.IsEmpty, is
        /// written to that slot if allowed. Anything else is inserted through ProgramManagerTools,
        /// which returns the selector where it lands, or None. After a successful insert, the copy
        /// bookkeeping moves from the program's old selector to its new one, listeners are told,
        /// the list reloads with the new slot selected, and UpdateProgramSelector fires if the old
        /// selector is not in this list. The marker is cleared in every case.
        /// </summary>
        private void DropProgramItemNotification(object sender, DragDropEventArgs e)
        {
            ProgramItemControl progCtrl = sender as ProgramItemControl;
            if (progCtrl != null)
            {
                if (e.ProgramItemInfo.ProgramItem.ProgramSelector == ProgramSelectorID.None && e.IsEmpty)
                {
                    if (ProgramManagerTools.IsProgramItemAllowed(e.SelectorID, e.ProgramItemInfo.ProgramItem, true))
                    {
                        SetProgramItem(e.SelectorID, e.ProgramItemInfo.ProgramItem);
                        UpdateProgramItemControls(e.SelectorID);
                        UpdateProgramSelection();
                    }
                }
                else
                {
                    ProgramSelectorID selectedProgSel = ProgramManagerTools.InsertProgramItem(e.ProgramItemInfo.ProgramItem, e.SelectorID, e.InsertBefore, IsNairobiDBugFix);
                    if (selectedProgSel != ProgramSelectorID.None)
                    {
                        MoveCopyAndOriginalListSelector(selectedProgSel, e.ProgramItemInfo.ProgramItem.ProgramSelector);
                        OnProgramSelectionChanged(EventArgs.Empty);
                        UpdateProgramItemControls(selectedProgSel);
                        DoUpdateProgramSelector(e.ProgramItemInfo.ProgramItem.ProgramSelector);
                        
                        UpdateProgramSelection();
                    }
                }

                MoveTargetIndex = -1;
            }
        }

        /// <summary>
        /// Applies one move from source to target to both bookkeeping dictionaries.
        /// </summary>
        private void MoveCopyAndOriginalListSelector(ProgramSelectorID target, ProgramSelectorID source)
        {
            MoveCopyListSelector(target, source);
            MoveOriginalListSelector(target, source);
        }

        /// <summary>
        /// Rekeys copy counts for a program moving from source to target, treating selectors as
        /// consecutive integers. The source's count is taken out. When target is lower, keys from
        /// target to source shift up by one; otherwise keys from source to target shift down by
        /// one. The source's count is then stored at target. Example: target 1 and source 3 turn
        /// counts at 1 and 2 into counts at 2 and 3, and the count of 3 moves to 1.
        /// </summary>
        private void MoveCopyListSelector(ProgramSelectorID target, ProgramSelectorID source)
        {
            bool moveForward = (int)target < (int)source;

            bool containsSourceProgSel = _programsToCopy.ContainsKey(source);
            ushort sourceCopyTimes = 0;
            if (containsSourceProgSel)
            {
                sourceCopyTimes = _programsToCopy[source];
                _programsToCopy.Remove(source);
            }

            // Keys and Values of a sorted dictionary enumerate in the same key order, so index i
            // pairs each key with its count while the cleared dictionary is refilled.
            ProgramSelectorID[] progSels = new ProgramSelectorID[_programsToCopy.Count];
            ushort[] copyTimes = new ushort[_programsToCopy.Count];

            _programsToCopy.Values.CopyTo(copyTimes, 0);
            _programsToCopy.Keys.CopyTo(progSels, 0);
            _programsToCopy.Clear();

            int i = 0;
            foreach (ProgramSelectorID curProgSel in progSels)
            {
                ProgramSelectorID prog = curProgSel;
                if (moveForward)
                {
                    if ((int)curProgSel >= (int)target && (int)curProgSel <= (int)source)
                    {
                        prog = (ProgramSelectorID)((int)curProgSel + 1);
                    }
                }
                else
                {
                    if ((int)curProgSel >= (int)source && (int)curProgSel <= (int)target)
                    {
                        prog = (ProgramSelectorID)((int)curProgSel - 1);
                    }
                }
                _programsToCopy.Add(prog, copyTimes[i]);
                i++;
            }
            if (containsSourceProgSel)
            {
                _programsToCopy.Add(target, sourceCopyTimes);
            }
        }

        /// <summary>
        /// Rewrites copy-to-original pairs for a move from source to target. A map over all of
        /// _selectorIDs is built first: source goes to target, selectors between them step one
        /// place toward the source's old position, and the rest map to themselves. Example: source
        /// 1, target 3 maps 1 to 3, 2 to 1 and 3 to 2. Each pair's key and value are then looked up
        /// in that map, so both must be in _selectorIDs or the indexer throws. Nothing happens when
        /// source equals target.
        /// </summary>
        private void MoveOriginalListSelector(ProgramSelectorID target, ProgramSelectorID source)
        {
            if (target != source)
            {
                Dictionary<ProgramSelectorID, ProgramSelectorID> changedProgramsSel = new Dictionary<ProgramSelectorID, ProgramSelectorID>();
                bool moveForward = (int)target > (int)source;
                foreach (ProgramSelectorID curProgSel in _selectorIDs)
                {
                    if (moveForward)
                    {
                        if ((int)curProgSel <= (int)target && (int)curProgSel > (int)source)
                        {
                            changedProgramsSel.Add(curProgSel, curProgSel - 1);
                        }
                        else if (curProgSel != source)
                        {
                            changedProgramsSel.Add(curProgSel, curProgSel);
                        }
                    }
                    else
                    {
                        if ((int)curProgSel >= (int)target && (int)curProgSel < (int)source)
                        {
                            changedProgramsSel.Add(curProgSel, curProgSel + 1);
                        }
                        else if (curProgSel != source)
                        {
                            changedProgramsSel.Add(curProgSel, curProgSel);
                        }
                    }
                    if (curProgSel == source)
                    {
                        changedProgramsSel.Add(curProgSel, target);
                    }
                }
                ProgramSelectorID[] progSels = new ProgramSelectorID[_originalsOfCopy.Count];
                ProgramSelectorID[] oldProgSels = new ProgramSelectorID[_originalsOfCopy.Count];

                _originalsOfCopy.Values.CopyTo(oldProgSels, 0);
                _originalsOfCopy.Keys.CopyTo(progSels, 0);
                _originalsOfCopy.Clear();

                int i = 0;
                foreach (ProgramSelectorID curProgSel in progSels)
                {
                    ProgramSelectorID prog = changedProgramsSel[curProgSel];
                    ProgramSelectorID oldProg = changedProgramsSel[oldProgSels[i]];
                    _originalsOfCopy.Add(prog, oldProg);
                    i++;
                }
            }
        }
        
        /// <summary>
        /// Programmatic counterpart of a drop. A program without a selector is written to the given
        /// slot if allowed; any other program is inserted before or after that slot. Unlike a drop,
        /// the insert path neither remaps the copy bookkeeping nor raises ProgramSelectionChanged.
        /// Null programs are ignored.
        /// </summary>
        public void AddProgramItem(ProgramSelectorID selectorID, IProgramItem programItem, bool insertBefore)
        {
            if (programItem != null)
            {
                if (programItem.ProgramSelector == ProgramSelectorID.None)
                {
                    if (ProgramManagerTools.IsProgramItemAllowed(selectorID, programItem, true))
                    {
                        SetProgramItem(selectorID, programItem);
                        UpdateProgramItemControls(selectorID);
                        UpdateProgramSelection();
                    }
                }
                else
                {
                    ProgramSelectorID selectedProgSel = ProgramManagerTools.InsertProgramItem(programItem, selectorID, insertBefore, IsNairobiDBugFix);
                    if (selectedProgSel != ProgramSelectorID.None)
                    {
                        UpdateProgramItemControls(selectedProgSel);
                        DoUpdateProgramSelector(programItem.ProgramSelector);
                        UpdateProgramSelection();
                    }
                }

                MoveTargetIndex = -1;
            }
        }

        public event UpdateProgramSelectorEventHandler UpdateProgramSelector;
        /// <summary>
        /// Raised only for a real selector that is not one of this list's selectors, and only when
        /// there are subscribers, so only programs taken from outside this list are reported.
        /// </summary>
        private void DoUpdateProgramSelector(ProgramSelectorID programSelectorID)
        {
            if (programSelectorID != ProgramSelectorID.None && Array.IndexOf(_selectorIDs, programSelectorID) < 0 && UpdateProgramSelector != null)
            {
                UpdateProgramSelector(this, new UpdateProgramSelectorEventArgs(programSelectorID));
            }
        }

        /// <summary>
        /// Uses GetProgramItem, so a derived list's override decides what counts as empty.
        /// </summary>
        private bool IsEmpty(ProgramSelectorID selector)
        {
            IProgramItem progItem = GetProgramItem(selector);
            return progItem.IsNoneProgram;
        }

        /// <summary>
        /// Finds the child under a point in this panel's coordinates, checking in selector order.
        /// The search stops with None at the first child whose horizontal span excludes the point;
        /// otherwise it returns the first child whose vertical span holds it, with before true in
        /// the upper half. Example: for a child from 20 to 50 the half is at 35, so Y 34 gives
        /// before and Y 35 does not.
        /// </summary>
        private ProgramSelectorID GetSelectorID(Point pt, out bool before)
        {
            before = false;
            ProgramSelectorID inSelectorId = ProgramSelectorID.None;
            foreach (ProgramSelectorID curSelectorID in _selectorIDs)
            {
                ProgramItemControl itemControl = GetProgramItemControl(curSelectorID);
                if (pt.X < itemControl.Left || pt.X > itemControl.Right)
                {
                    break;
                }
                if (pt.Y >= itemControl.Top && pt.Y <= itemControl.Bottom)
                {
                    inSelectorId = curSelectorID;
                    before = pt.Y < itemControl.Top + itemControl.Height / 2;
                    break;
                }
            }

            return inSelectorId;
        }

        /// <summary>
        /// Selects the dragged child, shows the drag image at the given offset, then starts a move
        /// drag carrying a clone of the child's program. DoDragDrop returns only when the drag
        /// ends; the QueryContinueDrag and drop handlers run before it returns.
        /// </summary>
        private void DragStartNotification(object sender, DragStartEventArgs e)
        {
            ProgramItemControl t = sender as ProgramItemControl;
            
            if (t != null)
            {
                SetSelectedProgramPosition(t.SelectorID, true);
                DragForm.Init(e.Image, e.Region, e.Offset);
                DragForm.ShowForm();
                t.DoDragDrop(new ProgramItemInfo(ProgramManager.GetProgramItemClone(t.SelectorID)), DragDropEffects.Move);
            }
        }
        #endregion drag and drop

        #region workaround for fine/coarse
        /// <summary>
        /// True when the list sits in a FormNewProgramManagerNairobiD. The flag is passed to every
        /// insert check and insert call.
        /// </summary>
        private bool IsNairobiDBugFix
        {
            get
            {
                return ParentForm is FormNewProgramManagerNairobiD;
            }
        }
        #endregion workaround for fine/coarse
        #region Initializing
        public override void BeginInit()
        {
            base.BeginInit();
        }

        /// <summary>
        /// Re-runs the layout once base.EndInit has finished.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            InitControlsLayout();
        }
        #endregion Initializing
        /// <summary>
        /// Handlers are detached only on explicit disposal, before the base disposes the children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeFromGuiEvents();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ProgramItemList
			// 
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
        #region data definition

        /// <summary>
        /// Drag feedback window, supplied from outside through DragForm.
        /// </summary>
        private DragForm _df;

        #region drag and drop fields

        /// <summary>
        /// Selectors in display order, null until Init runs. Their positions give the gap indices
        /// used by MoveTargetIndex, MoveUp and MoveDown.
        /// </summary>
        private ProgramSelectorID[] _selectorIDs;
        #region copy handling

        /// <summary>
        /// Copy count per selector, kept sorted by selector.
        /// </summary>
        private SortedDictionary<ProgramSelectorID, ushort> _programsToCopy = new SortedDictionary<ProgramSelectorID, ushort>();
        /// <summary>
        /// Selector of a copy mapped to the selector of its original.
        /// </summary>
        private SortedDictionary<ProgramSelectorID, ProgramSelectorID> _originalsOfCopy = new SortedDictionary<ProgramSelectorID, ProgramSelectorID>();

        #endregion copy handling

        #endregion drag and drop fields

        /// <summary>
        /// -1 means no insertion marker is shown.
        /// </summary>
        private int _moveTargetIndex = -1;
        /// <summary>
        /// None means no slot is selected.
        /// </summary>
        private ProgramSelectorID _selectedProgramPosition = ProgramSelectorID.None;

        #endregion data definition
    }
}
