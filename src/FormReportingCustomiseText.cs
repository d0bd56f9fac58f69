/*
 * Lets the user compare the default header, description and picture of each report paragraph with
 * a customised version, edit that version, and save it per language into a customisation
 * dictionary. On load, the language combo is filled and a language is selected. Its handler
 * assigns the CultureInfo property, whose setter pushes the culture into the reporting object and
 * rebuilds the paragraph combo with DisplayDefaultParagraphs. Selecting a paragraph first commits
 * the edit boxes to the previously selected paragraph held in _CurrentParagraph, then loads the
 * customised values of the new one. Save commits the current paragraph and then the dictionary;
 * Close reloads both dictionaries without committing.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.Reporting;
using ZalleRo.AppPlatform.IAcP.Features;

#endregion

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The Save and Close buttons are placed into the inherited panelDialogButtons by the designer
	/// code below.
	/// </summary>
	public class FormReportingCustomiseText : FormDialogBase
	{
		#region Fields

		private Button buttonClose;
		private Button buttonSave;
		private ComboBox comboBoxLanguage;
		private Label labelLanguage;
		private GroupBox groupBoxCurrent;
		private Label labelText;
		private Label labelHeaher;
		private Label labelDescription;
		private GroupBox groupBoxCustomised;
		private Button buttonCopy;
		private Button buttonClear;
		private Label labelHeaderText;
		private Label label1;
		private Label label2;
		private Button buttonDeleteAll;
		private Panel panelCustomise;
		private TextBox textBoxCustomiseHeader;
		private System.ComponentModel.Container components = null;
		private ComboBox comboBoxDefaultHeader;
		/// <summary>
		/// Provides both paragraph dictionaries and receives the selected culture before the
		/// default paragraphs are rebuilt.
		/// </summary>
		private iPfgReporting _iPfgReporting;
		/// <summary>
		/// Stays null until the DefaultDictionary property fetches it, and is then cached for the
		/// life of the form.
		/// </summary>
		private ICustomResources _DefaultDictionary;
		private ICustomResources _CustomiseDictionary;
		/// <summary>
		/// The paragraph whose edits the customise controls currently hold. It is committed before
		/// another paragraph is selected, before the culture changes and on Save; null means there
		/// is nothing to commit.
		/// </summary>
		private ReportingParagraph _CurrentParagraph;

		/// <summary>
		/// The constructor always overwrites these initial owners.
		/// </summary>
		private DictionaryOwner _DefaultOwner = DictionaryOwner.Chinook;
		private DictionaryOwner _CustomiseOwner = DictionaryOwner.ReportText;
		private TextBox textBoxCustomiseDescription;
		private ComboBox comboBoxPicture;
		private Label label3;
		private Label labelPictureText;
		private Label label4;
		private PictureBox pictureProgramPicture;
		private PictureBox pictureCustomizePicture;
		private Label labelDescriptionText;
		/// <summary>
		/// Stays null until the first language is selected, which lets the CultureInfo setter skip
		/// the commit on that first assignment.
		/// </summary>
		private System.Globalization.CultureInfo _cultureInfo;
		/// <summary>
		/// A snapshot of the description box taken on each key press, restored when an edit pushes
		/// the text past three lines.
		/// </summary>
		private EditState _editState;

		#endregion

		#region Constructors

		public FormReportingCustomiseText(iPfgReporting iPfgReporting, DictionaryOwner defaultOwner, DictionaryOwner customiseOwner)
		{
			_iPfgReporting = iPfgReporting;
			_DefaultOwner = defaultOwner;
			_CustomiseOwner = customiseOwner;

			InitializeComponent();

			// A patient-owned customisation gets its own window title and Delete All caption.
			if (_CustomiseOwner == DictionaryOwner.Patient)
			{
				this.Text = GuiStrings.GetString("FormReportingCustomiseText.Title");
				buttonDeleteAll.Text = GuiStrings.GetString("FormReportingCustomiseText.ButtonDeleteAll.Patient.Text");
			}
		}

		#endregion

		#region Class implementation

		protected override void OnLoad(System.EventArgs e)
		{
			try
			{
				base.OnLoad(e);
				// Builds a bold variant of the form font so the customised header looks like the
				// bold default header label.
				textBoxCustomiseHeader.Font = new Font(Font, FontStyle.Bold);
				InitLanguage();
			}
			catch (Exception ex)
			{
				// Load failures are reported in a warning box, and the form stays open.
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Provide the languages in which the program names are available
		/// </summary>
		private void InitLanguage()
		{
			// The configured program language name is compared exactly with each culture name
			// below; "en" would not match "en-US".
			string chinookLang = ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookLanguage, new string[] { "en" });
			ArrayList allChinookLanguagesId = new ArrayList(Languages.Instance.AllChinookLanguages.Keys);
			ArrayList languageptionEntries = new ArrayList(allChinookLanguagesId.Count);
			// A SortedList enumerates its keys in sorted order, so the combo lists the languages
			// alphabetically by display name, each paired with its CultureInfo.
			SortedList sortedLanguagesId = Languages.Instance.GetDisplayLanguages(allChinookLanguagesId.ToArray(typeof(string)) as string[]);

			// Stays 0 when no culture matches, which selects the first language. For example, with
			// entries A, B and C and B matching, index 1 is chosen.
			int selectedIndex = 0;
			foreach (string name in sortedLanguagesId.Keys)
			{
				CultureInfo culture = sortedLanguagesId[name] as CultureInfo;

				languageptionEntries.Add(new ListEntry(name, culture));
				if (culture.Name == chinookLang)
				{
					selectedIndex = languageptionEntries.Count - 1;
				}
			}

			comboBoxLanguage.DataSource = languageptionEntries;
			comboBoxLanguage.DisplayMember = "Key";
			comboBoxLanguage.ValueMember = "Value";
			// This selection drives comboBoxLanguage_SelectedIndexChanged, which sets CultureInfo
			// and fills the paragraph list.
			comboBoxLanguage.SelectedIndex = selectedIndex;
			comboBoxLanguage.EndUpdate();
		}


		private iPfgReporting iPfgReporting
		{
			get { return _iPfgReporting; }
		}

		/// <summary>
		/// Lazily fetched on first access and cached; buttonClose_Click reloads it.
		/// </summary>
		private ICustomResources DefaultDictionary
		{
			get
			{
				if (_DefaultDictionary == null)
				{
					_DefaultDictionary = this.iPfgReporting.GetCustomisableParagraphs(_DefaultOwner);
				}

				return _DefaultDictionary;
			}
		}
		private ICustomResources CustomiseDictionary
		{
			get
			{
				if (_CustomiseDictionary == null)
				{
					_CustomiseDictionary = this.iPfgReporting.GetCustomisableParagraphs(_CustomiseOwner);
				}

				return _CustomiseDictionary;
			}
		}

		/// <summary>
		/// Fill the default paragraph combobox with matching default values from the dictionary.
		/// </summary>
		private void DisplayDefaultParagraphs()
		{
			ICustomResources CustomiseDict = CustomiseDictionary;
			SortedList sorted = new SortedList();
			// Collects every header key already handled, together with its derived description and
			// picture keys. A later filter key that is one of those derived keys is then skipped
			// instead of producing a paragraph of its own.
			List<string> DupCheck = new List<string>();
			// The default texts are read only for patient customisation; otherwise this stays null
			// and is never used.
			ICustomResources DefaultDict = _CustomiseOwner == DictionaryOwner.Patient ? this.iPfgReporting.GetCustomisableParagraphs(DictionaryOwner.Chinook) : null;

			foreach (KeyValuePair<string, IProgramItem> item in CustomiseDict.GetFilterKeys())
			{
				if (DupCheck.IndexOf(item.Key) == -1)
				{
					ProgramSelectorID selector = ProgramSelectorID.Unknown;
					string headerKey, descriptionKey, pictureKey;
					headerKey = item.Key;
					descriptionKey = iPfgReportBuilderBase.GetDescriptionKey(item.Key);
					pictureKey = iPfgReportBuilderBase.GetPictureKey(item.Key);

					DupCheck.Add(item.Key);
					DupCheck.Add(descriptionKey);
					DupCheck.Add(pictureKey);

					string header, description, picture;
					// Patient branch: the texts come from the default paragraphs, under keys
					// derived from the program item when there is one.
					if (_CustomiseOwner == DictionaryOwner.Patient)
					{
						string defaultHeaderKey = headerKey;
						string defaultDescriptionKey = descriptionKey;
						string defaultPictureKey = pictureKey;
						if (item.Value != null)
						{
							// For a program item, the lookup keys are rebuilt from the item
							// itself, not taken from the filter key.
							defaultHeaderKey = GuiStrings.GetProgramItemKey(item.Value, false, false);
							defaultDescriptionKey = iPfgReportBuilderBase.GetDescriptionKey(defaultHeaderKey);
							defaultPictureKey = iPfgReportBuilderBase.GetPictureKey(defaultHeaderKey);
							header = GuiStrings.GetProgramItemString(item.Value, DictionaryOwner.ReportText);
						}
						else
						{
							header = DefaultDict.GetStringExplicit(defaultHeaderKey, DictionaryOwner.ReportText, CultureInfo);
						}
						// Fallback chain when no header was found: an alternative item key with
						// the first flag set, looked up in ReportText and then in Chinook. On
						// Music or higher, the item's variation is appended to extended non-manual
						// programs, e.g. "X" with variation 2 gives "X 2".
						if (header == null)
						{
							if (item.Value != null)
							{
								defaultHeaderKey = GuiStrings.GetProgramItemKey(item.Value, true, false);

								header = DefaultDict.GetStringExplicit(defaultHeaderKey, DictionaryOwner.ReportText, CultureInfo);
								if (header == null)
								{
									header = DefaultDict.GetStringExplicit(defaultHeaderKey, DictionaryOwner.Chinook, CultureInfo);
								}
								if (GuiOption.IsGreaterOrEqualThan(FamilyInfo.Music) && item.Value.Type == ProgramTypeBaseType.ExtendedProgram 
									&& item.Value.BaseType != ProgramTypeBaseType.Manual 
									&& item.Value.ProgramSelector != ProgramSelectorID.Unknown )
								{
									header = string.Format("{0} {1}", header, item.Value.Variation);
								}
							}
							else
							{
								header = DefaultDict.GetString(defaultHeaderKey, null, DictionaryOwner.Chinook, CultureInfo);
							}

						}

						description = DefaultDict.GetString(defaultDescriptionKey, null, DictionaryOwner.ReportText, CultureInfo);
						picture = DefaultDict.GetStringExplicit(defaultPictureKey, DictionaryOwner.ReportText, CultureInfo);
						selector = (item.Value != null) ? item.Value.ProgramSelector : ProgramSelectorID.Unknown;
						// Only selectors Program1 to Program5 inclusive get the selector name and
						// a colon prefixed to the header.
						if ((selector >= ProgramSelectorID.Program1)
							&& (selector <= ProgramSelectorID.Program5))
						{
							header = GuiStrings.GetString(selector) + ": " + header;
						}

						if (picture == null && item.Value != null)
						{
							picture = DefaultDict.GetStringExplicit(defaultPictureKey, DictionaryOwner.ReportText, CultureInfo);
						}
					}
					else
					{
						// For other owners, all three texts are read directly from the
						// customisation dictionary under the Chinook owner and the item's own
						// keys.
						header = CustomiseDict.GetStringExplicit(item.Key, DictionaryOwner.Chinook, CultureInfo);
						description = CustomiseDict.GetStringExplicit(descriptionKey, DictionaryOwner.Chinook, CultureInfo);
						picture = CustomiseDict.GetStringExplicit(pictureKey, DictionaryOwner.Chinook, CultureInfo);
					}

					// A program item without a stored picture falls back to the default program
					// picture, stored as its enum name so SetProgramPicture can parse it back.
					if (picture == null && item.Value != null)
					{
						IResourceProviderNode node = CommonData.FacadeRoot.GetResourceProviderNode();

						ProgramPictureId progPic;
						ProgramTypeBaseTypePlusSpecialPrograms programType;

						node.GetDefaultProgramPicture(item.Value, false, CultureInfo, out progPic, out programType);
						picture = ((ProgramPictureId)progPic).ToString();
					}

					// DeleteLF for the Field Text on the PC, as CR|NL is not supported on target
					description = iPfgReportBuilderBase.ReplaceCrNl(description);

					ReportingParagraph para = new ReportingParagraph(item.Key, descriptionKey, pictureKey, header, description, picture, item.Value);
					ComparableListEntry cle = new ComparableListEntry(item.Value, para.HeaderText, para);
					// The SortedList orders entries through ComparableListEntry.CompareTo. Add
					// throws if two entries compare equal, so header texts must differ within the
					// same group and selector.
					sorted.Add(cle, cle);
				}
			}
			comboBoxDefaultHeader.DataSource = new ArrayList(sorted.Values);
			comboBoxDefaultHeader.DisplayMember = "Key";
			comboBoxDefaultHeader.ValueMember = "Value";
			// Needs at least one paragraph, since index 0 is out of range on an empty list.
			comboBoxDefaultHeader.SelectedIndex = 0;
			comboBoxDefaultHeader.EndUpdate();
		}

		/// <summary>
		/// Update the input control's content for the paragraph that's currently selected. 
		/// Load data from the customization dictionary.
		/// </summary>
		/// <param name="defaultParagraph">The default paragraph for a given key</param>
		private void DisplayCustomiseParagraph(ReportingParagraph defaultParagraph)
		{
			// Null when no paragraph was selected before, for example right after the culture
			// changed.
			if (defaultParagraph == null)
			{
				return;
			}

			ICustomResources CustomiseDict = CustomiseDictionary;

			// Patient customisations are read with the invariant culture, others with the selected
			// language (see CultureInfoFor).
			string header = CustomiseDict.GetStringExplicit(defaultParagraph.HeaderKey, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
			textBoxCustomiseHeader.Text = (header == null) ? string.Empty : header;

			string descriptionkey = iPfgReportBuilderBase.GetDescriptionKey(defaultParagraph.HeaderKey);
			string description = CustomiseDict.GetStringExplicit(descriptionkey, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
			// DeleteLF for the Field Text on the PC, as CR|NL is not supported on target
			description = iPfgReportBuilderBase.ReplaceCrNl(description);
			textBoxCustomiseDescription.Text = (description == null) ? string.Empty : description;

			ComparableListEntry cle = comboBoxDefaultHeader.SelectedItem as ComparableListEntry;
			// Only program paragraphs can carry a picture; for others the picture combo is
			// disabled and emptied.
			comboBoxPicture.Enabled = cle.IsProgramType;
			comboBoxPicture.Items.Clear();
			if (comboBoxPicture.Enabled)
			{
				// The empty first entry means "no customised picture"; the commit treats index 0
				// as a removal.
				comboBoxPicture.Items.Add("");
				IResourceProviderNode node = CommonData.FacadeRoot.GetResourceProviderNode();

				ProgramPictureId[] allPictures = node.GetProgramPictureIdRange(null, false);
				string[] allPictureData = new string[allPictures.Length];
				for (int i = 0; i < allPictures.Length; i++)
				{
					// Pictures are listed by enum name, the same form that is stored in the
					// dictionary and parsed by SetProgramPicture.
					allPictureData[i] = ((ProgramPictureId)allPictures[i]).ToString();
				}

				comboBoxPicture.Items.AddRange(allPictureData);

				string picturekey = iPfgReportBuilderBase.GetPictureKey(defaultParagraph.HeaderKey);
				string pictureId = CustomiseDict.GetStringExplicit(picturekey, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
				if (string.IsNullOrEmpty(pictureId))
				{
					comboBoxPicture.SelectedIndex = 0;
				}
				else
				{
					// Selecting an item raises comboBoxPicture_SelectedIndexChanged, which
					// refreshes the customised preview.
					comboBoxPicture.SelectedItem = pictureId;
				}
			}
			else
			{
				SetProgramPicture(null, pictureCustomizePicture);
			}
		}

		/// <summary>
		/// Save the content of the input controls into the customization dictionary.
		/// </summary>
		/// <param name="defaultParagraph">The default paragraph for a given key</param>
		private void CommitCustomizedParagraphToDictionary(ReportingParagraph defaultParagraph)
		{
			if (defaultParagraph == null)
			{
				return;
			}

			ICustomResources CustomiseDict = CustomiseDictionary;

			// Paragraphs whose header key is not among the filter keys are skipped without any
			// write.
			if (CustomiseDict.IsInFilterKeys(defaultParagraph.HeaderKey))
			{
				// An empty box removes the stored entry rather than storing an empty string;
				// whitespace still counts as given.
				if (IsGiven(textBoxCustomiseHeader.Text))
				{
					CustomiseDict.SetResource(defaultParagraph.HeaderKey, this.textBoxCustomiseHeader.Text, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
				}
				else
				{
					CustomiseDict.RemoveResource(defaultParagraph.HeaderKey, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
				}

				string descriptionkey = iPfgReportBuilderBase.GetDescriptionKey(defaultParagraph.HeaderKey);
				if (IsGiven(textBoxCustomiseDescription.Text))
				{
					CustomiseDict.SetResource(descriptionkey, this.textBoxCustomiseDescription.Text, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
				}
				else
				{
					CustomiseDict.RemoveResource(descriptionkey, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
				}

				string picturekey = iPfgReportBuilderBase.GetPictureKey(defaultParagraph.HeaderKey);
				// Both the empty entry (index 0) and no selection (-1, after Clear or Delete All)
				// remove the stored picture.
				if (comboBoxPicture.SelectedIndex > 0)
				{
					// Text is the enum name of the chosen picture.
					CustomiseDict.SetResource(picturekey, comboBoxPicture.Text, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
				}
				else
				{
					CustomiseDict.RemoveResource(picturekey, this._CustomiseOwner, CultureInfoFor(_CustomiseOwner));
				}
			}
		}

		/// <summary>
		/// Same result as !string.IsNullOrEmpty.
		/// </summary>
		private bool IsGiven(string str)
		{
			return (str != null) && (str != string.Empty);
		}

		private void comboBoxDefaultHeader_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				ComboBox comboBox = sender as ComboBox;
				ComparableListEntry cle = comboBox.SelectedItem as ComparableListEntry;
				ReportingParagraph currentParagraph = cle.Value as ReportingParagraph;
				labelHeaderText.Text = currentParagraph.HeaderText;
				labelDescriptionText.Text = currentParagraph.DescriptionText;

				if (cle.IsProgramType)
				{
					labelPictureText.Text = currentParagraph.PictureId;
					this.SetProgramPicture(currentParagraph.PictureId, pictureProgramPicture);
				}
				else
				{
					labelPictureText.Text = null;
					this.SetProgramPicture(null, pictureProgramPicture);
				}

				// The order matters: the edits still in the boxes belong to the old paragraph and
				// must be committed before _CurrentParagraph is replaced and the boxes are
				// refilled. Otherwise they would be lost or written under the new key.
				CommitCustomizedParagraphToDictionary(_CurrentParagraph);
				_CurrentParagraph = currentParagraph;
				DisplayCustomiseParagraph(currentParagraph);
			}
			catch (Exception ex)
			{
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Set the program picture displayed by the given PictureBox
		/// </summary>
		/// <param name="pictureId">PictureId of the picture, null if the owner doesn't contain a picture for 
		/// the given selector</param>
		/// <param name="pictureBox">Picture box, which will display the program picture</param>
		private void SetProgramPicture(string pictureId, PictureBox pictureBox)
		{
			// Null or empty clears the preview, which is how non-program paragraphs and the empty
			// picture entry are shown.
			if (string.IsNullOrEmpty(pictureId))
			{
				pictureBox.Image = null;
				return;
			}

			ProgramPictureId curPictureId;
			IResourceProviderNode node = CommonData.FacadeRoot.GetResourceProviderNode();
			try
			{
				// The name is parsed case-insensitively; an unknown name or any lookup failure
				// just leaves the preview empty.
				pictureBox.Image = node.GetProgramPicture((ProgramPictureId)Enum.Parse(typeof(ProgramPictureId), pictureId, true), false, this.CultureInfo, out curPictureId);
			}
			catch
			{
				pictureBox.Image = null;
			}
		}

		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			// Copies only the header and description; the picture selection is left unchanged.
			ListEntry cle = comboBoxDefaultHeader.SelectedItem as ListEntry;
			ReportingParagraph defaultParagraph = cle.Value as ReportingParagraph;
			textBoxCustomiseHeader.Text = defaultParagraph.HeaderText;
			textBoxCustomiseDescription.Text = defaultParagraph.DescriptionText;
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			textBoxCustomiseHeader.Text = string.Empty;
			textBoxCustomiseDescription.Text = string.Empty;
			// Index -1 makes the next commit remove the stored picture.
			comboBoxPicture.SelectedIndex = -1;
		}

		private void buttonDeleteAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clears every entry of the customisation owner for the current culture, or for
				// the invariant culture when the owner is Patient.
				CustomiseDictionary.ClearDictionary(_CustomiseOwner, CultureInfoFor(_CustomiseOwner));

				textBoxCustomiseHeader.Text = string.Empty;
				textBoxCustomiseDescription.Text = string.Empty;
				comboBoxPicture.SelectedIndex = -1;
			}
			catch (Exception ex)
			{
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The paragraph being edited is committed first, so its last changes are included
				// in what the dictionary commits.
				CommitCustomizedParagraphToDictionary(_CurrentParagraph);
				CustomiseDictionary.CommitChanges();
			}
			catch (Exception ex)
			{
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}

			// The form closes even when saving failed; the failure has already been reported.
			this.Close();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Reloads both dictionaries without committing them, then closes.
				DefaultDictionary.ReLoad();
				CustomiseDictionary.ReLoad();
			}
			catch (Exception ex)
			{
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}

			this.Close();
		}

		private void richTextBoxCustomiseDescription_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.RichTextBox rtTextBox = sender as System.Windows.Forms.RichTextBox;
				int selection = rtTextBox.SelectionStart;

				string[] lines = null;
				if (rtTextBox.Lines.Length > 3)
				{
					lines = new string[3];
					for (int i = 0; i < lines.Length; i++)
					{
						lines[i] = rtTextBox.Lines[i];
					}

					rtTextBox.Lines = lines;
					rtTextBox.SelectionStart = selection;
				}

				lines = rtTextBox.Lines;
				for (int i = 0; i < lines.Length; i++)
				{
					if (lines[i].Length > 60)
					{
						lines[i] = lines[i].Substring(0, 60);
						rtTextBox.Lines = lines;
						rtTextBox.SelectionStart = selection;
					}
				}
			}
			catch (Exception ex)
			{
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportingCustomiseText));
			this.panelCustomise = new ZalleRo.AppPlatform.Gui.Panel();
			this.groupBoxCustomised = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.pictureCustomizePicture = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.comboBoxPicture = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.label3 = new ZalleRo.AppPlatform.Gui.Label();
			this.textBoxCustomiseHeader = new ZalleRo.AppPlatform.Gui.TextBox();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.buttonClear = new ZalleRo.AppPlatform.Gui.Button();
			this.textBoxCustomiseDescription = new ZalleRo.AppPlatform.Gui.TextBox();
			this.groupBoxCurrent = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.pictureProgramPicture = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.labelPictureText = new ZalleRo.AppPlatform.Gui.Label();
			this.label4 = new ZalleRo.AppPlatform.Gui.Label();
			this.labelDescriptionText = new ZalleRo.AppPlatform.Gui.Label();
			this.labelHeaderText = new ZalleRo.AppPlatform.Gui.Label();
			this.labelDescription = new ZalleRo.AppPlatform.Gui.Label();
			this.labelHeaher = new ZalleRo.AppPlatform.Gui.Label();
			this.comboBoxDefaultHeader = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.labelText = new ZalleRo.AppPlatform.Gui.Label();
			this.buttonCopy = new ZalleRo.AppPlatform.Gui.Button();
			this.labelLanguage = new ZalleRo.AppPlatform.Gui.Label();
			this.comboBoxLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.buttonDeleteAll = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonSave = new ZalleRo.AppPlatform.Gui.Button();
			this.panelDialogButtons.SuspendLayout();
			this.panelCustomise.SuspendLayout();
			this.groupBoxCustomised.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCustomizePicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxPicture)).BeginInit();
			this.groupBoxCurrent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureProgramPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxDefaultHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonSave);
			this.panelDialogButtons.Controls.Add(this.buttonClose);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonSave, 0);
			// 
			// panelCustomise
			// 
			this.panelCustomise.Controls.Add(this.groupBoxCustomised);
			this.panelCustomise.Controls.Add(this.groupBoxCurrent);
			this.panelCustomise.Controls.Add(this.labelLanguage);
			this.panelCustomise.Controls.Add(this.comboBoxLanguage);
			this.panelCustomise.Controls.Add(this.buttonDeleteAll);
			this.panelCustomise.EdgeSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.panelCustomise, "panelCustomise");
			this.panelCustomise.Name = "panelCustomise";
			// 
			// groupBoxCustomised
			// 
			this.groupBoxCustomised.BorderSize = 1;
			this.groupBoxCustomised.Controls.Add(this.pictureCustomizePicture);
			this.groupBoxCustomised.Controls.Add(this.comboBoxPicture);
			this.groupBoxCustomised.Controls.Add(this.label3);
			this.groupBoxCustomised.Controls.Add(this.textBoxCustomiseHeader);
			this.groupBoxCustomised.Controls.Add(this.label1);
			this.groupBoxCustomised.Controls.Add(this.label2);
			this.groupBoxCustomised.Controls.Add(this.buttonClear);
			this.groupBoxCustomised.Controls.Add(this.textBoxCustomiseDescription);
			resources.ApplyResources(this.groupBoxCustomised, "groupBoxCustomised");
			this.groupBoxCustomised.Name = "groupBoxCustomised";
			this.groupBoxCustomised.TabStop = false;
			// 
			// pictureCustomizePicture
			// 
			this.pictureCustomizePicture.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pictureCustomizePicture, "pictureCustomizePicture");
			this.pictureCustomizePicture.Name = "pictureCustomizePicture";
			this.pictureCustomizePicture.TabStop = false;
			// 
			// comboBoxPicture
			// 
			this.comboBoxPicture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxPicture, "comboBoxPicture");
			this.comboBoxPicture.Name = "comboBoxPicture";
			this.comboBoxPicture.SelectedIndexChanged += new System.EventHandler(this.comboBoxPicture_SelectedIndexChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// textBoxCustomiseHeader
			// 
			resources.ApplyResources(this.textBoxCustomiseHeader, "textBoxCustomiseHeader");
			this.textBoxCustomiseHeader.Name = "textBoxCustomiseHeader";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// buttonClear
			// 
			this.buttonClear.BorderSize = 3;
			resources.ApplyResources(this.buttonClear, "buttonClear");
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// textBoxCustomiseDescription
			// 
			this.textBoxCustomiseDescription.AcceptsReturn = true;
			this.textBoxCustomiseDescription.AcceptsTab = true;
			resources.ApplyResources(this.textBoxCustomiseDescription, "textBoxCustomiseDescription");
			this.textBoxCustomiseDescription.Name = "textBoxCustomiseDescription";
			this.textBoxCustomiseDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCustomiseDescription_KeyPress);
			this.textBoxCustomiseDescription.TextChanged += new System.EventHandler(this.textBoxCustomiseDescription_TextChanged);
			// 
			// groupBoxCurrent
			// 
			this.groupBoxCurrent.BorderSize = 1;
			this.groupBoxCurrent.Controls.Add(this.pictureProgramPicture);
			this.groupBoxCurrent.Controls.Add(this.labelPictureText);
			this.groupBoxCurrent.Controls.Add(this.label4);
			this.groupBoxCurrent.Controls.Add(this.labelDescriptionText);
			this.groupBoxCurrent.Controls.Add(this.labelHeaderText);
			this.groupBoxCurrent.Controls.Add(this.labelDescription);
			this.groupBoxCurrent.Controls.Add(this.labelHeaher);
			this.groupBoxCurrent.Controls.Add(this.comboBoxDefaultHeader);
			this.groupBoxCurrent.Controls.Add(this.labelText);
			this.groupBoxCurrent.Controls.Add(this.buttonCopy);
			resources.ApplyResources(this.groupBoxCurrent, "groupBoxCurrent");
			this.groupBoxCurrent.Name = "groupBoxCurrent";
			this.groupBoxCurrent.TabStop = false;
			// 
			// pictureProgramPicture
			// 
			this.pictureProgramPicture.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pictureProgramPicture, "pictureProgramPicture");
			this.pictureProgramPicture.Name = "pictureProgramPicture";
			this.pictureProgramPicture.TabStop = false;
			// 
			// labelPictureText
			// 
			resources.ApplyResources(this.labelPictureText, "labelPictureText");
			this.labelPictureText.Name = "labelPictureText";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelDescriptionText
			// 
			resources.ApplyResources(this.labelDescriptionText, "labelDescriptionText");
			this.labelDescriptionText.Name = "labelDescriptionText";
			// 
			// labelHeaderText
			// 
			this.labelHeaderText.FontStyle = System.Drawing.FontStyle.Bold;
			resources.ApplyResources(this.labelHeaderText, "labelHeaderText");
			this.labelHeaderText.Name = "labelHeaderText";
			// 
			// labelDescription
			// 
			resources.ApplyResources(this.labelDescription, "labelDescription");
			this.labelDescription.Name = "labelDescription";
			// 
			// labelHeaher
			// 
			resources.ApplyResources(this.labelHeaher, "labelHeaher");
			this.labelHeaher.Name = "labelHeaher";
			// 
			// comboBoxDefaultHeader
			// 
			this.comboBoxDefaultHeader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxDefaultHeader, "comboBoxDefaultHeader");
			this.comboBoxDefaultHeader.Name = "comboBoxDefaultHeader";
			this.comboBoxDefaultHeader.SelectedIndexChanged += new System.EventHandler(this.comboBoxDefaultHeader_SelectedIndexChanged);
			// 
			// labelText
			// 
			resources.ApplyResources(this.labelText, "labelText");
			this.labelText.Name = "labelText";
			// 
			// buttonCopy
			// 
			this.buttonCopy.BorderSize = 3;
			resources.ApplyResources(this.buttonCopy, "buttonCopy");
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// labelLanguage
			// 
			resources.ApplyResources(this.labelLanguage, "labelLanguage");
			this.labelLanguage.Name = "labelLanguage";
			// 
			// comboBoxLanguage
			// 
			this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
			// 
			// buttonDeleteAll
			// 
			this.buttonDeleteAll.BorderSize = 3;
			resources.ApplyResources(this.buttonDeleteAll, "buttonDeleteAll");
			this.buttonDeleteAll.Name = "buttonDeleteAll";
			this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.BorderSize = 3;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.BorderSize = 3;
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// FormReportingCustomiseText
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelCustomise);
			this.Name = "FormReportingCustomiseText";
			this.TextChanged += new System.EventHandler(this.textBoxCustomiseDescription_TextChanged);
			this.Controls.SetChildIndex(this.panelCustomise, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.panelCustomise.ResumeLayout(false);
			this.groupBoxCustomised.ResumeLayout(false);
			this.groupBoxCustomised.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCustomizePicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxPicture)).EndInit();
			this.groupBoxCurrent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureProgramPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxDefaultHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Language selection left/defult value is set always to chinook language.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// SelectedValue is the CultureInfo bound through ValueMember "Value". Null leaves
				// the paragraph list as it was.
				CultureInfo = comboBoxLanguage.SelectedValue as CultureInfo;
			}
			catch (Exception ex)
			{
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		private void textBoxCustomiseDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Captured before the key takes effect, so TextChanged can roll back to this state.
			this._editState = textBoxCustomiseDescription.EditState;
		}

		private void textBoxCustomiseDescription_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps the description to at most three lines by restoring the state from before the
			// last key press.
			if (textBoxCustomiseDescription.NumberOfLines > 3)
			{
				textBoxCustomiseDescription.EditState = this._editState;
			}
		}

		private CultureInfo CultureInfo
		{
			get
			{
				return _cultureInfo;
			}
			set
			{
				// The commit runs only when switching between two non-null cultures, and before
				// _cultureInfo changes, so the edits are written under the old language.
				if (_cultureInfo != value && _cultureInfo != null)
				{
					// store data inthe current paragraph first
					CommitCustomizedParagraphToDictionary(_CurrentParagraph);
					// Cleared so the next paragraph selection does not commit the same edits again
					// under the new language.
					_CurrentParagraph = null;

				}
				_cultureInfo = value;

				if (_cultureInfo != null)
				{
					// The reporting object must know the culture before the default paragraphs are
					// rebuilt in it.
					this.iPfgReporting.CultureInfo = _cultureInfo;
					DisplayDefaultParagraphs();
				}

			}
		}

		/// <summary>
		/// Patient customisations are stored under the invariant culture, so the same text applies
		/// whatever language is chosen.
		/// </summary>
		private CultureInfo CultureInfoFor(DictionaryOwner owner)
		{
			if (owner == DictionaryOwner.Patient)
			{
				return CultureInfo.InvariantCulture;
			}
			else
			{
				return CultureInfo;
			}
		}
		#endregion

		private void comboBoxPicture_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Text is the selected enum name, or empty for the first entry, which clears the
			// preview.
			this.SetProgramPicture(this.comboBoxPicture.Text, pictureCustomizePicture);
		}




		#region sort entries

		/// <summary>
		/// Sort key for the paragraph combo: program paragraphs come first, ordered by selector,
		/// and every tie is broken by display text.
		/// </summary>
		private class ComparableListEntry : ListEntry, IComparable
		{
			private bool _isProgramType;
			private ProgramSelectorID _selector = ProgramSelectorID.Unknown;

			public ComparableListEntry(IProgramItem programItem, string key, object val)
				: base(key, val)
			{
				// Having a program item is what marks an entry as a program paragraph; without one
				// the selector stays Unknown.
				this._isProgramType = (programItem != null);
				_selector = ((this._isProgramType) ? programItem.ProgramSelector : ProgramSelectorID.Unknown);
			}

			#region IComparable Members

			public int CompareTo(object obj)
			{
				ComparableListEntry that = obj as ComparableListEntry;
				if (that == null)
				{
					throw new ChinookArgumentException("The passed object is null or not of type ComparableListEntry");
				}

				// Reversed comparison so program entries sort first: for this = program and that =
				// not, false.CompareTo(true) gives -1.
				if (this._isProgramType != that._isProgramType)
				{
					return that._isProgramType.CompareTo(_isProgramType);
				}

				if ((this._isProgramType) && (this._selector != that._selector))
				{
					// Orders by the enum's underlying value, so Program1 comes before Program2.
					return _selector.CompareTo(that._selector);
				}

				// Entries in the same group with the same selector are ordered by their header
				// text.
				return this.Key.CompareTo(that.Key);
			}

			#endregion

			public bool IsProgramType
			{
				get
				{
					return _isProgramType;
				}
			}

			public ProgramSelectorID Selector
			{
				get
				{
					return _selector;
				}
			}
		}

		#endregion

	}
}
