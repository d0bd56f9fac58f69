/*
 * A settings page that lets the user choose what a report shows as its logo: nothing, an image
 * file, or custom text. It shows a scaled preview of that choice and can import or export the
 * customization as a zip file. OnLoad calls Read, which builds a fresh ReportingLogo, clamps its
 * text lines and checks the radio button that matches the stored selection. Radio, label and
 * visibility events then route through UpdatePreview. Save maps the checked button back onto the
 * selection and commits it. _ReportingLogo is null until Read has run, and most handlers assume it
 * is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.FittingApp.Fentanix.Reporting;

using DictionaryOwner = ZalleRo.AppFramework.CustomResources.DictionaryOwner;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	public class ReportingCustomiseLogo : UserControl
	{
    #region Private Data Members

    // const for preview text
    private const int _MAXLINES = 7;
    private const int _MAXCHARS = 46;

    private ZalleRo.AppPlatform.Gui.GroupBox groupBoxText;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxLogo;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxExport;
		private ZalleRo.AppPlatform.Gui.Button buttonUpdateRemoteControlText;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLogoBlank;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLogo;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLogoText;
		private ZalleRo.AppPlatform.Gui.Button buttonLogoBrowse;
		private ZalleRo.AppPlatform.Gui.Button buttonUpdateLogoText;
		private ZalleRo.AppPlatform.Gui.Button buttonExport;
		private ZalleRo.AppPlatform.Gui.Button buttonImport;
    private System.ComponentModel.Container components = null;
    private ZalleRo.AppPlatform.Gui.Panel panelCustomise;
    /// <summary>
    /// Holds the three logo radio buttons in the order blank, image, text, so radioButtonLogo_Click
    /// can check exactly one of them.
    /// </summary>
    private ZalleRo.AppPlatform.Gui.RadioButton[] _LogoSelection;
    /// <summary>
    /// Path of the last chosen image; the FilePath setter compares against it, so choosing the same
    /// file again does not reload it.
    /// </summary>
    private string _filePath = string.Empty;
    private ZalleRo.AppPlatform.Gui.PictureBox pictureBoxPreview;
    private System.Windows.Forms.Label labelLogoName;

    private iPfgReporting _iPfgReporting;
    /// <summary>
    /// Logo settings being edited; created anew by each Read call, including after an import.
    /// </summary>
    private ReportingLogo _ReportingLogo;

    // logo preview
    private Bitmap _bitmapText;
    /// <summary>
    /// Caption shown under the preview in text mode; UpdatePreview overwrites labelLogoName.Text,
    /// so the resource value is kept here to restore it.
    /// </summary>
    private string _textPreview = string.Empty;

    #endregion

    public ReportingCustomiseLogo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

      _LogoSelection = new ZalleRo.AppPlatform.Gui.RadioButton[3];
      _LogoSelection[0] = radioButtonLogoBlank;
      _LogoSelection[1] = radioButtonLogo;
      _LogoSelection[2] = radioButtonLogoText;

      ResourceManager resource = new ResourceManager(typeof(ReportingCustomiseLogo));
      _textPreview = resource.GetString("labelLogoName.Text");
		}

    #region Overrides

    /// <summary>
    /// Handle the OnLoad method.
    /// </summary>
    /// <param name="e">Send EventArgs.</param>
    protected override void OnLoad(EventArgs e)
    {
      if (!this.DesignMode)
      {
        try
        {
          // Read must run first because UpdatePreview reads _ReportingLogo and the radio states
          // that Read sets.
          Read();
          UpdatePreview();
        }
        catch (Exception ex)
        {
          // catch information exceptions
          MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    /// <summary>
    /// Handle the OnDispose method.
    /// </summary>
    protected override void Dispose(System.Boolean disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Created on first use and reused afterwards; only import and export use it.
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

    #endregion

    #region GUI eventhandler

		private void buttonUpdateRemoteControlText_Click(object sender, System.EventArgs e)
		{
			try
			{
        FormResourceCustomization formResourceCustomization = new FormResourceCustomization(DictionaryOwner.REMOTECONTROL, ProgramSelectorID.NO_PROGRAM_SELECTED, false);
				formResourceCustomization.ShowDialog();
			}
			catch(Exception ex)
			{
				MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void buttonUpdateLogoText_Click(object sender, System.EventArgs e)
		{
			try
			{
				FormReportingText formReportingText = new FormReportingText();
				// The dialog starts with the current text, and its lines and text are copied back
				// once it closes.
				formReportingText.CustomizedText = _ReportingLogo.CustomLogoText.Text;

        formReportingText.ShowDialog(MainFrame.Instance);

        _ReportingLogo.CustomLogoText.Init(formReportingText.Lines, formReportingText.CustomizedText);
			  
        // force a new drawing
        _bitmapText = null;
        UpdatePreview();
      }
			catch (Exception ex)
			{
        MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion

    #region DataHandling

    /// <summary>
    /// Shows a save or open dialog and returns true with the chosen path on OK, or false with a
    /// null path otherwise.
    /// </summary>
    private bool BrowseFile(bool save, string filter, string filename, out string path)
    {
      FileDialog dialog = null;

      if (save)
      {
        dialog = new SaveFileDialog();
      }
      else
      {
        dialog = new OpenFileDialog();
      }

      // The dialog starts in the folder of filename if it has one, otherwise in the customizable
      // config directory; e.g. "CustomiseExport.zip" has no folder, so the config directory is
      // used.
      string dir = (filename != string.Empty ? Path.GetDirectoryName(filename) : null);
      if (dir == null || dir == string.Empty)
      {
        dialog.InitialDirectory = AppEnvironment.ApplicationEnvironment.Instance.CustomizableConfigDirectory;
      }
      else
      {
        dialog.InitialDirectory = dir;
      }
      dialog.Filter = filter;
      dialog.FilterIndex = 1;
      dialog.RestoreDirectory = true;
      dialog.FileName = filename;

      // now ask for file
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        path = dialog.FileName;
        return true;
      }
      else
      {
        path = null;
        return false;
      }
    }

		private void buttonLogoBrowse_Click(object sender, EventArgs e)
		{
			string filter = "Image Files(*.bmp;*.gif;*.png;*.jpg)|*.bmp;*.gif;*.png;*.jpg|All files (*.*)|*.*";
			// Starts the dialog from the previously chosen image so it opens in that folder.
			string filename = FilePath;
      string imageFile = null;

      try
      {
        if (BrowseFile(false, filter, filename, out imageFile))
        {
          FilePath = imageFile;
        }
      }
      catch (OutOfMemoryException)
      {
        MsgBox.Show(GuiStrings.GetString("Msg.LogofileNotValid"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      catch (Exception ex)
      {
        MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    private string FilePath
    {
      get
      {
        return _filePath;
      }

      set
      {
        // A path to an existing file loads the image and derives its name; any other path clears
        // both. The preview is refreshed either way.
        if (value != _filePath)
        {
          _filePath = value;
          if (File.Exists(_filePath))
          {
            _ReportingLogo.Logo = Image.FromFile(_filePath);
            _ReportingLogo.LogoName = GetLogoName(_filePath);
          }
          else
          {
            _ReportingLogo.Logo = null;
            _ReportingLogo.LogoName = string.Empty;
          }
          UpdatePreview();
        }
      }
    }

    private Bitmap BitmapText
    {
      get
      {
        // Returns null when no text is available, which ShowPreview turns into an empty preview
        // box.
        if (_ReportingLogo == null || _ReportingLogo.CustomLogoText.DisplayText == null)
          return null;

        // Rendering is only redone when needed, since it draws the whole text into a new bitmap
        // sized to the preview box.
        if (_bitmapText == null || _bitmapText.Size != pictureBoxPreview.ClientSize)
        {
          // make a new image
          _bitmapText = new Bitmap(pictureBoxPreview.ClientSize.Width, pictureBoxPreview.ClientSize.Height);

          // create a text display control for drawing
          SimpleTextDisplayControl steControl = new SimpleTextDisplayControl();

          // assign the text
          steControl.Text = _ReportingLogo.CustomLogoText.DisplayText;

          // by default fit both is used
          steControl.Fit = Fit.Both;

          // smallest font size is 2
          steControl.MinFontSize = 2;

          // draw the text
          steControl.Draw(_bitmapText);
        }
        return _bitmapText;
      }
    }

    private System.Drawing.Image Logo
    {
      get
      {
        return _ReportingLogo.Logo;
      }
      set 
      {
        _ReportingLogo.Logo = value;
      }
    }

    /// <summary>
    /// A null image clears the box. Otherwise the image is copied into a new bitmap sized by
    /// GuiTools.FitAspect to fit the preview's client rectangle.
    /// </summary>
    private void ShowPreview(System.Drawing.Image image)
    {
      if (image == null)
      {
        this.pictureBoxPreview.Image = null;
      }
      else
      {
        Rectangle rect = GuiTools.FitAspect(image.Size, this.pictureBoxPreview.ClientRectangle);
        Bitmap resized = new Bitmap(image, rect.Width, rect.Height);
        this.pictureBoxPreview.Image = resized;
      }
    }

    #endregion

    /// <summary>
    /// Strips the directory and extension, e.g. "C:\logos\brand.png": pos1 is 9 and pos2 is 14,
    /// which gives "brand".
    /// </summary>
    private string GetLogoName(string filepath)
    {
      if (filepath != null && filepath.Length > 0)
      {
        int pos1 = filepath.LastIndexOf("\\") + 1;
        int pos2 = filepath.LastIndexOf(".");
        if(pos1 < 0)
        {
          pos1 = 0;
        }

        // A dot that only appears in a folder name, as in "C:\my.dir\logo", lies before pos1, so
        // the name runs to the end: "logo".
        if(pos2 < pos1)
        {
          pos2 = filepath.Length;
        }

        return filepath.Substring(pos1, (pos2-pos1));
      }
      else
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Chooses the preview from the checked radio button. The image branch also covers the case
    /// where no button is checked, and it does nothing while _ReportingLogo is null.
    /// </summary>
    private void UpdatePreview()
    { 
      if (this.radioButtonLogoBlank.Checked)
      {
        ShowPreview(null);
        // Setting the label text raises labelLogoName_TextChanged, which re-enters UpdatePreview;
        // the second pass sets the same text, so it stops there.
        this.labelLogoName.Text = string.Empty;
      }
      else if (this.radioButtonLogoText.Checked)
      {
        ShowPreview(BitmapText);
        this.labelLogoName.Text = _textPreview;
      }
      else
      {
        if (_ReportingLogo != null)
        {
          ShowPreview(_ReportingLogo.Logo);
          this.labelLogoName.Text = _ReportingLogo.LogoName;
        }
      }
    }

    #region Methods

    /// <summary>
    /// Text lines are clamped before the selection is mapped. If the stored selection matches none
    /// of the three values, the radio buttons keep their current state.
    /// </summary>
    private void Read()
    {
      _ReportingLogo = new ReportingLogo();

      // Read itself does not refresh the preview; UpdatePreview runs only when a radio button's
      // checked state actually changes.
      CheckText();
      ReportingLogoSelection state = _ReportingLogo.Selection;
      if (state == ReportingLogoSelection.Blank)
      {
        radioButtonLogoBlank.Checked = true;
      }
      else if (state == ReportingLogoSelection.Logo)
      {
        radioButtonLogo.Checked = true;
      }
      else if (state == ReportingLogoSelection.Text)
      {
        radioButtonLogoText.Checked = true;
      }
    }

    public void Save()
    {
       this.Save(false);
    }

    /// <summary>
    /// forced is passed to CommitChanges; the public Save passes false, while export passes true.
    /// </summary>
    private void Save(bool forced)
    {
      // Nothing was read (the page was never shown), so there is nothing to commit.
      if (_ReportingLogo == null)
        return;
      try
      {
        // Mirrors the mapping in Read; if no button is checked, the selection stays as loaded.
        if (radioButtonLogoBlank.Checked)
        {
          _ReportingLogo.Selection = ReportingLogoSelection.Blank;
        }
        else if (radioButtonLogo.Checked)
        {
          _ReportingLogo.Selection = ReportingLogoSelection.Logo;
        }
        else if (radioButtonLogoText.Checked)
        {
          _ReportingLogo.Selection = ReportingLogoSelection.Text;
        }

        _ReportingLogo.CommitChanges(forced);
      }
      catch (Exception e)
      {
        MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(e)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Reads the whole file into an array the length of the file with a single Read call.
    /// </summary>
    private static byte[] FetchLogo(string logoPath)
    {
      byte[] bytes = null;
      using (FileStream logoFile = new FileStream(logoPath, FileMode.Open, FileAccess.Read))
      {
        bytes = new byte[logoFile.Length];
        logoFile.Read(bytes, 0, (int)logoFile.Length);
      }

      return bytes;
    }

    private static void DumpLogo(string logoPath, byte[] logo)
    {
      // FileMode.Create overwrites an existing file at logoPath.
      using (FileStream logoFile = new FileStream(logoPath, FileMode.Create, FileAccess.Write))
      {
        logoFile.Write(logo, 0, logo.Length);
      }
    }

    /// <summary>
    /// Keeps at most the first _MAXLINES lines, each cut to _MAXCHARS characters. When Lines is
    /// null, the text is left unchanged.
    /// </summary>
    private void CheckText()
    {
      if (_ReportingLogo.CustomLogoText.Lines == null)
        return;

      string[] sourceLines = _ReportingLogo.CustomLogoText.Lines;
      System.Collections.ArrayList targetLines = new System.Collections.ArrayList();
      for (int i = 0; i < sourceLines.Length; ++i)
      {      
        if (i >= _MAXLINES)
        {
          break;
        }

        string strTmp;
        if (sourceLines[i].Length > _MAXCHARS)
        {
          strTmp = sourceLines[i].Remove(_MAXCHARS);
        }
        else
        {
          strTmp = sourceLines[i];
        }

        targetLines.Add(strTmp);
      }

      CustomLogoText customLogoText = new CustomLogoText();
      // The clamped lines are paired with the existing Text in a new CustomLogoText that replaces
      // the old one.
      customLogoText.Init((string[])targetLines.ToArray(typeof(string)), _ReportingLogo.CustomLogoText.Text);
      _ReportingLogo.CustomLogoText = customLogoText;
    }

    #endregion

    #region Import Export

    /// <summary>
    /// Exports or imports the customization settings as a zip file
    /// </summary>
    private void ImportExport(bool export)
    {
      string filter = "Export Files(*.zip)|*.zip| All files (*.*)|*.*";
      string filename = "CustomiseExport.zip";
      string zipFile = null;

      try
      {
        // A cancelled dialog ends the operation without saving or reading.
        if (!BrowseFile(export, filter, filename, out zipFile))
        {
          return;
        }

        if (export)
        {
          // force save, otherwise the xml file will contain unexpected information
          Save(true);

          // Runs only after Save(true), so the exported settings include the current radio
          // selection.
          iPfgReporting.FitterCustomizationExport(zipFile);
        }
        else
        {
          // The imported settings are then reloaded by Read into a new ReportingLogo.
          iPfgReporting.FitterCustomizationImport(zipFile);

          // load new imported xml file
          Read();
        }

      }
      catch (Exception ex)
      {
        MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    private string ImportLogoDirectoryPath
    {
      get
      {
        return AppEnvironment.ApplicationEnvironment.Instance.CustomizableResourceDirectory;
      }
    }

    private void buttonExport_Click(object sender, System.EventArgs e)
    {
      ImportExport(true);
    }

    private void buttonImport_Click(object sender, System.EventArgs e)
    {
      ImportExport(false);
    }

    private void labelLogoName_TextChanged(object sender, EventArgs e)
    {
      UpdatePreview();
    }

    /// <summary>
    /// Shared by all three logo radio buttons: the clicked one is checked and the other two are
    /// unchecked.
    /// </summary>
    private void radioButtonLogo_Click(object sender, EventArgs e)
    {
      foreach(ZalleRo.AppPlatform.Gui.RadioButton button in _LogoSelection)
      {
        button.Checked = (sender == button);
      }
    }

    /// <summary>
    /// A switch between buttons raises this for both the unchecked and the checked button, so the
    /// preview is rebuilt twice.
    /// </summary>
    private void radioButtons_CheckedChanged(object sender, System.EventArgs e)
    {
      // little bit dirty, but it works well
      UpdatePreview();
    }


    /// <summary>
    /// Refreshing on visibility changes lets the preview pick up the current size of the preview
    /// box, which BitmapText compares against.
    /// </summary>
    private void ReportingCustomiseLogo_VisibleChanged(object sender, EventArgs e)
    {
      UpdatePreview();
    }

    #endregion

    #region Designer stuff

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportingCustomiseLogo));
      this.panelCustomise = new ZalleRo.AppPlatform.Gui.Panel();
      this.groupBoxExport = new ZalleRo.AppPlatform.Gui.GroupBox();
      this.buttonImport = new ZalleRo.AppPlatform.Gui.Button();
      this.buttonExport = new ZalleRo.AppPlatform.Gui.Button();
      this.groupBoxLogo = new ZalleRo.AppPlatform.Gui.GroupBox();
      this.pictureBoxPreview = new ZalleRo.AppPlatform.Gui.PictureBox();
      this.labelLogoName = new System.Windows.Forms.Label();
      this.buttonUpdateLogoText = new ZalleRo.AppPlatform.Gui.Button();
      this.buttonLogoBrowse = new ZalleRo.AppPlatform.Gui.Button();
      this.radioButtonLogoText = new ZalleRo.AppPlatform.Gui.RadioButton();
      this.radioButtonLogo = new ZalleRo.AppPlatform.Gui.RadioButton();
      this.radioButtonLogoBlank = new ZalleRo.AppPlatform.Gui.RadioButton();
      this.groupBoxText = new ZalleRo.AppPlatform.Gui.GroupBox();
      this.buttonUpdateRemoteControlText = new ZalleRo.AppPlatform.Gui.Button();
      this.panelCustomise.SuspendLayout();
      this.groupBoxExport.SuspendLayout();
      this.groupBoxLogo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
      this.groupBoxText.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelCustomise
      // 
      this.panelCustomise.Controls.Add(this.groupBoxExport);
      this.panelCustomise.Controls.Add(this.groupBoxLogo);
      this.panelCustomise.Controls.Add(this.groupBoxText);
      resources.ApplyResources(this.panelCustomise, "panelCustomise");
      this.panelCustomise.Name = "panelCustomise";
      // 
      // groupBoxExport
      // 
      this.groupBoxExport.BorderSize = 1;
      this.groupBoxExport.Controls.Add(this.buttonImport);
      this.groupBoxExport.Controls.Add(this.buttonExport);
      resources.ApplyResources(this.groupBoxExport, "groupBoxExport");
      this.groupBoxExport.Name = "groupBoxExport";
      this.groupBoxExport.TabStop = false;
      // 
      // buttonImport
      // 
      this.buttonImport.BorderSize = 3;
      resources.ApplyResources(this.buttonImport, "buttonImport");
      this.buttonImport.Name = "buttonImport";
      this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
      // 
      // buttonExport
      // 
      this.buttonExport.BorderSize = 3;
      resources.ApplyResources(this.buttonExport, "buttonExport");
      this.buttonExport.Name = "buttonExport";
      this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
      // 
      // groupBoxLogo
      // 
      this.groupBoxLogo.BorderSize = 1;
      this.groupBoxLogo.Controls.Add(this.pictureBoxPreview);
      this.groupBoxLogo.Controls.Add(this.labelLogoName);
      this.groupBoxLogo.Controls.Add(this.buttonUpdateLogoText);
      this.groupBoxLogo.Controls.Add(this.buttonLogoBrowse);
      this.groupBoxLogo.Controls.Add(this.radioButtonLogoText);
      this.groupBoxLogo.Controls.Add(this.radioButtonLogo);
      this.groupBoxLogo.Controls.Add(this.radioButtonLogoBlank);
      resources.ApplyResources(this.groupBoxLogo, "groupBoxLogo");
      this.groupBoxLogo.Name = "groupBoxLogo";
      this.groupBoxLogo.TabStop = false;
      // 
      // pictureBoxPreview
      // 
      this.pictureBoxPreview.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this.pictureBoxPreview, "pictureBoxPreview");
      this.pictureBoxPreview.Name = "pictureBoxPreview";
      this.pictureBoxPreview.RoundBackground = false;
      this.pictureBoxPreview.TabStop = false;
      // 
      // labelLogoName
      // 
      resources.ApplyResources(this.labelLogoName, "labelLogoName");
      this.labelLogoName.Name = "labelLogoName";
      this.labelLogoName.TextChanged += new System.EventHandler(this.labelLogoName_TextChanged);
      // 
      // buttonUpdateLogoText
      // 
      this.buttonUpdateLogoText.BorderSize = 3;
      resources.ApplyResources(this.buttonUpdateLogoText, "buttonUpdateLogoText");
      this.buttonUpdateLogoText.Name = "buttonUpdateLogoText";
      this.buttonUpdateLogoText.Click += new System.EventHandler(this.buttonUpdateLogoText_Click);
      // 
      // buttonLogoBrowse
      // 
      this.buttonLogoBrowse.BorderSize = 3;
      resources.ApplyResources(this.buttonLogoBrowse, "buttonLogoBrowse");
      this.buttonLogoBrowse.Name = "buttonLogoBrowse";
      this.buttonLogoBrowse.Click += new System.EventHandler(this.buttonLogoBrowse_Click);
      // 
      // radioButtonLogoText
      // 
      resources.ApplyResources(this.radioButtonLogoText, "radioButtonLogoText");
      this.radioButtonLogoText.Name = "radioButtonLogoText";
      this.radioButtonLogoText.Click += new System.EventHandler(this.radioButtonLogo_Click);
      this.radioButtonLogoText.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
      // 
      // radioButtonLogo
      // 
      resources.ApplyResources(this.radioButtonLogo, "radioButtonLogo");
      this.radioButtonLogo.Name = "radioButtonLogo";
      this.radioButtonLogo.Click += new System.EventHandler(this.radioButtonLogo_Click);
      this.radioButtonLogo.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
      // 
      // radioButtonLogoBlank
      // 
      resources.ApplyResources(this.radioButtonLogoBlank, "radioButtonLogoBlank");
      this.radioButtonLogoBlank.Name = "radioButtonLogoBlank";
      this.radioButtonLogoBlank.Click += new System.EventHandler(this.radioButtonLogo_Click);
      this.radioButtonLogoBlank.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
      // 
      // groupBoxText
      // 
      this.groupBoxText.BorderSize = 1;
      this.groupBoxText.Controls.Add(this.buttonUpdateRemoteControlText);
      resources.ApplyResources(this.groupBoxText, "groupBoxText");
      this.groupBoxText.Name = "groupBoxText";
      this.groupBoxText.TabStop = false;
      // 
      // buttonUpdateRemoteControlText
      // 
      this.buttonUpdateRemoteControlText.BorderSize = 3;
      resources.ApplyResources(this.buttonUpdateRemoteControlText, "buttonUpdateRemoteControlText");
      this.buttonUpdateRemoteControlText.Name = "buttonUpdateRemoteControlText";
      this.buttonUpdateRemoteControlText.Click += new System.EventHandler(this.buttonUpdateRemoteControlText_Click);
      // 
      // ReportingCustomiseLogo
      // 
      this.Controls.Add(this.panelCustomise);
      this.Name = "ReportingCustomiseLogo";
      resources.ApplyResources(this, "$this");
      this.VisibleChanged += new System.EventHandler(this.ReportingCustomiseLogo_VisibleChanged);
      this.panelCustomise.ResumeLayout(false);
      this.groupBoxExport.ResumeLayout(false);
      this.groupBoxLogo.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
      this.groupBoxText.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #endregion
	}
}
