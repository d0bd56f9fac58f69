/*
 * Wraps one program item for display and edits the current patient's program slots.
 * ProgramItemInfo derives a label, a side suffix, a framed thumbnail and a related selector for
 * one item, caching what it reads from the patient's program manager. ProgramManagerTools holds
 * static helpers that build a full selector-to-item map for a delete or an insert. They ask the
 * manager whether that map is allowed and then apply it with SetProgramItems, so the check and the
 * apply see the same layout. Unassigned items whose type already sits in a slot are turned into
 * Custom items based on that type, and failures are shown in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ControlPaint = ZalleRo.AppPlatform.Gui.ControlPaint;


namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Display wrapper around one IProgramItem; every property reads the field directly except
    /// ProgramItem, so a null item yields empty text, a null image and NoSelector until ProgramItem
    /// is read.
    /// </summary>
    public class ProgramItemInfo
    {
        //----------------------------------------
        #region  fields

        private IProgramItem _programItem;
        /// <summary>
        /// Cached side for the label; NotSet here means the side has not been found yet, or that no
        /// suffix applies.
        /// </summary>
        private Side _side;
        /// <summary>
        /// Picture id of the last image drawn into _programImage, used to skip redrawing when the
        /// id has not changed.
        /// </summary>
        private string _pictureId;
        /// <summary>
        /// Framed thumbnail built on demand by ProgramImage; null until the first successful
        /// picture lookup.
        /// </summary>
        private Bitmap _programImage;
        /// <summary>
        /// Filled from the program manager on first use and then kept for the lifetime of this
        /// instance.
        /// </summary>
        private ProgramSelectorID[] _manualProgramSelectors;

        /// <summary>
        /// Bound to the current patient's manager at first use; later changes of patient are not
        /// picked up by this instance.
        /// </summary>
        private IProgramManagerNode _progManager;

        /// <summary>
        /// Drawing area for the thumbnail; the bitmap is one pixel larger in each direction so that
        /// the border stroke fits.
        /// </summary>
        private static Size _imageSize = new Size(40, 30);

        #endregion

        //----------------------------------------
        #region  constructors/destructors

        internal ProgramItemInfo(IProgramItem programItem)
        {
            _programItem = programItem;
            _programImage = null;
        }

        #endregion

        //----------------------------------------
        #region  properties

        internal IProgramItem ProgramItem
        {
            // Creates an empty ProgramItem when the wrapper was built with null, so callers always
            // get an object.
            get
            {
                if (_programItem == null)
                {
                    _programItem = new ProgramItem();
                }
                return _programItem;
            }
        }

        internal string Text
        {
            get
            {
                // Unset items and the "none" program have no label.
                if (_programItem == null || _programItem.IsNoneProgram)
                {
                    return "";
                }
                string text = GuiStrings.GetProgramItemString(_programItem, 
                    DictionaryOwner.Noah);
                // The suffix is built from a resource key of the form "Side." plus the enum name
                // of the side.
                if (ProgramItemSide != Side.NotSet)
                {
                    text += " (" + GuiStrings.GetString("Side." + 
                        ProgramItemSide.ToString()) + ")";
                }
                return text;
            }
        }

        internal Side ProgramItemSide
        {
            get
            {
                // A found side stays cached, but NotSet is recomputed on every read, because it
                // also stands for "not computed".
                if (_side == Side.NotSet)
                {
                    // A side is shown only in a binaural fitting and only when the item is limited
                    // to one side; items for both sides get no suffix.
                    if (FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both).IsBinaural && 
                        ProgramManager.GetProgramItemSide(_programItem) != Side.Both)
                    {
                        _side = ProgramManager.GetProgramItemSide(_programItem);
                    }
                    else
                    {
                        _side = Side.NotSet;
                    }
                }
                return _side;
            }
        }

        internal string CustomText
        {
            get
            {
                if (_programItem == null || _programItem.IsNoneProgram)
                {
                    return "";
                }

                // Unassigned items (no selector) use the Auto owner, while items already in a slot
                // first try the custom owner's text.
                DictionaryOwner dictOwner = _programItem.ProgramSelector == 
                    ProgramSelectorID.NoSelector ? DictionaryOwner.Auto : 
                    DictionaryOwner.NoahCustom;
                string text = GuiStrings.GetProgramItemStringExplicit(_programItem, dictOwner);
                // An assigned item with no custom text falls back to the Auto owner's text, and a
                // still missing text becomes an empty string.
                if (text == null && dictOwner == DictionaryOwner.NoahCustom)
                {
                    text = GuiStrings.GetProgramItemString(_programItem, 
                        DictionaryOwner.Auto);
                }
                if (text == null)
                {
                    return "";
                }
                return text;
            }
        }

        internal Bitmap ProgramImage
        {
            get
            {
                if (_programItem != null && !_programItem.IsNoneProgram)
                {
                    // Same owner choice as CustomText: Auto for unassigned items, custom for
                    // assigned ones.
                    DictionaryOwner dictOwner = _programItem.ProgramSelector == 
                        ProgramSelectorID.NoSelector ? DictionaryOwner.Auto : 
                        DictionaryOwner.NoahCustom;

                    // Auto images are built once and cached; custom images are looked up on every
                    // read, since the picture behind them may change, but are redrawn only when
                    // their picture id changes.
                    if (_programImage == null || dictOwner == DictionaryOwner.NoahCustom)
                    {
                        Image pbImage = null;
                        string pictureId = null;
                        // Lookup failures are swallowed, which leaves pbImage null so the
                        // previously built image (possibly null) is returned.
                        try
                        {
                            pbImage = GuiImages.GetProgramItemPicture(_programItem, 
                                dictOwner, ref pictureId);
                        }
                        catch (Exception) { }

                        if (pbImage != null)
                        {
                            if (pictureId != _pictureId || _programImage == null)
                            {
                                // Corner size for the rounded clip and the border; the same 4x4
                                // value is used for both so they line up.
                                Size marginSize = new Size(4, 4);

                                // With the 40x30 size this gives a 41x31 bitmap, so the border
                                // drawn on the 40x30 rectangle keeps its right and bottom edge
                                // inside.
                                _programImage = new Bitmap(_imageSize.Width + 1, 
                                                    _imageSize.Height + 1);
                                Rectangle totalRect = new Rectangle(new Point(0, 0), 
                                                    _programImage.Size);
                                using (Graphics grImage = Graphics.FromImage(_programImage))
                                {
                                    using (Pen borderPen = new Pen(Color.Gray))
                                    {
                                        using (GraphicsPath borderPath = 
                                            PaintShapes.CreateRoundedRectangle(totalRect, marginSize))
                                        {
                                            Rectangle imgRect = new Rectangle(new Point(0, 0), 
                                                                _imageSize);

                                            // Clipping to the rounded path cuts the picture's
                                            // corners before the border is drawn over the same
                                            // outline.
                                            grImage.SetClip(borderPath);
                                            grImage.DrawImage(pbImage, imgRect);
                                            ControlPaint.DrawRoundedRectangle(grImage, borderPen, 
                                                imgRect, marginSize);
                                        }
                                    }
                                }
                                // Remembered only after a successful redraw, so a later read with
                                // the same id keeps the existing bitmap.
                                _pictureId = pictureId;
                            }
                        }
                    }
                    return _programImage;
                }
                return null;
            }
        }

        /// <summary>
        /// For an item on a manual selector, finds the special selector whose item has the same
        /// base type, checking A, then T, then FM, then Zoom; the first match wins, and NoSelector
        /// comes back when none matches or the item is not on a manual selector.
        /// </summary>
        internal ProgramSelectorID BaseProgramSelector
        {
            get
            {
                if (_programItem != null && !_programItem.IsNoneProgram)
                {
                    // A Custom item is compared through its BaseType, so a custom copy of, say,
                    // the type held on T resolves to ProgSelector_T.
                    ProgramTypeBaseType baseType = _programItem.Type == 
                        ProgramTypeBaseType.Custom ? _programItem.BaseType : 
                        ProgramItem.Type;
                    if (Array.IndexOf(ManualProgramSelectors, _programItem.ProgramSelector) >= 0)
                    {
                        // Any autopilot item of the same type maps to ProgSelector_A, whichever
                        // autopilot entry it is.
                        IProgramItem[] autoPilotItems = ProgramManager.GetAutoPilotProgramItems();
                        foreach (IProgramItem progItem in autoPilotItems)
                        {
                            if (baseType == progItem.Type)
                            {
                                return ProgramSelectorID.ProgSelector_A;
                            }
                        }
                        IProgramItem civProgItem = ProgramManager.GetProgramItem(ProgramSelectorID.ProgSelector_T);
                        // Empty and mute programs on the special selectors are ignored, so they
                        // never count as a match.
                        if (civProgItem != null && !civProgItem.IsMuteProgram && 
                            !civProgItem.IsNoneProgram && baseType == civProgItem.Type)
                        {
                            return ProgramSelectorID.ProgSelector_T;
                        }
                        civProgItem = ProgramManager.GetProgramItem(ProgramSelectorID.ProgSelector_FM);
                        if (civProgItem != null && !civProgItem.IsMuteProgram && 
                            !civProgItem.IsNoneProgram && baseType == civProgItem.Type)
                        {
                            return ProgramSelectorID.ProgSelector_FM;
                        }
                        civProgItem = ProgramManager.GetProgramItem(ProgramSelectorID.ProgSelector_Zoom);
                        if (civProgItem != null && !civProgItem.IsMuteProgram && 
                            !civProgItem.IsNoneProgram && baseType == civProgItem.Type)
                        {
                            return ProgramSelectorID.ProgSelector_Zoom;
                        }
                    }
                }
                return ProgramSelectorID.NoSelector;
            }
        }

        private ProgramSelectorID[] ManualProgramSelectors
        {
            get
            {
                if (_manualProgramSelectors == null)
                {
                    _manualProgramSelectors = ProgramManager.GetManualProgramSelectors();
                }
                return _manualProgramSelectors;
            }
        }

        private IProgramManagerNode ProgramManager
        {
            get
            {
                if (_progManager == null)
                {
                    _progManager = FittingUtils.CurrentPatient.ProgramManagerNode;
                }
                return _progManager;
            }
        }

        #endregion
    }

    //----------------------------------------

    internal class ProgramManagerTools
    {

        /// <summary>
        /// A base type is valid for a new Custom item only if some autopilot item already has that
        /// type, or some other possible selector than selectorID holds a real (not mute, not none)
        /// item of that type.
        /// </summary>
        private static bool IsValidCustomBaseType(ProgramSelectorID selectorID, 
            ProgramTypeBaseType baseType)
        {
            IProgramManagerNode programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
            IProgramItem[] autoPilotItems = programManager.GetAutoPilotProgramItems();
            foreach (IProgramItem progItem in autoPilotItems)
            {
                if (baseType == progItem.Type)
                {
                    return true;
                }
            }
            ProgramSelectorID[] manualSelectors = programManager.GetPossibleProgramSelectors();
            foreach (ProgramSelectorID manualSelector in manualSelectors)
            {
                // The target selector itself is skipped, so the item being replaced cannot justify
                // its own custom copy.
                if (manualSelector != selectorID)
                {
                    IProgramItem manualItem = programManager.GetProgramItem(manualSelector);
                    if (manualItem != null &&
                        !manualItem.IsMuteProgram && !manualItem.IsNoneProgram &&
                        baseType == manualItem.Type)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //---------------------------------

        private static void ShowErrorMgs(ProgramManagerErrorCodes errorCode, IProgramItem item)
        {
            // Error codes other than the two handled below give an empty detail line under the
            // general message.
            string errDesc = "";
            if (errorCode == ProgramManagerErrorCodes.ProgramAlreadyExists)
            {
                errDesc = GuiStrings.GetString("Msg.ProgramDuplicated", GuiStrings.GetString(item));
            }
            else if (errorCode == ProgramManagerErrorCodes.MaxNumberProgramsExceeded)
            {
                IProgramManagerNode progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
                // For the limit error the detail text names how many dynamic programs the manager
                // allows.
                errDesc = GuiStrings.GetString(
                    "Msg.SelectProgram.NoMoreProgramsAvailable", 
                    progMgr.NumberOfDynamicPrograms.ToString());
            }
            string msg = GuiStrings.GetString("Msg.SelectProgram", GuiStrings.GetString(item))
                + Environment.NewLine + errDesc;
            MsgBox.Show(msg, GuiStrings.GetString("Caption.SelectProgram"), 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        //---------------------------------

        internal static void SetProgramItem(ProgramSelectorID selector, IProgramItem item)
        {
            // The node must also implement IProgramManagerNodeA, as the setter used below lives
            // only on that interface.
            IProgramManagerNodeA progMgr = FittingUtils.CurrentPatient.ProgramManagerNode as IProgramManagerNodeA;
            ProgramManagerErrorCodes errorCode = progMgr.SetProgramItem(selector, item);
            // A duplicate unassigned item that is neither none nor already Custom is retried once
            // as a Custom item based on its type; a Custom, none or assigned item is not retried.
            if (errorCode == ProgramManagerErrorCodes.ProgramAlreadyExists && 
                item.ProgramSelector == ProgramSelectorID.NoSelector && 
                !item.IsNoneProgram && item.Type != ProgramTypeBaseType.Custom)
            {
                IProgramItem customItem = new ProgramItem(ProgramTypeBaseType.Custom, item.Type);
                errorCode = progMgr.SetProgramItem(selector, customItem);
            }

            // The message names the item the caller passed, even when the Custom retry was the
            // call that failed.
            if (errorCode != ProgramManagerErrorCodes.NoError)
            {
                ShowErrorMgs(errorCode, item);
            }
        }

        //---------------------------------

        private static Dictionary<ProgramSelectorID, IProgramItem> GetProgramItems(
            ProgramSelectorID deleteSelector)
        {
            // Builds the layout left after removing deleteSelector. Manual items after the removed
            // slot shift down by one, and other settable slots keep their items.
            Dictionary<ProgramSelectorID, IProgramItem> progItems = 
                new Dictionary<ProgramSelectorID, IProgramItem>();
            IProgramManagerNode progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;

            ProgramSelectorID[] manualSelectors = progMgr.GetManualProgramSelectors();
            // Counts the manual selectors kept so far and serves as the key index; it also
            // advances for empty slots, so only the deleted slot closes up. Example: manual
            // [S1,S2,S3] holding A,B,C with S2 deleted gives S1:A, S2:C.
            int manualSelectorsCount = 0;
            for (int i = 0; i < manualSelectors.Length; i++)
            {
                if (manualSelectors[i] != deleteSelector)
                {
                    IProgramItem progItem = progMgr.GetProgramItemClone(manualSelectors[i]);
                    // Empty slots are left out of the map rather than stored as none items.
                    if (progItem != null && !progItem.IsNoneProgram)
                    {
                        progItems.Add(manualSelectors[manualSelectorsCount], progItem);
                    }
                    manualSelectorsCount++;
                }
            }
            List<ProgramSelectorID> settableSelectors = progMgr.GetSettableProgramSelectors();
            foreach (ProgramSelectorID selector in settableSelectors)
            {
                // Non-manual settable selectors keep their own key, because only the manual ones
                // are packed together.
                if (selector != deleteSelector && Array.IndexOf(manualSelectors, selector) < 0)
                {
                    IProgramItem progItem = progMgr.GetProgramItemClone(selector);
                    if (progItem != null && !progItem.IsNoneProgram)
                    {
                        progItems.Add(selector, progItem);
                    }
                }
            }
            return progItems;
        }

        //---------------------------------

        internal static bool IsDeletePossible(ProgramSelectorID selector)
        {
            // NoSelector and empty slots cannot be deleted, so false comes back without asking the
            // manager.
            if (selector != ProgramSelectorID.NoSelector)
            {
                IProgramManagerNode progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
                IProgramItem progItem = progMgr.GetProgramItem(selector);
                if (progItem != null && !progItem.IsNoneProgram)
                {
                    IProgramManagerNodeA progMgrA = progMgr as IProgramManagerNodeA;
                    // Only asks whether the compacted layout would be accepted; nothing is changed
                    // here.
                    return progMgrA.AreProgramItemsAllowed(GetProgramItems(selector));
                }
            }
            return false;
        }

        //---------------------------------

        internal static bool DeleteProgramItem(ProgramSelectorID selector)
        {
            // Same guard and same layout as IsDeletePossible, but the layout is applied; true only
            // when the manager reports NoError.
            if (selector != ProgramSelectorID.NoSelector)
            {
                IProgramManagerNode progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
                IProgramItem progItem = progMgr.GetProgramItem(selector);
                if (progItem != null && !progItem.IsNoneProgram)
                {
                    IProgramManagerNodeA progMgrA = progMgr as IProgramManagerNodeA;
                    return (progMgrA.SetProgramItems(GetProgramItems(selector)) == 
                        ProgramManagerErrorCodes.NoError);
                }
            }
            return false;
        }

        //---------------------------------

        internal static bool CanMakeZoomControlProgramItemIndependent(
            ProgramSelectorID selector, IProgramItem progItem)
        {
            // Passes the question to the manager unchanged, which requires the node to implement
            // IProgramManagerNodeA.
            IProgramManagerNodeA progMgr = FittingUtils.CurrentPatient.ProgramManagerNode as 
                IProgramManagerNodeA;
            return progMgr.CanMakeZoomControlProgramItemIndependent(selector, progItem);
        }

        //---------------------------------

        internal static bool IsProgramItemAllowed(ProgramSelectorID selector, 
            IProgramItem progItem, bool checkCustom)
        {
            IProgramManagerNodeA progMgr = FittingUtils.CurrentPatient.ProgramManagerNode as 
                IProgramManagerNodeA;
            // A direct acceptance wins; otherwise the Custom form of the item may still be
            // accepted.
            if (progMgr.IsProgramItemAllowed(selector, progItem) == true)
            {
                return true;
            }
            // The Custom retry mirrors SetProgramItem: it is made only when checkCustom is set,
            // for a real, non-autopilot, non-Custom item whose type IsValidCustomBaseType accepts
            // for this selector.
            if (checkCustom == true && !progItem.IsMuteProgram && !progItem.IsAutoPilotProgram && 
                !progItem.IsNoneProgram && progItem.Type != ProgramTypeBaseType.Custom &&
                IsValidCustomBaseType(selector, progItem.Type))
            {
                return progMgr.IsProgramItemAllowed(selector, 
                    new ProgramItem(ProgramTypeBaseType.Custom, progItem.Type));
            }
            return false;
        }

        //---------------------------------

        internal static bool IsProgramItemAllowed(ProgramSelectorID[] selectorIDs, IProgramItem progItem)
        {
            // With one selector the slot must be empty; an occupied slot gives false even when the
            // item itself would be allowed there.
            if (selectorIDs.Length == 1)
            {
                IProgramManagerNode progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
                IProgramItem tmpProgItem = progMgr.GetProgramItem(selectorIDs[0]);
                return (tmpProgItem.IsNoneProgram && IsProgramItemAllowed(selectorIDs[0], progItem, true));
            }
            else
            {
                return (GetFirstEmptyProgramSelector(selectorIDs, progItem) != 
                    ProgramSelectorID.NoSelector);
            }
        }

        //---------------------------------

        internal static ProgramSelectorID GetFirstEmptyProgramSelector(ProgramSelectorID[] selectorIDs, 
            IProgramItem progItem)
        {
            // A none item never gets a slot, so NoSelector is returned for it at once.
            if (!progItem.IsNoneProgram)
            {
                for (int i = 0; i < selectorIDs.Length; i++)
                {
                    IProgramManagerNode progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
                    IProgramItem tmpProgItem = progMgr.GetProgramItem(selectorIDs[i]);
                    // Only the first empty selector in the array is tried: when the item is not
                    // allowed there, the loop stops and NoSelector is returned without trying
                    // later empty selectors.
                    if (tmpProgItem.IsNoneProgram)
                    {
                        if (IsProgramItemAllowed(selectorIDs[i], progItem, true) == false)
                        {
                            break;
                        }
                        return selectorIDs[i];
                    }
                }
            }
            return ProgramSelectorID.NoSelector;
        }

        //---------------------------------

        internal static Image GetImageLinked(ProgramSelectorID selector)
        {
            // Only A, T, Zoom and FM have chain images; any other selector gives null.
            if (selector == ProgramSelectorID.ProgSelector_A)
            {
                return GuiTools.GetImage("ImagesMisc.ChainLinked_A.png");
            }
            else if (selector == ProgramSelectorID.ProgSelector_T)
            {
                return GuiTools.GetImage("ImagesMisc.ChainLinked_T.png");
            }
            else if (selector == ProgramSelectorID.ProgSelector_Zoom)
            {
                return GuiTools.GetImage("ImagesMisc.ChainLinked_Zoom.png");
            }
            else if (selector == ProgramSelectorID.ProgSelector_FM)
            {
                return GuiTools.GetImage("ImagesMisc.ChainLinked_FM.png");
            }
            return null;
        }

        //---------------------------------

        internal static Image GetImageUnlinked(ProgramSelectorID selector)
        {
            // Same four selectors as GetImageLinked, using the unlinked image of each.
            if (selector == ProgramSelectorID.ProgSelector_A)
            {
                return GuiTools.GetImage("ImagesMisc.ChainUnlinked_A.png");
            }
            else if (selector == ProgramSelectorID.ProgSelector_T)
            {
                return GuiTools.GetImage("ImagesMisc.ChainUnlinked_T.png");
            }
            else if (selector == ProgramSelectorID.ProgSelector_Zoom)
            {
                return GuiTools.GetImage("ImagesMisc.ChainUnlinked_Zoom.png");
            }
            else if (selector == ProgramSelectorID.ProgSelector_FM)
            {
                return GuiTools.GetImage("ImagesMisc.ChainUnlinked_FM.png");
            }
            return null;
        }

        //---------------------------------

        internal static Image GetProgramIcon(ProgramSelectorID selector)
        {
            Image img = null;
            try
            {
                // The resource id is built from the selector's enum name; a missing image or a
                // failed lookup is swallowed and yields null.
                string imageID = "ImagesMisc.Selector_" + selector.ToString();
                img = GuiTools.GetImage(imageID);
            }
            catch (Exception) { }
            return img;
        }

        //---------------------------------

        internal static bool IsInsertItemAllowed(IProgramItem progItem, ProgramSelectorID selectorTo, 
            bool insertBefore, bool isNairobiDBugFix)
        {
            // A null map means the insert cannot be laid out at all (target not usable or no
            // room), which counts as not allowed.
            Dictionary<ProgramSelectorID, IProgramItem> newProgramItems =
                GetProgramItems(ref progItem, selectorTo, insertBefore, isNairobiDBugFix);
            if (newProgramItems == null)
            {
                return false;
            }
            IProgramManagerNodeA progMgrA = FittingUtils.CurrentPatient.ProgramManagerNode as 
                IProgramManagerNodeA;
            return progMgrA.AreProgramItemsAllowed(newProgramItems);
        }

        //---------------------------------

        internal static ProgramSelectorID InsertProgramItem(IProgramItem progItem, 
            ProgramSelectorID selectorTo, bool insertBefore, bool isNairobiDBugFix)
        {
            // progItem is passed by ref because the builder may replace it with a Custom copy; the
            // loop below has to look for that copy.
            Dictionary<ProgramSelectorID, IProgramItem> newProgramItems =
                GetProgramItems(ref progItem, selectorTo, insertBefore, isNairobiDBugFix);
            if (newProgramItems != null)
            {
                IProgramManagerNodeA progMgrA = FittingUtils.CurrentPatient.ProgramManagerNode as 
                    IProgramManagerNodeA;
                // The item's new selector is found by reference, so it must be the very object
                // placed in the map, which is why the ref replacement matters.
                if (progMgrA.SetProgramItems(newProgramItems) == ProgramManagerErrorCodes.NoError)
                {
                    foreach (KeyValuePair<ProgramSelectorID, IProgramItem> sel in newProgramItems)
                    {
                        if (sel.Value == progItem)
                        {
                            return sel.Key;
                        }
                    }
                }
            }
            return ProgramSelectorID.NoSelector;
        }

        //---------------------------------

        private static Dictionary<ProgramSelectorID, IProgramItem> GetProgramItems(ref IProgramItem progItem, 
            ProgramSelectorID selectorTo, bool insertBefore, bool isNairobiDBugFix)
        {
            // Builds the full map after inserting or moving progItem to selectorTo, or returns
            // null when the target is not usable or the manual slots would overflow.
            IProgramManagerNode progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
            ProgramSelectorID[] manualSelectors = progMgr.GetManualProgramSelectors();
            IProgramItem tmpProgItem = progMgr.GetProgramItem(selectorTo);
            // An empty target slot is filled directly and is not treated as a point to insert
            // before or after.
            bool targetItemIsRemoved = tmpProgItem.IsNoneProgram;

            // With the final flag set, both the manual list and the settable list become just
            // ProgSelector_1, and the target is treated as empty.
            if (isNairobiDBugFix)
            {
                manualSelectors = new ProgramSelectorID[] { ProgramSelectorID.ProgSelector_1 };
                targetItemIsRemoved = true;
            }

            // A non-empty target that is not a manual selector cannot take an insert, since only
            // manual slots can shift.
            if (Array.IndexOf(manualSelectors, selectorTo) < 0 && !targetItemIsRemoved)
            {
                return null;
            }

            int itemsCount = 0;
            int lastValidItemCount = 0;
            // For a move this is the item's current slot; it is skipped below so the gap closes.
            // An unassigned item has NoSelector here.
            ProgramSelectorID fromSelector = progItem.ProgramSelector;

            List<IProgramItem> newProgramItems = new List<IProgramItem>();
            bool makeCustom = false;
            for (int i = 0; i < manualSelectors.Length; i++)
            {
                // Builds the new manual order in a list; manual selectors are only read in order
                // and are assigned again in the second loop.
                if (manualSelectors[i] == selectorTo)
                {
                    if (insertBefore || targetItemIsRemoved)
                    {
                        newProgramItems.Add(progItem);
                        itemsCount++;
                    }
                }
                // Copies each existing manual item except the one being moved, and except an empty
                // target, which progItem replaces.
                if (manualSelectors[i] != fromSelector && 
                    (manualSelectors[i] != selectorTo || targetItemIsRemoved == false))
                {
                    tmpProgItem = progMgr.GetProgramItemClone(manualSelectors[i]);
                    // An unassigned new item whose type already sits in a manual slot is marked to
                    // become Custom; only the first match matters.
                    if (fromSelector == ProgramSelectorID.NoSelector && makeCustom == false && 
                        progItem.Type != ProgramTypeBaseType.Custom &&
                        tmpProgItem.Type == progItem.Type && progItem.Type != ProgramTypeBaseType.None)
                    {
                        // will become custom program item
                        makeCustom = true;
                    }
                    newProgramItems.Add(tmpProgItem);
                    itemsCount++;
                }
                // Insert-after case: the new item follows the target's existing item.
                if (manualSelectors[i] == selectorTo && !insertBefore && !targetItemIsRemoved)
                {
                    newProgramItems.Add(progItem);
                    itemsCount++;
                }
                // Tracks how far the list reaches to its last real item, so trailing empty slots
                // do not count as overflow.
                if (itemsCount > 0)
                {
                    tmpProgItem = newProgramItems[itemsCount - 1];
                    if (tmpProgItem != null && !tmpProgItem.IsNoneProgram)
                    {
                        lastValidItemCount = itemsCount;
                    }
                }
            }
            // Example: manual [S1..S4] holding A,B,C,D, inserting X before S2 gives A,X,B,C,D with
            // the last real item at 5 > 4, so null. With S4 empty the list is A,X,B,C,none, the
            // last real item is at 4, and the result is S1:A, S2:X, S3:B, S4:C.
            if (lastValidItemCount > manualSelectors.Length)
            {
                return null;
            }
            Dictionary<ProgramSelectorID, IProgramItem> newProgramItemsDic =
                new Dictionary<ProgramSelectorID, IProgramItem>();
            itemsCount = 0;
            // Only entries up to the last real item are mapped, so trailing empty slots are left
            // out of the map.
            for (; itemsCount < lastValidItemCount; itemsCount++)
            {
                // Reference comparison finds the inserted object itself, so an existing item of
                // equal value is not mistaken for it.
                if (makeCustom && (object)newProgramItems[itemsCount] == (object)progItem)
                {
                    // Replaces the caller's reference as well, which lets InsertProgramItem find
                    // the Custom copy.
                    progItem = new ProgramItem(ProgramTypeBaseType.Custom, progItem.Type);
                    newProgramItemsDic.Add(manualSelectors[itemsCount], progItem);
                    makeCustom = false;
                }
                else
                {
                    newProgramItemsDic.Add(manualSelectors[itemsCount], newProgramItems[itemsCount]);
                }
            }

            List<ProgramSelectorID> autoSelectors = progMgr.GetSettableProgramSelectors();
            if (isNairobiDBugFix)
            {
                autoSelectors = new List<ProgramSelectorID>() { ProgramSelectorID.ProgSelector_1 };
            }
            foreach (ProgramSelectorID outSelector in autoSelectors)
            {
                // Non-manual settable slots keep their items, except the one being moved out of;
                // that slot is left out of the map.
                if (Array.IndexOf(manualSelectors, outSelector) < 0 && outSelector != fromSelector)
                {
                    // Reached for a non-manual target only when it was empty, as other non-manual
                    // targets returned null above.
                    if (outSelector == selectorTo)
                    {
                        newProgramItemsDic.Add(outSelector, progItem);
                    }
                    else
                    {
                        tmpProgItem = progMgr.GetProgramItemClone(outSelector);
                        if (tmpProgItem != null && !tmpProgItem.IsNoneProgram)
                        {
                            newProgramItemsDic.Add(outSelector, tmpProgItem);
                        }
                    }
                }
            }
            return newProgramItemsDic;
        }

        public static void CopyProgramContent(ProgramSelectorID from, ProgramSelectorID to)
        {
            var progMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
           
            // Changes are applied only after the copy itself has succeeded.
            try
            {
                progMgr.CopyContent(from, to, true);
                progMgr.ApplyChanges();
            }
            catch (Exception ex)
            {
                // The exception message is compared against a resource key to pick the dedicated
                // duplicate warning; any other failure shows a general message followed by the
                // exception text.
                if (ex.Message == "CopyPrograms.Msg.ProgramItemAlreadyExists")
                {
                    MsgBox.Show(GuiStrings.GetString("CopyPrograms.Msg.ProgramItemAlreadyExists"),
                        GuiStrings.GetString("CopyPrograms.ErrorCaption"), MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
                else
                {
                    MsgBox.Show(GuiStrings.GetString("CopyPrograms.Msg.CopyProgramsFailed")+"\n"+ex.Message,
                        GuiStrings.GetString("Caption.CopyPrograms.ErrorCaption"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }
    }
}
