/*
 * Shows a dialog for picking a left and a right hearing instrument model from two side-by-side
 * tree lists, filtered by family, style, feature and category controls. OnLoad fills the filter
 * controls and then calls InitListViews. InitListViews queries the selection node with the current
 * filters and rebuilds both lists, each starting with a "none" row. Each filter change goes
 * through QueryChanged, which rebuilds the lists and restores SavedSelection. A pick in one list
 * reaches OnHISelectionChanged, which stores it, resets that side's shell color and, if the pair
 * is incompatible, copies the pick to the other side. Scroll position and sort order are mirrored
 * between the lists, a hover tooltip with a 300 ms delayed close shows details of the row under
 * the mouse, and OK writes the chosen shell colors to the session accessories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Nodes;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Button = ZalleRo.AppPlatform.Gui.Button;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using ComboBox = ZalleRo.AppPlatform.Gui.ComboBox;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using TreeList = ZalleRo.AppPlatform.Gui.TreeList;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Dialog for selecting the Hearing Instrument(HI) models.
	/// </summary>
	public partial class FormHISelection : FormDialogBase
	{
		/// <summary>
		/// HI Info tooltip enabled.
		/// </summary>
		private bool[] _hiInfoToolTipEnabled = new bool[2];
		// Close info tootip with delay to prevent flickering when mouse enter treelist -> leave treelist -> enter info tooltip.
		private Timer _closingTimer;

		// Closing side group.
		private Side _closingSide = Side.NotSet;

		/// <summary>
		/// Index into stateImageCollection used as a node's state image when the model is judged
		/// audiologically appropriate; GetStateImageIndex returns either this or 0.
		/// </summary>
		private const int AudiogramOkSmallImageIndex = 1;

		/// <summary>
		/// Index into the same image collection for the picture shown on checkBoxUseAudiogram while
		/// it is checked.
		/// </summary>
		private const int AudiogramOkImageIndex = 2;

		// keep the selected color
		private string[] _selectedColors = new string[2] {string.Empty, string.Empty};

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormHISelection()
		{
			// Keeps the TopVisibleNodeIndexChanged handlers from mirroring positions while the
			// designer code and the first fill run; InitListViews sets it true at its end.
			_bIsInitialized = false;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// HI tooltip custom popup menu hook up
			treeListLeft.ShowTreeListMenu += new TreeListMenuEventHandler(treeList_ShowTreeListMenu);
			// Both lists share one handler, which hides an item of the tree list's context menu.
			treeListRight.ShowTreeListMenu += new TreeListMenuEventHandler(treeList_ShowTreeListMenu);

			// Initialize the group of HI Selection control
			hiGroup = new HiSelectionGroup[2];
			// hiGroup is indexed by Side, and SelectedHiInfo uses the literal slots 0 and 1 for
			// the same groups, so Left and Right must index as 0 and 1. Each group binds the
			// picture panel, diagnostics control and tree list of one side.
			hiGroup[Side.Left] = new HiSelectionGroup(Side.Left, null, this.pictureBoxLeft, this.rangeControlLeft, this.treeListLeft);
			hiGroup[Side.Right] = new HiSelectionGroup(Side.Right, null, this.pictureBoxRight, this.rangeControlRight, this.treeListRight);
			// Both groups report to the same handler, which receives the side that changed.
			hiGroup[Side.Left].HISelectionChanged += new HiSelectionGroup.HISelectionChangedHandler(OnHISelectionChanged);
			hiGroup[Side.Right].HISelectionChanged += new HiSelectionGroup.HISelectionChangedHandler(OnHISelectionChanged);

			// The info tooltip is driven by these: hover enables and shows it, a move updates or
			// hides it, and leaving the list starts the delayed close.
			treeListRight.MouseMove += new MouseEventHandler(treeListRight_MouseMove);
			treeListRight.MouseLeave += new EventHandler(treeListRight_MouseLeave);
			treeListLeft.MouseMove += new MouseEventHandler(treeListLeft_MouseMove);
			treeListLeft.MouseLeave += new EventHandler(treeListLeft_MouseLeave);
			treeListRight.MouseHover += new EventHandler(treeListRight_MouseHover);
			treeListLeft.MouseHover += new EventHandler(treeListLeft_MouseHover);

			// Assigned before the handler is attached, so this initial value does not run
			// QueryChanged while the lists are still empty.
			checkBoxUseAudiogram.Checked = CommonData.IsWizard;
			checkBoxUseAudiogram.CheckedChanged += new EventHandler(checkBoxUseAudiogram_CheckedChanged);

			// Setup Audiogram marking check box imageListCheckBoxes.image for CheckBoxes.
			UpdateCheckBoxAudiogramImage();

			// The designer layout of the Granada panel and checkbox is captured here so that
			// InitPanelGranada can restore it after OnLoad.
			_initialSizePanelGranada = this.panelGranada.Size;
			_initialLocationCheckBoxGranada = new Point(this.checkBoxGranada.Location.X, this.checkBoxGranada.Location.Y);
			_initialSizeCheckBoxGranada = this.checkBoxGranada.Size;

			// set his initial color with that of the patient’s fitting
			_selectedColors[Side.Left] = FittingUtils.CurrentPatient.GetAccessories().ShellColorLeft;
			// These start as the patient's saved shell colors; ResetShellColor replaces a side's
			// color with the default of the model chosen for it.
			_selectedColors[Side.Right] = FittingUtils.CurrentPatient.GetAccessories().ShellColorRight;

			// Do the migration button enabling/display depending of a hidden options
			this.buttonMigrateHiSettings.Visible = false;
			// The export button is shown only when the config option is on; the migrate button
			// starts hidden and is shown only by OnHISelectionChanged.
			this.buttonExportHiToolTipContent.Visible = GuiConfig.IsHiInfoToolTipExportEnabled;
		}

		/// <summary>
		/// Gets or sets selected (and prepared) HIs.
		/// </summary>
		public IHiSelectionInfo[] SelectedHiInfo
		{
			// Builds a new [left, right] array on each call; a slot is null when that side has no
			// model.
			get
			{
				return new IHiSelectionInfo[] { this.hiGroup[0].Selection, this.hiGroup[1].Selection };
			}
			set
			{
				// value must hold at least two entries; element 0 goes to the left group and
				// element 1 to the right group.
				this.hiGroup[0].Selection = value[0];
				this.hiGroup[1].Selection = value[1];

				// SavedSelection keeps this same array instance, and OnHISelectionChanged writes
				// into its slots in place.
				SavedSelection = value;

				// Only the first assignment records the IDs, so they stay the baseline that
				// OnHISelectionChanged compares against; a null side is recorded as "", which that
				// check treats as having no baseline.
				if (this._firstSelectedHIID == null)
				{
					this._firstSelectedHIID = new string[2] { value[0] != null ? value[0].HIID : "", value[1] != null ? value[1].HIID : "" };
				}
			}
		}

		/// <summary>
		/// Create the Smart-Fit HI DataTable and fill it.
		/// </summary>
		public void InitListViews()
		{
			// The wait cursor is disposed in the finally block even if the query or the fill
			// throws.
			AppCursor cursor = AppCursor.Wait();
			try
			{
				// Cleared so that clearing and refilling the lists does not start the scroll
				// mirroring between them.
				_bIsInitialized = false;

				// One query with the current filters serves both sides; only the audiogram state
				// image differs per side.
				IHiSelectionInfo[] result = FittingUtils.HiSelectionNode.QueryHISelectionInfo(this.SelectedFamilies, this.SelectedStyles, this.SelectedCategories, this.SelectedFeatures, null, null);

				bool hasMatch = false;
				string gainValue = "", mpoValue = "";
				// Checked items of the style control are their resource keys, such as
				// "FormHISelection.Style.BTE13"; they are copied once for the BTE rules inside the
				// loop.
				ArrayList checkedStyles = new ArrayList(this.multiCheckStyles.CheckedItems);

				foreach (Side side in Side.Sides)
				{
					TreeList treeList = this.hiGroup[side].ListView;
					// Loading and sorting are held until EndUnboundLoad and EndSort, and the
					// group's selection is switched off through EnableSelection(false) until the
					// rebuild of this side is done.
					treeList.BeginUnboundLoad();
					treeList.BeginSort();
					this.hiGroup[side].EnableSelection(false);
					// The side is stored in the list's Tag.
					treeList.Tag = side;


					// clear nodes
					treeList.ClearNodes();

					// add HiNone as first entry
					treeList.AppendNode(new object[] { FittingUtils.HiNone }, -1);

					// With a null result each list keeps only the "none" row.
					if (result != null)
					{
						foreach (IHiSelectionInfo si in result)
						{
							// hasMatch is reset for every item, so a null entry is never added.
							hasMatch = false;
							int imgIdx = -1;

							if (si != null)
							{
								hasMatch = true;
								//00023417
								if( hasMatch && checkBoxUseAudiogram.Checked ) {
									// The state image is worked out only while audiogram marking
									// is checked; otherwise imgIdx stays -1 and the row gets no
									// image.
									imgIdx = GetStateImageIndex(si, side);
								}

								//00022905
								if (hasMatch)
								{
									// Narrows BTE10_312 and BTE675 items when any of the three BTE
									// style boxes is checked, since SelectedStyles maps BTE13 and
									// BTE675 both to the BTE675 style. The first rule that fits
									// keeps the item: a feature tied to the checked box, or, for
									// the BTE10_312 box, a listed product ID or family. Example:
									// only BTE13 is checked and a BTE675 item lacks
									// RemovableBooster, so it falls through to the final else and
									// is dropped. Items of other styles pass unchanged.
									if ((((si.Style == Style.BTE10_312) || (si.Style == Style.BTE675)))
									   && (checkedStyles.Contains("FormHISelection.Style.BTE13") || checkedStyles.Contains("FormHISelection.Style.BTE675") || checkedStyles.Contains("FormHISelection.Style.BTE10_312")))
									{
										//Boostone BTE13 check
										if (checkedStyles.Contains("FormHISelection.Style.BTE13") && si.HasFeature(SelectionFeatureInfo.RemovableBooster))
										{
											hasMatch = true;
										}
										else if (checkedStyles.Contains("FormHISelection.Style.BTE675") && si.HasFeature(SelectionFeatureInfo.Receiver2))
										{
											hasMatch = true;
										}
											//Boostone BTE10 312 Check
										else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.HasFeature(SelectionFeatureInfo.Boostone))
										{
											hasMatch = true;
										}
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Florence_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("FlorenceArt_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("FlorenceArt_micro_nWL"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("LosAngeles_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("LosAngeles_micro_Pet"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Manila_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Manila_micro_Pet"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("LosAngelesISR_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Zhara_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("LosAngelesISR_micro_Pet"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("ManilaISR_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Cleo_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("ManilaISR_micro_Pet"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Cleo_micro_Pet"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.Family == FamilyInfo.Ambra)
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.Family == FamilyInfo.Milano)
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.Family == FamilyInfo.Laguna)
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.Family == FamilyInfo.Diablo)
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.Family == FamilyInfo.Rio)
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Nathos_CRT_WL"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Nathos_micro_nWL"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Nathos_micro_WL"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Nairobi_C_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Nairobi_D_micro_dAZ"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("CiraPlus_micro_dAZ"))
                                        {
                                            hasMatch = true;
                                        }
                                        else if (checkedStyles.Contains("FormHISelection.Style.BTE10_312") && si.ProductID.Equals("Cira_micro"))
                                        {
                                            hasMatch = true;
                                        }
                                        else
                                        {
                                            // No rule fitted, so this BTE item is left out of the
                                            // list although the query returned it.
                                            hasMatch = false;
                                        }
									}
								}
							}

							// Moved the gui param calculations after the styles check so we don't do unnecessary calcs.
							if (hasMatch)
							{
								// The config decides whether real-ear or 2cc values are shown;
								// only the first element of each array is used.
								if (GuiConfig.IsHISelectionDisplayUnit(GuiConfig.HISelectionDisplayUnits.RealEar))
								{
									// GetValidString turns values of 255 or more into an empty
									// cell.
									gainValue = GetValidString(si.GainRealEar[0]);
									mpoValue = GetValidString(si.MPORealEar[0]);
								}
								else
								{
									gainValue = GetValidString(si.Gain2CC[0]);
									mpoValue = GetValidString(si.MPO2CC[0]);
								}

								// The four cells must follow the designer's column order: model
								// name, localized style, gain, MPO. The node's Tag holds the
								// selection info that the tooltip and the selection group read
								// back.
								TreeListNode node = treeList.AppendNode(new object[] { si.ModelName, GuiStrings.GetString("Style." + si.Style.ToString()), gainValue, mpoValue }, -1);
								node.StateImageIndex = imgIdx;
								node.Tag = si;
							}
						}
					}


					// end loading and sorting
					treeList.EndUnboundLoad();
					// After loading and sorting resume, the group refreshes with Update and only
					// then is its selection switched back on.
					treeList.EndSort();
					this.hiGroup[side].Update();
					this.hiGroup[side].EnableSelection(true);
				}
				// match topvisible nodes
				if (this.treeListRight.TopVisibleNodeIndex == 0 ||
					(this.treeListLeft.TopVisibleNodeIndex != 0 && this.treeListLeft.TopVisibleNodeIndex > this.treeListRight.TopVisibleNodeIndex))
					this.treeListRight.TopVisibleNodeIndex = this.treeListLeft.TopVisibleNodeIndex;
				else
					this.treeListLeft.TopVisibleNodeIndex = this.treeListRight.TopVisibleNodeIndex;
				// If the assignments above did not leave both lists at the same top row, this
				// second pass raises the smaller index to the larger one.
				if (this.treeListLeft.TopVisibleNodeIndex < this.treeListRight.TopVisibleNodeIndex)
					this.treeListLeft.TopVisibleNodeIndex = this.treeListRight.TopVisibleNodeIndex;
				else if (this.treeListRight.TopVisibleNodeIndex < this.treeListLeft.TopVisibleNodeIndex)
					this.treeListRight.TopVisibleNodeIndex = this.treeListLeft.TopVisibleNodeIndex;

				// Set only after both lists are filled and aligned; from here on the scroll
				// handlers mirror positions.
				_bIsInitialized = true;
			}
			finally
			{
				// The guard keeps a null cursor from being disposed.
				if (cursor != null)
					cursor.Dispose();
			}
		}

		/// <summary>
		/// Feature selected.
		/// </summary>
		/// <param name="featureInfo">The <see cref="SelectionFeatureInfo"/> to get info from.</param>
		/// <returns>true if the given <see cref="SelectionFeatureInfo"/> has been selected, false otherwise.</returns>
		public bool HasFeatureSelected(SelectionFeatureInfo featureInfo)
		{
			// Checks against SelectedFeatures, so features added implicitly there, such as
			// TimeDomain, also count as selected.
			ArrayList selectedFeatures = new ArrayList(this.SelectedFeatures);
			return selectedFeatures.Contains(featureInfo);
		}

		#region Private Properties

		/// <summary>
		/// Gets or sets the saved HI name. Saves which HI was selected last time. Prepaired for SIDEBYSIDE selection. Prevent Update.
		/// </summary>
		private IHiSelectionInfo[] SavedSelection
		{
		// Backing array shared with the SelectedHiInfo setter; it is null until that setter has
		// run, and OnHISelectionChanged and QueryChanged index it, so SelectedHiInfo must be set
		// before selection or filter events occur.
		get
		{
			return _savedSelectedHiInfo;
		}
			set
			{
				_savedSelectedHiInfo = value;
			}
		}

		/// <summary>
		/// Values from 255 up are shown as an empty cell: 40 gives "40", 255 gives "". Negative
		/// values are printed as they are.
		/// </summary>
		private string GetValidString(short val)
		{
			if (val < 255)
				return val.ToString();

			return "";
		}

		/// <summary>
		/// Initializes the CheckBox CategoryList.
		/// Initializes Grainada CheckBox
		/// </summary>
		private void InitCategories()
		{
			// try to open productDB
			IHiSelectionInfo[] result = FittingUtils.HiSelectionNode.QueryHISelectionInfo(null, null, new HiCategory[] { HiCategory.GranadaDB }, null, null, null);

			//Create an array list that contains all the categories
			ArrayList al = new ArrayList(Enum.GetValues(typeof(ZalleRo.AppFramework.BusinessTypes.HiCategory)));
			//The order of the categories needs to be reversed.
			al.Reverse();
			// Counts only the checkboxes actually added. Each label is a run of 'l' characters,
			// al.Count - i long, so in the reversed enum order the first box added gets the
			// longest run and each next one is one shorter. GranadaDB is skipped without raising
			// i, yet still counts in al.Count.
			int i = 0;
			foreach (HiCategory hi in al)
			{
				CheckBox cb = new CheckBox();

				/*Category GranadaDB will not be initialized in the category list,because this HI category need to shown 
				 * also if old GranadaDB doesn't exist. The status of the HI must change in the fitting on all occurrences
				 * and be changed temporarily only for showing it in the selectionlist. 
				 */

				
				if (hi != HiCategory.GranadaDB)
				{
					cb.Text = new string('l', al.Count - i);
					cb.Font = new Font("WingDings", 12);
					cb.ForeColor = Color.DimGray;
					cb.HighlightStyle = HighlightStyle.Normal;
					cb.Tag = hi;
					multiCheckCategory.Controls.Add(cb);

					i++;
				}

			}

			// The separate Granada checkbox is enabled only when the query restricted to GranadaDB
			// returned a non-null result.
			checkBoxGranada.Text = GuiStrings.GetString(FamilyInfo.Granada.ToString());
			if (result == null)
				checkBoxGranada.Enabled = false;
			else
				checkBoxGranada.Enabled = true;
			// Attached after setup so building the controls does not rebuild the lists; both
			// changes lead to QueryChanged.
			checkBoxGranada.CheckedChanged += new EventHandler(checkBoxGranada_CheckedChanged);
			multiCheckCategory.CheckChanged += new ControlEventHandler(QueryChanged);
		}

		/// <summary>
		/// Gets selected HiCategories.
		/// </summary>
		private HiCategory[] SelectedCategories
		{
			get
			{
			// Checked category tags, plus GranadaDB when the separate Granada checkbox is checked.
			ArrayList selected = new ArrayList(multiCheckCategory.CheckedItems);

			if (checkBoxGranada.Checked)
			{
				selected.Add(HiCategory.GranadaDB);
			}

				// ToArray with a type requires every checked item to be a HiCategory, which the
				// checkbox tags set in InitCategories provide.
				return (HiCategory[])selected.ToArray(typeof(HiCategory));
			}
		}


		/// <summary>
		/// Initializes the FeatureCheckBoxes.
		/// </summary>
		private void InitFeatures()
		{
			// Each item's value is the SelectionFeatureInfo that SelectedFeatures later copies out
			// of CheckedItems.
			multiCheckFeatures.AddItem(GuiStrings.GetString("FormHISelection.Features.OpenFitting"), SelectionFeatureInfo.OpenDesign);
			multiCheckFeatures.AddItem(GuiStrings.GetString("FormHISelection.Features.ExternalReceiver"), SelectionFeatureInfo.ExternalReceiver);
			multiCheckFeatures.AddItem(GuiStrings.GetString("FormHISelection.Features.Power"), SelectionFeatureInfo.Power);

			multiCheckFeatures.AddItem(GuiStrings.GetString("FormHISelection.Features.Wireless"), SelectionFeatureInfo.CordlessFMAccessory);
			multiCheckFeatures.AddItem(GuiStrings.GetString("FormHISelection.Features.Remote"), SelectionFeatureInfo.Remote);
			multiCheckFeatures.AddItem(GuiStrings.GetString("FormHISelection.Features.FM"), SelectionFeatureInfo.FM);

			// Runs next to the designer's logging handler for the same event and rebuilds the
			// lists.
			multiCheckFeatures.CheckChanged += new ControlEventHandler(QueryChanged);
		}

		/// <summary>
		/// Gets the selected features specified by the checkbox check states.
		/// </summary>
		private SelectionFeatureInfo[] SelectedFeatures
		{
			get
			{
				ArrayList selectedFeatures = new ArrayList(multiCheckFeatures.CheckedItems);

				//Check for TD-HI availability and add appropriate feature to SelectedFeatures
				if (!GuiTools.ShowPfgHIs)
				{
					// When ShowPfgHIs is off, every query is also filtered by TimeDomain, even
					// with no feature box checked.
					selectedFeatures.Add(SelectionFeatureInfo.TimeDomain);
				}
				// The "AllDigitalFamilies" combo entry adds one more feature filter; that entry
				// exists only when ShowPfgHIs is on (see AdditionalFamilies).
				if (this.comboBoxFamily.SelectedIndex >= 0)
					if (((ListEntry) this.comboBoxFamily.SelectedItem).Value.ToString() == "AllDigitalFamilies")// only for All Digitals
				{
						selectedFeatures.Add(SelectionFeatureInfo.Oticon);
				}

				// Copies into a typed array, because the query takes SelectionFeatureInfo[].
				SelectionFeatureInfo[] featuresSelected = new SelectionFeatureInfo[selectedFeatures.Count];
				selectedFeatures.CopyTo(featuresSelected);
				return featuresSelected;
			}
		}

		/// <summary>
		/// Initializes the StypePanelItems.
		/// </summary>
		private void InitStyles()
		{
			// Show all styles in the selection control.
			// The following code produces a list of styles ordered as follows: CIC/Minicanal, HS, FS, BTE
			string[] styleLabels = new string[]
			{
				"FormHISelection.Style.CICMinicanal",
				"FormHISelection.Style.CanalHalfshell",
				"FormHISelection.Style.Fullshell",
				//Focus 09 only Pairs for BTE13 and BTE675 are available
				//Dual GainBox 002
				//Boostone BTE10_312 (00025760)
				"FormHISelection.Style.BTE10_312",
				"FormHISelection.Style.BTE13",
				"FormHISelection.Style.BTE675",
			};

			// Each item's value is the resource key itself, which SelectedStyles and InitListViews
			// compare against; only the label is localized.
			foreach (string s in styleLabels)
			{
				multiCheckStyles.AddItem(GuiStrings.GetString(s), s);
			}

			multiCheckStyles.CheckChanged += new ControlEventHandler(QueryChanged);
		}


		/// <summary>
		/// Gets the selected styles specified by the checkbox states.
		/// </summary>
		private Style[] SelectedStyles
		{
			get
			{
				ArrayList selectedStyles = new ArrayList();

				// Maps each checked key to Style values without duplicates. Example: BTE13 and
				// BTE10_312 checked gives [BTE675, BTE10_312]. With nothing checked the result is
				// an empty array.
				foreach (string item in this.multiCheckStyles.CheckedItems)
				{
					switch (item)
					{
						case "FormHISelection.Style.CICMinicanal":
							selectedStyles.Add(Style.CIC);
							selectedStyles.Add(Style.Minicanal);
							break;
						case "FormHISelection.Style.CanalHalfshell":
							selectedStyles.Add(Style.Halfshell);
							break;
						case "FormHISelection.Style.Fullshell":
							selectedStyles.Add(Style.Fullshell);
							break;
						//Focus 09 only Pairs for BTE13 and BTE675 are available
						//Dual GainBox 002
						case "FormHISelection.Style.BTE13":
							if (!selectedStyles.Contains(Style.BTE675))
								selectedStyles.Add(Style.BTE675);
							break;
						case "FormHISelection.Style.BTE675":
							if (!selectedStyles.Contains(Style.BTE675))
								selectedStyles.Add(Style.BTE675);
							break;
						//Boostone BTE10_312 (00025760)
						case "FormHISelection.Style.BTE10_312":
							if (!selectedStyles.Contains(Style.BTE675))
								selectedStyles.Add(Style.BTE675);
							if (!selectedStyles.Contains(Style.BTE10_312))
								selectedStyles.Add(Style.BTE10_312);
							break;
					}
				}

				// Copies into a typed array, because the query takes Style[].
				Style[] styles = new Style[selectedStyles.Count];
				selectedStyles.CopyTo(styles);
				return styles;
			}
		}

		/// <summary>
		/// Gets a string array with additional entries for families ListBox.
		/// </summary>
		private ListEntry[] AdditionalFamilies
		{
			get
			{
				ArrayList listEntrys = new ArrayList();
				// These entries sit at the top of the family combo; SelectedFamilies treats any
				// index inside their count as "all families".
				listEntrys.Add(new ListEntry(GuiStrings.GetString("Text.AllFamilies"), "AllFamilies"));
                if (GuiTools.ShowPfgHIs)
                    listEntrys.Add(new ListEntry(GuiStrings.GetString("Text.AllDigitalFamilies"), "AllDigitalFamilies"));

				return (ListEntry[])listEntrys.ToArray(typeof(ListEntry));
			}
		}

		/// <summary>
		/// Initializes the comboBoxFamilies.
		/// </summary>
		private void InitFamilies()
		{
			// Detached so that setting the data source and index does not call QueryChanged before
			// OnLoad's own InitListViews.
			comboBoxFamily.SelectedIndexChanged -= new EventHandler(this.comboBoxFamily_SelectedIndexChanged);

			ArrayList listEntrys = new ArrayList(this.AdditionalFamilies);
			foreach (FamilyInfo fi in this.AvailableFamilies)
			{
				// The label is localized; the value is the enum name, which SelectedFamilies
				// parses back with Enum.Parse.
				ListEntry entry = new ListEntry(GuiStrings.GetString(fi.ToString()), fi.ToString());
				listEntrys.Add(entry);
			}

			this.InitComboBox(comboBoxFamily, listEntrys, null);
			// Starts on the first entry, "all families".
			this.comboBoxFamily.SelectedIndex = 0;

			comboBoxFamily.SelectedIndexChanged += new EventHandler(this.comboBoxFamily_SelectedIndexChanged);
		}

		/// <summary>
		/// Initializes the given ComboBox.
		/// </summary>
		/// <param name="cb">the ComboBox to initialize</param>
		/// <param name="entries">List to fill the ComboBox with</param>
		/// <param name="selectedValue">the value to select after initialization</param>
		private void InitComboBox(System.Windows.Forms.ComboBox cb, ArrayList entries, object selectedValue)
		{
			// An empty list leaves the combo untouched. "Key" and "Value" are the ListEntry
			// members used for display and value.
			if (entries.Count > 0)
			{
				cb.DataSource = entries;
				cb.DisplayMember = "Key";
				cb.ValueMember = "Value";
				if (selectedValue != null)
					cb.SelectedValue = selectedValue;

				cb.EndUpdate();
			}
		}

		/// <summary>
		/// Gets the selected families specified by the combo box selection.
		/// </summary>
		private FamilyInfo[] SelectedFamilies
		{
			get
			{
				// Example: with two additional entries, indexes 0 and 1 give AvailableFamilies and
				// index 2 parses that entry's value into a single family.
				if (this.comboBoxFamily.SelectedIndex > this.AdditionalFamilies.Length-1)
				{
					// get the value corresponding to the selected item.
					string key = ((ListEntry)comboBoxFamily.SelectedItem).Value.ToString();
					// convert it to a familyInfo object
					return new FamilyInfo[] { (FamilyInfo) Enum.Parse(typeof(FamilyInfo), key) };
				}
				else
				{
					// The "all" entries return every family found among the available instruments.
					return AvailableFamilies;
				}
			}
		}

		/// <summary>
		/// Helper to check base list.
		/// </summary>
		private FamilyInfo[] AvailableFamilies
		{
			get
			{

				// Built once from AvailableHIs as the distinct families in order of first
				// appearance, then cached for the life of the form.
				if (_availableFamilies == null)
				{
					IHiSelectionInfo[] list = AvailableHIs;
					ArrayList af = new ArrayList();
					// Parse hilist and build families list.
					foreach (IHiSelectionInfo hi in list)
					{
						if (!af.Contains(hi.Family))
						{
							af.Add(hi.Family);
						}
					}
					_availableFamilies = new FamilyInfo[af.Count];
					af.CopyTo(_availableFamilies);
				}
				return _availableFamilies;
			}
		}

		#endregion

		#region Private Methods

		///<summary>
		///Show HI Info tooltip.
		///</summary>
		///<param name="side">Data from sender.</param>
		///<param name="sender">TreeList in which mouse moved.</param>
		///<param name="mousePt">Point in sender to calc the HiInfo Tooltip coord.</param>
		private void ShowHiInfo(Side side, object sender, Point mousePt)
		{
			// Any move cancels a pending close, so moving from the list onto the tooltip and back
			// keeps it open.
			this.StopClosingTimer();
			// Only a side enabled by a hover shows the tooltip; mouse moves alone do not open it.
			if (this._hiInfoToolTipEnabled[side])
			{
				// Hit-tests the list; Node is null over empty space.
				TreeListHitInfo hi = ((TreeList)sender).CalcHitInfo(mousePt);
				if (hi.Node != null)
				{
					// Access parent movie rectangle (rowControl1).
					int padding = this.columnControl1.DockPadding.All;
					// The tooltip covers the filter row, shrunk on each side by columnControl1's
					// padding and turned into screen coordinates, so its place does not follow the
					// mouse. Example: padding 4 shrinks the rectangle by 4 on every edge.
					Rectangle pt = Rectangle.Inflate(this.rowControl1.Bounds, -padding, -padding);
					pt = this.rowControl1.Parent.RectangleToScreen(pt);
					// Created lazily with the form as owner; HideHiInfo closes it and sets it to
					// null, so the next show creates a new one.
					if (this.hiInfoToolTip1 == null)
					{
						this.hiInfoToolTip1 = new HiInfoToolTip();
						this.hiInfoToolTip1.Owner = this;
					}
					// The "none" row gets no Tag in InitListViews, so hovering it passes that
					// row's unset Tag.
					this.hiInfoToolTip1.Display(pt, (IHiSelectionInfo)hi.Node.Tag);
				}
				else
				{
					// Over empty space the tooltip is only hidden and the instance is kept.
					if (this.hiInfoToolTip1 != null)
						this.hiInfoToolTip1.Hide();
				}
			}
		}

		/// <summary>
		/// Hide HI Info tooltip.
		/// </summary>
		/// <param name="side">Data from sender.</param>
		private void HideHiInfo(Side side)
		{
			// Stopping the timer first means a tick that is still due cannot close again.
			this.StopClosingTimer();
			if (this.hiInfoToolTip1 != null)
			{
				this.hiInfoToolTip1.Close();
				this.hiInfoToolTip1 = null;
			}
			// The side is disabled, so a new hover is needed before the tooltip shows again.
			this.EnableHiInfo(side, false);
		}

		/// <summary>
		/// Start hide HI Info tooltip timer when user really closes HiTreeList.
		/// </summary>
		/// <param name="side">Data from sender.</param>
		private void StartHideHiInfo(Side side)
		{
			// One timer is created on first use and reused, ticking after 300 ms.
			if (this._closingTimer == null)
			{
				this._closingTimer = new Timer();
				this._closingTimer.Tick += new EventHandler(hiInfoClosingTimer_Tick);
				this._closingTimer.Interval = 300;
			}
			// Only the side that was left most recently is stored; the tick closes the tooltip and
			// disables that side.
			this._closingSide = side;
			this._closingTimer.Start();
		}

		/// <summary>
		/// Start the show HiTreeList tooltip.
		/// </summary>
		/// <param name="side">Data from sender.</param>
		/// <param name="enabled">Enable or disable tooltip.</param>
		private void EnableHiInfo(Side side, bool enabled)
		{
			// Indexed by (int)side, so Left and Right map to slots 0 and 1.
			this._hiInfoToolTipEnabled[(int)side] = enabled;
		}

		/// <summary>
		/// Stop HI Info tooltip close timer.
		/// </summary>
		private void StopClosingTimer()
		{
			if (this._closingTimer != null)
				this._closingTimer.Stop();

		}
		
		/// <summary>
		/// Get image index to indicate whether HI is audiologically appropriate or not.
		/// </summary>
		/// <param name="si">HiSelectionInfo.</param>
		/// <param name="side">Side of child.</param>
		/// <returns>Index of image.</returns>
		private int GetStateImageIndex(IHiSelectionInfo si, Side side)
		{
			// check "Audiologically appropriate" and set state image index.
			bool hasMatch = true;
			// Filled by IsAudiologicalAppropriate, not read afterwards.
			double deviation = 0;
			int imgIdx = 0;
			AudiogramMeasurement acAudio = FittingUtils.CurrentPatient.GetDiagnostics(side).Audiogram.AC;
			FittingMode mode = FittingUtils.CurrentFittingMode;

			// Without an AC audiogram for the side the result stays 0.
			if ((acAudio != null) &&
				FittingUtils.HiSelectionNode.IsAudiologicalAppropriate(acAudio.Points, si, out deviation))
			{
				imgIdx = AudiogramOkSmallImageIndex;
			}

			// Outside SmartFit and Hybrid modes the image is reset to 0 for the Granada family,
			// for Halfshell, Minicanal, CIC and BTE675 styles, for two product IDs, and for
			// Fullshell in JuniorBaby mode. Only the image changes; the row still stays in the
			// list. Example: an appropriate CIC model in another mode gets 0.
			if (mode != FittingMode.SmartFit && mode != FittingMode.Hybrid)
			{
				if (si.Family == FamilyInfo.Granada)
				{
					hasMatch = false;
				}

				if (si.Style == Style.Halfshell || si.Style == Style.Minicanal || si.Style == Style.CIC || si.Style == Style.BTE675)
				{
					hasMatch = false;
				}

				if (si.ProductID == "Athens_111_dAZ" || si.ProductID == "Athens_101_dAZ")
				{
					hasMatch = false;
				} 

				if (mode == FittingMode.JuniorBaby && si.Style == Style.Fullshell)
				{
					hasMatch = false;
				}

				if (!hasMatch)
				{
					imgIdx = 0;
				}
			}

			return imgIdx;
		}

		/// <summary>
		/// The panel design height has been changed. Adjust the panel height without deformation.
		/// CompactFittingLight removed the Button.
		/// </summary>
		private void InitPanelGranada()
		{
			// Restores the designer size and then pins the panel to the bottom right of
			// captionPanel4. Example: a 200x150 caption panel and an 80x30 panel give location
			// (120, 120).
			this.panelGranada.Size = this._initialSizePanelGranada;
			this.panelGranada.Location = new Point(this.captionPanel4.Width - this.panelGranada.Width,
				this.captionPanel4.Height - this.panelGranada.Height);
			this.checkBoxGranada.Location = this._initialLocationCheckBoxGranada;
			this.checkBoxGranada.Size = this._initialSizeCheckBoxGranada;
		}

		private void SyncSortOrder(TreeList srcTreeList, TreeList dstTreeList)
		{
			// EndSort on the destination raises its EndSorting handler, which would call back with
			// source and destination swapped; the flag stops that loop.
			if (this._inSyncSortOrder)
				return;
			this._inSyncSortOrder = true;
			dstTreeList.BeginSort();
			for (int i = 0; i < srcTreeList.Columns.Count; i++)
			{
				// Columns are matched by position, which relies on both lists having the same
				// column order.
				dstTreeList.Columns[i].SortOrder = srcTreeList.Columns[i].SortOrder;
			}
			dstTreeList.EndSort();
			this._inSyncSortOrder = false;
		}

		private void TraceSelectedCheckBoxItem(object sender, ControlEventArgs e)
		{
			// Logs for every checkbox whose text equals that of the changed control.
			MultiCheckBox mcb = sender as MultiCheckBox;

			foreach (CheckBox cb in mcb.Controls)
			{
				if (e.Control.Text == cb.Text)
				{
					try
					{
						// Logging errors are swallowed, so a failed trace cannot break a filter
						// change.
						if (GuiConfig.LogAllFittingActions)
						{
							List<TraceParam> tp = new List<TraceParam>();
							tp.Add(new TraceParam("Item", cb.Text));
							tp.Add(new TraceParam("Selected", cb.Checked.ToString()));

							FALogHelper.TraceCommand(TraceAction.HiSelectionFilterChanged, (Control)sender, tp);
						}
					}
					catch
					{ }
				}
			}
		}

		#endregion


		#region Events
		protected override void OnLoad(EventArgs e)
		{
			// The whole load, including the first list fill, runs inside the timing measurement.
			using (new MeasureTime(MeasureTime.Types.HiSelectionDialog))
			{
				// Forms or controls will be added to the base FormDialogBase Controls here.
				base.OnLoad(e);
				// add contents to comboBoxes and checkBoxes
				this.InitCategories();
				// The filter controls must be filled before InitListViews, which reads
				// SelectedFamilies, SelectedStyles, SelectedCategories and SelectedFeatures.
				this.InitStyles();
				this.InitFeatures();
				this.InitFamilies();
				this.InitListViews();
				// CompactFittingLight driftpin001 - Init Granada Button and Panel.
				this.InitPanelGranada();
			}
		}

		private void OnHISelectionChanged(Side side)
		{
			// Writes into the shared SavedSelection array, which requires SelectedHiInfo to have
			// been set.
			this.SavedSelection[side] = this.hiGroup[side].Selection;

			// If the item selected is different than the first item selected, then the migration button will give the user a chance to migrate the HI settings if the right Hi is different than the left Hi.
			if (((this.hiGroup[Side.Left].Selection != null) && (this._firstSelectedHIID[Side.Left] != this.hiGroup[Side.Left].Selection.HIID) && (this._firstSelectedHIID[Side.Left] != "")) ||
				((this.hiGroup[Side.Right].Selection != null) && (this._firstSelectedHIID[Side.Right] != this.hiGroup[Side.Right].Selection.HIID) && (this._firstSelectedHIID[Side.Right] != "")))
				// Fit to FittingUtils.CurrentFitting != null, because of Sim fitting. Changing from old database to new db with Sim fitting is not possible anymore (at least when CurrenFitting is not null)
                this.buttonMigrateHiSettings.Visible =
                    FittingUtils.GetCurrentFitting(Side.Both) != null
                    && ChinookConfig.IsDevelopmentVersion();
			else
				this.buttonMigrateHiSettings.Visible = false;

			// Any change, including a change to "none", resets this side's color to the new
			// model's default.
			ResetShellColor(side);
			// The compatibility check runs only when both sides have a model.
			if (this.SavedSelection[Side.Left] == null || this.SavedSelection[Side.Right] == null)
				return;

			// Cleared so the changes below do not start the scroll mirroring.
			_bIsInitialized = false;
			// For an incompatible pair the side just changed wins: its model is copied to the
			// other side, saved, and that side's color is reset. Example: right holds B, the user
			// picks A on the left, A and B are incompatible, so right becomes A as well.
			if (!FittingUtils.HiSelectionNode.QueryHICompatibility(SavedSelection[Side.Left].ProductID, SavedSelection[Side.Right].ProductID))
			{
				if (side == Side.Left)
				{
					this.hiGroup[Side.Right].Selection = this.hiGroup[Side.Left].Selection;
					this.SavedSelection[Side.Right] = this.hiGroup[Side.Right].Selection;
					this.ResetShellColor(Side.Right);
				}
				else
				{
					this.hiGroup[Side.Left].Selection = this.hiGroup[Side.Right].Selection;
					this.SavedSelection[Side.Left] = this.hiGroup[Side.Left].Selection;
					this.ResetShellColor(Side.Left);
				}
			}
			// Aligns the other list to the same top row as the list that changed.
			int index = this.hiGroup[side].ListView.TopVisibleNodeIndex;
			this.hiGroup[side == Side.Left ? Side.Right : Side.Left].ListView.TopVisibleNodeIndex = index;
			_bIsInitialized = true;
		}
		#region Shell Color

		private void ResetShellColor(Side side)
		{
			// A model without colors, or no model, leaves an empty color; the picture panel is
			// redrawn either way.
			if (hiGroup[side].Selection != null && hiGroup[side].Selection.Colors != null)
			{
				_selectedColors[side] = hiGroup[side].Selection.Colors.DefaultValue;
			}
			else
			{
				_selectedColors[side] = string.Empty;
			}
			hiGroup[side].UpdatePicturePanel(_selectedColors[side]);
		}

		#endregion

		/// <summary>
		/// DataHolder Changed.
		/// </summary>
		/// <param name="sender">DataHolder.</param>
		/// <param name="e">EventData.</param>
		private void QueryChanged(object sender, ControlEventArgs e)
		{
			//CompactFittingLight
			this.InitListViews();
			// ClearNodes dropped the selections, so each side gets its saved model back; this
			// indexes SavedSelection and needs it set.
			foreach (Side side in Side.Sides)
			{
				this.hiGroup[side].Selection = this.SavedSelection[side];
			}
		}

		private void UpdateCheckBoxAudiogramImage()
		{
			// Shows the audiogram image from the collection while checked, and no image otherwise.
			this.checkBoxUseAudiogram.Image = this.checkBoxUseAudiogram.Checked ? this.stateImageCollection.Images[AudiogramOkImageIndex] : null;
		}

		private void checkBoxGranada_CheckedChanged(object sender, EventArgs e)
		{
			// The ControlEventArgs only satisfies QueryChanged's signature; the rebuild uses the
			// filter controls, not the arguments.
			QueryChanged(sender, new ControlEventArgs(this));
			FALogCheckBox(sender);
		}

		private static void FALogCheckBox(object sender)
		{
			// Logging errors are swallowed so they cannot break the checkbox change.
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(TraceAction.HiSelectionFilterChanged, (Control)sender);
				}
			}
			catch
			{ }
		}

		private void comboBoxFamily_SelectedIndexChanged(object sender, EventArgs e)
		{
			QueryChanged(sender, new ControlEventArgs(this));
		}

		//00025061
		private void checkBoxUseAudiogram_CheckedChanged(object sender, EventArgs e)
		{
			// The image is updated before the rebuild, which now works out or skips the state
			// images.
			UpdateCheckBoxAudiogramImage();
			QueryChanged(sender, new ControlEventArgs(this));
			FALogCheckBox(sender);
		}

		private void treeListRight_TopVisibleNodeIndexChanged(object sender, EventArgs e)
		{
			// Mirrors only after initialization; the write raises the other list's handler, which
			// writes back the same value.
			if (this._bIsInitialized)
				this.treeListLeft.TopVisibleNodeIndex = this.treeListRight.TopVisibleNodeIndex;
		}

		private void treeListLeft_TopVisibleNodeIndexChanged(object sender, EventArgs e)
		{
			if (this._bIsInitialized)
				this.treeListRight.TopVisibleNodeIndex = this.treeListLeft.TopVisibleNodeIndex;
		}

		private void multiCheckStyles_CheckChanged(object sender, ControlEventArgs e)
		{
			TraceSelectedCheckBoxItem(sender, e);
		}

		private void multiCheckFeatures_CheckChanged(object sender, ControlEventArgs e)
		{
			TraceSelectedCheckBoxItem(sender, e);
		}

		private void multiCheckCategory_CheckChanged(object sender, ControlEventArgs e)
		{
			TraceSelectedCheckBoxItem(sender, e);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// With no row selected the side's selection is cleared; otherwise its color is reset
			// to the model's default and stored in the session accessories. The button's
			// DialogResult closes the dialog after this runs.
			if (treeListLeft.SelectedNode == null)
			{
				this.hiGroup[Side.Left].Selection = null;
			}
			else
			{
				ResetShellColor(Side.Left);
				AccessoriesHelper.SessionsPatientAccessories.ShellColorLeft = _selectedColors[Side.Left];
			}
			if (treeListRight.SelectedNode == null)
			{
				this.hiGroup[Side.Right].Selection = null;
			}
			else
			{
				ResetShellColor(Side.Right);
				AccessoriesHelper.SessionsPatientAccessories.ShellColorRight = _selectedColors[Side.Right];
			}
		}

		private void buttonMigrateHiSettings_Click(object sender, EventArgs e)
		{
		}
		// CompactFittingLight driftpin001 - Show/Hide HI Info tooltip.
		private void treeListLeft_MouseLeave(object sender, EventArgs e)
		{
			// Leaving the list starts the delayed close instead of hiding at once.
			this.StartHideHiInfo(Side.Left);
		}

		private void treeListRight_MouseLeave(object sender, EventArgs e)
		{
			this.StartHideHiInfo(Side.Right);
		}
		private void treeListRight_MouseMove(object sender, MouseEventArgs e)
		{
			// The event's point is already in the list's coordinates.
			this.ShowHiInfo(Side.Right, sender, new Point(e.X, e.Y));
		}
		private void treeListLeft_MouseMove(object sender, MouseEventArgs e)
		{
			this.ShowHiInfo(Side.Left, sender, new Point(e.X, e.Y));
		}
		private void treeListRight_MouseHover(object sender, EventArgs e)
		{
			this.EnableHiInfo(Side.Right, true);
			// MouseHover carries no point, so the cursor position is turned into the list's
			// coordinates.
			this.ShowHiInfo(Side.Right, sender, this.treeListRight.PointToClient(Control.MousePosition));
		}
		private void treeListLeft_MouseHover(object sender, EventArgs e)
		{
			this.EnableHiInfo(Side.Left, true);
			this.ShowHiInfo(Side.Left, sender, this.treeListLeft.PointToClient(Control.MousePosition));
		}

		// #00004119
		private void treeListRight_EndSorting(object sender, EventArgs e)
		{
			// After a sort in one list the other gets the same column sort orders.
			this.SyncSortOrder(this.treeListRight, this.treeListLeft);
		}

		private void treeListLeft_EndSorting(object sender, EventArgs e)
		{
			this.SyncSortOrder(this.treeListLeft, this.treeListRight);
		}

		/// <summary>
		/// Hides unused menu item.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeList_ShowTreeListMenu(object sender, TreeListMenuEventArgs e)
		{
			// Hides the item at position 2 of the menu, which requires the menu to have at least
			// three items.
			DXMenuItem item = (DXMenuItem)e.Menu.Items[2];
			item.Visible = false;
		}

		/// <summary>
		/// Close HiInfo tooltip when timer stops.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void hiInfoClosingTimer_Tick(object sender, EventArgs e)
		{
			// The side comes from StartHideHiInfo, and HideHiInfo stops the timer, so it closes
			// once per start.
			this.HideHiInfo(this._closingSide);
		}

		/// <summary>
		///  The export of the current database into
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonExportHiToolTipContent_Click(object sender, EventArgs e)
		{
			// Stays empty when the save dialog is cancelled, and then nothing is exported.
			string fileName = string.Empty;
			// The save dialog is disposed before the export begins.
			using (FileDialog saveDialog = new SaveFileDialog())
			{
				saveDialog.Filter = @"XML files (*.xml)|*.xml";
				saveDialog.InitialDirectory = Application.StartupPath;

				if (saveDialog.ShowDialog() == DialogResult.OK)
				{
					fileName = saveDialog.FileName;
				}
			}

			using (AppCursor.Wait())
			{
				if (fileName != string.Empty)
				{
					// Exports all unfiltered instruments, not only the rows currently listed.
					HiInfoToolTipExport exportWindow = new HiInfoToolTipExport(fileName, this.AvailableHIs);

					// The success message appears before validation; validation problems raised as
					// ArgumentException are shown in a second message.
					if (exportWindow.WriteXML())
					{
						MessageBox.Show(this, string.Format("Exported successfully to {0}", fileName), "Export HI info tooltip");
						try
						{
							exportWindow.ValidateXmlFile(fileName);
						}
						catch (ArgumentException ae)
						{
							MessageBox.Show(this, string.Format("Failed to validate XML file with schema {0}\nError message: {1}", fileName, ae.Message), "Validate XML Schema");
						}
					}
				}
			}
		}
		#endregion Events

		#region Private Variables

		/// <summary>
		/// Base Families List.
		/// </summary>
		private FamilyInfo[] _availableFamilies;

		/// <summary>
		/// Flag if class is loaded.
		/// </summary>
		private bool _bIsInitialized;

		//CompactFittingLight driftpin001 - Hide/Show HI Info tooltip.
		/// <summary>
		/// Class.
		/// </summary>
		private ZalleRo.FittingApp.Fentanix.HiInfoToolTip hiInfoToolTip1;

		// CompactFittingLight driftpin001 - Freeing up Space for AutomaticHISelection.
		/// <summary>
		/// Initial size of PanelGranada.
		/// </summary>
		private Size _initialSizePanelGranada;

		/// <summary>
		/// Initial size of CheckBoxGranada.
		/// </summary>
		private Size _initialSizeCheckBoxGranada;

		/// <summary>
		/// Initial location of CheckBoxGranada.
		/// </summary>
		private Point _initialLocationCheckBoxGranada;

		/// <summary>
		/// Available HIs.
		/// </summary>
		private IHiSelectionInfo[] _availableHIs;

		/// <summary>
		/// All instruments the selection offers, queried once without filters.
		/// </summary>
		private IHiSelectionInfo[] AvailableHIs
		{
			get
			{
				if (_availableHIs == null)
				{
					// All filters null gives the unfiltered set, queried once and cached for
					// AvailableFamilies and the export.
					_availableHIs = FittingUtils.HiSelectionNode.QueryHISelectionInfo(null, null, null, null, null, null);
				}
				return _availableHIs;
			}
		}

		/// <summary>
		/// _savedSelectedHIName holds the HIs selected
		/// </summary>
		private IHiSelectionInfo[] _savedSelectedHiInfo;

		/// <summary>
		/// Fill the SavedSelection with first selecion. Check if a HI selection has changed.
		/// </summary>
		private string[] _firstSelectedHIID;

		/// <summary>
		/// Hearing Instrument selection groups.
		/// </summary>
		private HiSelectionGroup[] hiGroup;

		/// <summary>
		/// Flag for Method SyncSortOrder to avoid recursion.
		/// </summary>
		private bool _inSyncSortOrder;


		#endregion End Private Variables

		#region Windows.Forms Designer

		/// <summary>
		/// Container the designer hands to stateImageCollection.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CaptionPanel pictureBoxRight;
		private CaptionPanel pictureBoxLeft;
		private DiagnosticsControl rangeControlRight;
		private DiagnosticsControl rangeControlLeft;
		private Button buttonOK;
		private Button buttonCancel;
		private TableControl tableControl1;
		private RowControl rowControl2;
		private RowControl rowControl3;
		private ColumnControl columnControl5;
		private ColumnControl columnControl6;
		private ColumnControl columnControl7;
		private ColumnControl columnControl8;
		private ColumnControl columnControl9;
		private ColumnControl columnControl10;
		/// <summary>
		/// The right list sits in columnControl5, to the left of columnControl6, which holds the
		/// left list.
		/// </summary>
		private TreeList treeListRight;
		private TreeListColumn treeListColumn1;
		private TreeListColumn treeListColumn2;
		private TreeListColumn treeListColumn3;
		private TreeListColumn treeListColumn4;
		private TreeList treeListLeft;
		private TreeListColumn treeListColumn5;
		private TreeListColumn treeListColumn6;
		private TreeListColumn treeListColumn7;
		private TreeListColumn treeListColumn8;
		private TableControl tableControl2;
		/// <summary>
		/// Its bounds set where the HI info tooltip appears.
		/// </summary>
		private RowControl rowControl1;
		private ColumnControl columnControl1;
		private CaptionPanel captionPanel1;
		private ComboBox comboBoxFamily;
		private CheckBox checkBoxUseAudiogram;
		private ColumnControl columnControl2;
		private CaptionPanel captionPanel2;
		/// <summary>
		/// Item values are style resource keys, read by SelectedStyles and InitListViews.
		/// </summary>
		private MultiCheckBox multiCheckStyles;
		private ColumnControl columnControl3;
		private CaptionPanel captionPanel3;
		private MultiCheckBox multiCheckFeatures;
		private ColumnControl columnControl4;
		private CaptionPanel captionPanel4;
		private MultiCheckBox multiCheckCategory;
		/// <summary>
		/// Adds GranadaDB to SelectedCategories outside the category checkbox list.
		/// </summary>
		private CheckBox checkBoxGranada;
		/// <summary>
		/// Image source for node state images and for the audiogram checkbox, read at indexes 1 and
		/// 2.
		/// </summary>
		private DevExpress.Utils.ImageCollection stateImageCollection;
		private IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
		/// <summary>
		/// The designer gives it DialogResult Yes, so a click closes the dialog with that result.
		/// </summary>
		private Button buttonMigrateHiSettings;
		private Panel panelGranada;
		private Button buttonExportHiToolTipContent;

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormHISelection));
			this.pictureBoxRight = new CaptionPanel();
			this.pictureBoxLeft = new CaptionPanel();
			this.rangeControlRight = new DiagnosticsControl();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.rangeControlLeft = new DiagnosticsControl();
			this.tableControl1 = new TableControl();
			this.rowControl2 = new RowControl();
			this.columnControl5 = new ColumnControl();
			this.treeListRight = new TreeList();
			this.treeListColumn1 = new TreeListColumn();
			this.treeListColumn2 = new TreeListColumn();
			this.treeListColumn3 = new TreeListColumn();
			this.treeListColumn4 = new TreeListColumn();
			this.stateImageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.columnControl6 = new ColumnControl();
			this.treeListLeft = new TreeList();
			this.treeListColumn5 = new TreeListColumn();
			this.treeListColumn6 = new TreeListColumn();
			this.treeListColumn7 = new TreeListColumn();
			this.treeListColumn8 = new TreeListColumn();
			this.rowControl3 = new RowControl();
			this.columnControl7 = new ColumnControl();
			this.columnControl8 = new ColumnControl();
			this.columnControl9 = new ColumnControl();
			this.columnControl10 = new ColumnControl();
			this.tableControl2 = new TableControl();
			this.rowControl1 = new RowControl();
			this.columnControl1 = new ColumnControl();
			this.captionPanel1 = new CaptionPanel();
			this.comboBoxFamily = new ComboBox();
			this.checkBoxUseAudiogram = new CheckBox();
			this.columnControl2 = new ColumnControl();
			this.captionPanel2 = new CaptionPanel();
			this.multiCheckStyles = new MultiCheckBox();
			this.columnControl3 = new ColumnControl();
			this.captionPanel3 = new CaptionPanel();
			this.multiCheckFeatures = new MultiCheckBox();
			this.columnControl4 = new ColumnControl();
			this.captionPanel4 = new CaptionPanel();
			this.panelGranada = new Panel();
			this.checkBoxGranada = new CheckBox();
			this.multiCheckCategory = new MultiCheckBox();
			this.faLogExtenderProvider1 = new IpfgFittingLogging.FALogExtenderProvider();
			this.buttonMigrateHiSettings = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonExportHiToolTipContent = new ZalleRo.AppPlatform.Gui.Button();
			this.panelDialogButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
			this.tableControl1.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateImageCollection)).BeginInit();
			this.columnControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListLeft)).BeginInit();
			this.rowControl3.SuspendLayout();
			this.columnControl7.SuspendLayout();
			this.columnControl8.SuspendLayout();
			this.columnControl9.SuspendLayout();
			this.columnControl10.SuspendLayout();
			this.tableControl2.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
			this.captionPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxFamily)).BeginInit();
			this.columnControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).BeginInit();
			this.captionPanel2.SuspendLayout();
			this.columnControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel3)).BeginInit();
			this.captionPanel3.SuspendLayout();
			this.columnControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel4)).BeginInit();
			this.captionPanel4.SuspendLayout();
			this.panelGranada.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonExportHiToolTipContent);
			this.panelDialogButtons.Controls.Add(this.buttonMigrateHiSettings);
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			this.panelDialogButtons.Controls.Add(this.buttonCancel);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonMigrateHiSettings, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonExportHiToolTipContent, 0);
			// 
			// pictureBoxRight
			// 
			this.pictureBoxRight.BackColor = System.Drawing.Color.White;
			this.pictureBoxRight.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Hidden;
			this.pictureBoxRight.ButtonImage = null;
			this.pictureBoxRight.CaptionInflateSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.pictureBoxRight, "pictureBoxRight");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxRight, null);
			this.pictureBoxRight.Name = "pictureBoxRight";
			this.pictureBoxRight.TabStop = false;
			this.pictureBoxRight.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
			this.pictureBoxRight.TextHeight = 20;
			// 
			// pictureBoxLeft
			// 
			this.pictureBoxLeft.BackColor = System.Drawing.Color.White;
			this.pictureBoxLeft.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Hidden;
			this.pictureBoxLeft.ButtonImage = null;
			this.pictureBoxLeft.CaptionInflateSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.pictureBoxLeft, "pictureBoxLeft");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxLeft, null);
			this.pictureBoxLeft.Name = "pictureBoxLeft";
			this.pictureBoxLeft.TabStop = false;
			this.pictureBoxLeft.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
			this.pictureBoxLeft.TextHeight = 20;
			// 
			// rangeControlRight
			// 
			this.rangeControlRight.BackColor = System.Drawing.Color.White;
			this.rangeControlRight.BorderBottom = 25;
			this.rangeControlRight.BorderLeft = 25;
			this.rangeControlRight.BorderTop = 8;
			this.rangeControlRight.ButtonsVisible = false;
			this.rangeControlRight.ColorAxis = System.Drawing.Color.Transparent;
			this.rangeControlRight.ColorBorder = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.rangeControlRight, "rangeControlRight");
			this.rangeControlRight.EarSideInt = 1;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.rangeControlRight, null);
			this.rangeControlRight.KeepAspectRatio = false;
			this.rangeControlRight.LegendSelectEnabled = false;
			this.rangeControlRight.Name = "rangeControlRight";
			this.rangeControlRight.ReadOnly = true;
			this.rangeControlRight.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft;
			this.rangeControlRight.XAxis = new Axis(this.rangeControlRight, 100D, 10000D, false, 10D, 1D, 10D, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.rangeControlRight.YAxis = new Axis(this.rangeControlRight, 0D, 130D, false, 10D, 5D, 20D, 0, "", "", "");
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonOK, null);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BorderSize = 3;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonCancel, null);
			this.buttonCancel.Name = "buttonCancel";
			// 
			// rangeControlLeft
			// 
			this.rangeControlLeft.BackColor = System.Drawing.Color.White;
			this.rangeControlLeft.BorderBottom = 25;
			this.rangeControlLeft.BorderLeft = 25;
			this.rangeControlLeft.BorderTop = 8;
			this.rangeControlLeft.ButtonsVisible = false;
			this.rangeControlLeft.ColorAxis = System.Drawing.Color.Transparent;
			this.rangeControlLeft.ColorBorder = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.rangeControlLeft, "rangeControlLeft");
			this.rangeControlLeft.EarSideInt = 0;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.rangeControlLeft, null);
			this.rangeControlLeft.KeepAspectRatio = false;
			this.rangeControlLeft.LegendSelectEnabled = false;
			this.rangeControlLeft.Name = "rangeControlLeft";
			this.rangeControlLeft.ReadOnly = true;
			this.rangeControlLeft.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopRight;
			this.rangeControlLeft.XAxis = new Axis(this.rangeControlLeft, 100D, 10000D, false, 10D, 1D, 10D, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.rangeControlLeft.YAxis = new Axis(this.rangeControlLeft, 0D, 130D, false, 10D, 5D, 20D, 0, "", "", "");
			// 
			// tableControl1
			// 
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Controls.Add(this.rowControl2);
			this.tableControl1.Controls.Add(this.rowControl3);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.tableControl1, null);
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl2);
			this.tableControl1.Rows.Add(this.rowControl3);
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl5);
			this.rowControl2.Columns.Add(this.columnControl6);
			this.rowControl2.Controls.Add(this.columnControl5);
			this.rowControl2.Controls.Add(this.columnControl6);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl2, null);
			this.rowControl2.HeightPercent = 35;
			this.rowControl2.HeightTypeInt = 1;
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl5
			// 
			resources.ApplyResources(this.columnControl5, "columnControl5");
			this.columnControl5.Controls.Add(this.treeListRight);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl5, null);
			this.columnControl5.Name = "columnControl5";
			// 
			// treeListRight
			// 
			this.treeListRight.Appearance.Empty.Options.UseBackColor = true;
			this.treeListRight.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(156)))), ((int)(((byte)(138)))));
			this.treeListRight.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.treeListRight.Appearance.FocusedRow.Options.UseBackColor = true;
			this.treeListRight.Appearance.FocusedRow.Options.UseForeColor = true;
			this.treeListRight.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.treeListRight.Appearance.HeaderPanel.Options.UseFont = true;
			this.treeListRight.Columns.AddRange(new TreeListColumn[] {
									this.treeListColumn1,
									this.treeListColumn2,
									this.treeListColumn3,
									this.treeListColumn4});
			resources.ApplyResources(this.treeListRight, "treeListRight");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.treeListRight, "Right Model Selection");
			this.treeListRight.HeaderFontStyle = System.Drawing.FontStyle.Bold;
			this.treeListRight.HoverNode = null;
			this.treeListRight.IndicatorWidth = 4;
			this.treeListRight.Name = "treeListRight";
			this.treeListRight.OptionsBehavior.Editable = false;
			this.treeListRight.OptionsBehavior.ShowToolTips = false;
			this.treeListRight.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListRight.OptionsView.ShowFocusedFrame = false;
			this.treeListRight.OptionsView.ShowHorzLines = false;
			this.treeListRight.OptionsView.ShowIndicator = false;
			this.treeListRight.OptionsView.ShowRoot = false;
			this.treeListRight.OptionsView.ShowVertLines = false;
			this.treeListRight.StateImageList = this.stateImageCollection;
			this.treeListRight.TopVisibleNodeIndexChanged += new System.EventHandler(this.treeListRight_TopVisibleNodeIndexChanged);
			this.treeListRight.EndSorting += new System.EventHandler(this.treeListRight_EndSorting);
			// 
			// treeListColumn1
			// 
			resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
			this.treeListColumn1.FieldName = "treeListColumn1";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// treeListColumn2
			// 
			resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
			this.treeListColumn2.FieldName = "treeListColumn2";
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// treeListColumn3
			// 
			resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
			this.treeListColumn3.FieldName = "treeListColumn3";
			this.treeListColumn3.Name = "treeListColumn3";
			this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// treeListColumn4
			// 
			resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
			this.treeListColumn4.FieldName = "treeListColumn4";
			this.treeListColumn4.Name = "treeListColumn4";
			this.treeListColumn4.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// stateImageCollection
			// 
			this.stateImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("stateImageCollection.ImageStream")));
			// 
			// columnControl6
			// 
			resources.ApplyResources(this.columnControl6, "columnControl6");
			this.columnControl6.Controls.Add(this.treeListLeft);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl6, null);
			this.columnControl6.Name = "columnControl6";
			// 
			// treeListLeft
			// 
			this.treeListLeft.Appearance.Empty.Options.UseBackColor = true;
			this.treeListLeft.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(156)))), ((int)(((byte)(233)))));
			this.treeListLeft.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.treeListLeft.Appearance.FocusedRow.Options.UseBackColor = true;
			this.treeListLeft.Appearance.FocusedRow.Options.UseForeColor = true;
			this.treeListLeft.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.treeListLeft.Appearance.HeaderPanel.Options.UseFont = true;
			this.treeListLeft.Columns.AddRange(new TreeListColumn[] {
									this.treeListColumn5,
									this.treeListColumn6,
									this.treeListColumn7,
									this.treeListColumn8});
			resources.ApplyResources(this.treeListLeft, "treeListLeft");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.treeListLeft, "Left Model Selection");
			this.treeListLeft.HeaderFontStyle = System.Drawing.FontStyle.Bold;
			this.treeListLeft.HoverNode = null;
			this.treeListLeft.IndicatorWidth = 4;
			this.treeListLeft.Name = "treeListLeft";
			this.treeListLeft.OptionsBehavior.Editable = false;
			this.treeListLeft.OptionsBehavior.ShowToolTips = false;
			this.treeListLeft.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListLeft.OptionsView.ShowFocusedFrame = false;
			this.treeListLeft.OptionsView.ShowHorzLines = false;
			this.treeListLeft.OptionsView.ShowIndicator = false;
			this.treeListLeft.OptionsView.ShowRoot = false;
			this.treeListLeft.OptionsView.ShowVertLines = false;
			this.treeListLeft.StateImageList = this.stateImageCollection;
			this.treeListLeft.TopVisibleNodeIndexChanged += new System.EventHandler(this.treeListLeft_TopVisibleNodeIndexChanged);
			this.treeListLeft.EndSorting += new System.EventHandler(this.treeListLeft_EndSorting);
			// 
			// treeListColumn5
			// 
			resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
			this.treeListColumn5.FieldName = "treeListColumn1";
			this.treeListColumn5.Name = "treeListColumn5";
			this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// treeListColumn6
			// 
			resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
			this.treeListColumn6.FieldName = "treeListColumn2";
			this.treeListColumn6.Name = "treeListColumn6";
			this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// treeListColumn7
			// 
			resources.ApplyResources(this.treeListColumn7, "treeListColumn7");
			this.treeListColumn7.FieldName = "treeListColumn3";
			this.treeListColumn7.Name = "treeListColumn7";
			this.treeListColumn7.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// treeListColumn8
			// 
			resources.ApplyResources(this.treeListColumn8, "treeListColumn8");
			this.treeListColumn8.FieldName = "treeListColumn4";
			this.treeListColumn8.Name = "treeListColumn8";
			this.treeListColumn8.OptionsColumn.AllowMoveToCustomizationForm = false;
			// 
			// rowControl3
			// 
			resources.ApplyResources(this.rowControl3, "rowControl3");
			this.rowControl3.Columns.Add(this.columnControl7);
			this.rowControl3.Columns.Add(this.columnControl8);
			this.rowControl3.Columns.Add(this.columnControl9);
			this.rowControl3.Columns.Add(this.columnControl10);
			this.rowControl3.Controls.Add(this.columnControl7);
			this.rowControl3.Controls.Add(this.columnControl8);
			this.rowControl3.Controls.Add(this.columnControl9);
			this.rowControl3.Controls.Add(this.columnControl10);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl3, null);
			this.rowControl3.HeightPercent = 35;
			this.rowControl3.HeightTypeInt = 1;
			this.rowControl3.Name = "rowControl3";
			// 
			// columnControl7
			// 
			resources.ApplyResources(this.columnControl7, "columnControl7");
			this.columnControl7.Controls.Add(this.rangeControlRight);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl7, null);
			this.columnControl7.Name = "columnControl7";
			// 
			// columnControl8
			// 
			resources.ApplyResources(this.columnControl8, "columnControl8");
			this.columnControl8.Controls.Add(this.pictureBoxRight);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl8, null);
			this.columnControl8.Name = "columnControl8";
			// 
			// columnControl9
			// 
			resources.ApplyResources(this.columnControl9, "columnControl9");
			this.columnControl9.Controls.Add(this.pictureBoxLeft);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl9, null);
			this.columnControl9.Name = "columnControl9";
			// 
			// columnControl10
			// 
			resources.ApplyResources(this.columnControl10, "columnControl10");
			this.columnControl10.Controls.Add(this.rangeControlLeft);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl10, null);
			this.columnControl10.Name = "columnControl10";
			// 
			// tableControl2
			// 
			resources.ApplyResources(this.tableControl2, "tableControl2");
			this.tableControl2.Controls.Add(this.rowControl1);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.tableControl2, null);
			this.tableControl2.Name = "tableControl2";
			this.tableControl2.Rows.Add(this.rowControl1);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Columns.Add(this.columnControl2);
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Columns.Add(this.columnControl4);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl2);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl4);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.rowControl1, null);
			this.rowControl1.Name = "rowControl1";
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Controls.Add(this.captionPanel1);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl1, null);
			this.columnControl1.Name = "columnControl1";
			// 
			// captionPanel1
			// 
			this.captionPanel1.ButtonImage = null;
			this.captionPanel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel1.Controls.Add(this.comboBoxFamily);
			this.captionPanel1.Controls.Add(this.checkBoxUseAudiogram);
			resources.ApplyResources(this.captionPanel1, "captionPanel1");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanel1, null);
			this.captionPanel1.Name = "captionPanel1";
			this.captionPanel1.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
			this.captionPanel1.TextHeight = 20;
			// 
			// comboBoxFamily
			// 
			resources.ApplyResources(this.comboBoxFamily, "comboBoxFamily");
			this.comboBoxFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.comboBoxFamily, "Family");
			this.comboBoxFamily.Name = "comboBoxFamily";
			// 
			// checkBoxUseAudiogram
			// 
			resources.ApplyResources(this.checkBoxUseAudiogram, "checkBoxUseAudiogram");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxUseAudiogram, "Mark Adiologically Appropriate HIs");
			this.checkBoxUseAudiogram.Name = "checkBoxUseAudiogram";
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.captionPanel2);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl2, null);
			this.columnControl2.Name = "columnControl2";
			// 
			// captionPanel2
			// 
			this.captionPanel2.ButtonImage = null;
			this.captionPanel2.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel2.Controls.Add(this.multiCheckStyles);
			resources.ApplyResources(this.captionPanel2, "captionPanel2");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanel2, null);
			this.captionPanel2.Name = "captionPanel2";
			this.captionPanel2.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
			this.captionPanel2.TextHeight = 20;
			// 
			// multiCheckStyles
			// 
			resources.ApplyResources(this.multiCheckStyles, "multiCheckStyles");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.multiCheckStyles, "Style");
			this.multiCheckStyles.ItemGap = 0;
			this.multiCheckStyles.ItemHeight = 26;
			this.multiCheckStyles.Name = "multiCheckStyles";
			this.multiCheckStyles.CheckChanged += new System.Windows.Forms.ControlEventHandler(this.multiCheckStyles_CheckChanged);
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.captionPanel3);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl3, null);
			this.columnControl3.Name = "columnControl3";
			// 
			// captionPanel3
			// 
			this.captionPanel3.ButtonImage = null;
			this.captionPanel3.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel3.Controls.Add(this.multiCheckFeatures);
			resources.ApplyResources(this.captionPanel3, "captionPanel3");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanel3, null);
			this.captionPanel3.Name = "captionPanel3";
			this.captionPanel3.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
			this.captionPanel3.TextHeight = 20;
			// 
			// multiCheckFeatures
			// 
			resources.ApplyResources(this.multiCheckFeatures, "multiCheckFeatures");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.multiCheckFeatures, "Features");
			this.multiCheckFeatures.ItemGap = 0;
			this.multiCheckFeatures.ItemHeight = 26;
			this.multiCheckFeatures.Name = "multiCheckFeatures";
			this.multiCheckFeatures.CheckChanged += new System.Windows.Forms.ControlEventHandler(this.multiCheckFeatures_CheckChanged);
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Controls.Add(this.captionPanel4);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.columnControl4, null);
			this.columnControl4.Name = "columnControl4";
			// 
			// captionPanel4
			// 
			this.captionPanel4.ButtonImage = null;
			this.captionPanel4.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel4.Controls.Add(this.panelGranada);
			this.captionPanel4.Controls.Add(this.multiCheckCategory);
			resources.ApplyResources(this.captionPanel4, "captionPanel4");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanel4, null);
			this.captionPanel4.Name = "captionPanel4";
			this.captionPanel4.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
			this.captionPanel4.TextHeight = 20;
			// 
			// panelGranada
			// 
			resources.ApplyResources(this.panelGranada, "panelGranada");
			this.panelGranada.Controls.Add(this.checkBoxGranada);
			this.panelGranada.EdgeSize = new System.Drawing.Size(8, 8);
			faLogExtenderProvider1.SetFittingActionLoggingText(this.panelGranada, null);
			this.panelGranada.Name = "panelGranada";
			this.panelGranada.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomRight;
			// 
			// checkBoxGranada
			// 
			resources.ApplyResources(this.checkBoxGranada, "checkBoxGranada");
			this.checkBoxGranada.BackColor = System.Drawing.Color.Transparent;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxGranada, null);
			this.checkBoxGranada.ForeColor = System.Drawing.Color.White;
			this.checkBoxGranada.Name = "checkBoxGranada";
			this.checkBoxGranada.UseVisualStyleBackColor = false;
			// 
			// multiCheckCategory
			// 
			resources.ApplyResources(this.multiCheckCategory, "multiCheckCategory");
			faLogExtenderProvider1.SetFittingActionLoggingText(this.multiCheckCategory, "Category");
			this.multiCheckCategory.ItemGap = 0;
			this.multiCheckCategory.ItemHeight = 26;
			this.multiCheckCategory.Name = "multiCheckCategory";
			this.multiCheckCategory.CheckChanged += new System.Windows.Forms.ControlEventHandler(this.multiCheckCategory_CheckChanged);
			// 
			// faLogExtenderProvider1
			// 
			this.faLogExtenderProvider1.Description = "Hearing Instrument Selection";
			// 
			// buttonMigrateHiSettings
			// 
			resources.ApplyResources(this.buttonMigrateHiSettings, "buttonMigrateHiSettings");
			this.buttonMigrateHiSettings.BorderSize = 3;
			this.buttonMigrateHiSettings.DialogResult = System.Windows.Forms.DialogResult.Yes;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonMigrateHiSettings, null);
			this.buttonMigrateHiSettings.Name = "buttonMigrateHiSettings";
			this.buttonMigrateHiSettings.Click += new System.EventHandler(this.buttonMigrateHiSettings_Click);
			// 
			// buttonExportHiToolTipContent
			// 
			resources.ApplyResources(this.buttonExportHiToolTipContent, "buttonExportHiToolTipContent");
			this.buttonExportHiToolTipContent.BorderSize = 3;
			faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonExportHiToolTipContent, null);
			this.buttonExportHiToolTipContent.Name = "buttonExportHiToolTipContent";
			this.buttonExportHiToolTipContent.Click += new System.EventHandler(this.buttonExportHiToolTipContent_Click);
			// 
			// FormHISelection
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableControl2);
			this.Controls.Add(this.tableControl1);
			faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "FormHISelection";
			this.Controls.SetChildIndex(this.tableControl1, 0);
			this.Controls.SetChildIndex(this.tableControl2, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
			this.tableControl1.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateImageCollection)).EndInit();
			this.columnControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListLeft)).EndInit();
			this.rowControl3.ResumeLayout(false);
			this.columnControl7.ResumeLayout(false);
			this.columnControl8.ResumeLayout(false);
			this.columnControl9.ResumeLayout(false);
			this.columnControl10.ResumeLayout(false);
			this.tableControl2.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
			this.captionPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxFamily)).EndInit();
			this.columnControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).EndInit();
			this.captionPanel2.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel3)).EndInit();
			this.captionPanel3.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel4)).EndInit();
			this.captionPanel4.ResumeLayout(false);
			this.panelGranada.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Only forwards to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}
	}
}
