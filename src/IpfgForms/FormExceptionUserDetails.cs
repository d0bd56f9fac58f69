/*
 * Collects a support report: the user's country, name, email address and notes, plus optional log,
 * configuration and patient attachments. It then either mails the report through the support mail
 * web service or saves the zipped attachments to a folder the user picks. Construction builds the
 * country list, creates a working folder under the log directory named with the product and a
 * date-and-time stamp, removes older folders with the same prefix, and restores entries kept in
 * static fields from an earlier instance. SendReport and SaveReport both go through GenerateZIP,
 * which rebuilds the file list through GetFilenames and the Add methods and compresses it at up to
 * three detail levels until the archive fits the size limit. Dispose removes the working folder
 * and everything copied into it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils.AppEnvironment;
using ZalleRo.AppFramework.Utils.ComponentManagement;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;

using ZalleRo.AppServices.ServiceAccess;

namespace ZalleRo.FittingApp.Fentanix.IpfgForms
{
    public partial class FormExceptionUserDetails : UserControl
    {
        #region Fields (constants)
        /// <summary>
        /// Upper bound in bytes for the zip archive, compared with FileInfo.Length after each
        /// compression attempt in GenerateZIP.
        /// </summary>
        private const int MAXFILESIZE = 1000000;
        #endregion

        #region Fields
        /// <summary>
        /// Raised by OnSelectionChanged and by OnAttachementsChanged after a checkbox change. It is
        /// a public delegate field, so it stays null until a listener assigns it.
        /// </summary>
        public EventHandler SelectionChanged;

        /// <summary>
        /// Static, so these values outlive this control. InitLanguage and InitFields read them when
        /// a new instance opens, to preselect the country and refill the name, address and
        /// comments. PatientIdPrevious ties the kept comments to one patient.
        /// </summary>
        static public string CountryPrevious;
        static public string NamePrevious;
        static public string AddressPrevious;
        static public string CommentsPrevious;
        static public Guid PatientIdPrevious;

        /// <summary>
        /// Appended at the very end of the mail body by DoSendReport.
        /// </summary>
        private string _stacktrace = string.Empty;

        /// <summary>
        /// Read by the host through IsSaveEnabled. OnAttachementsChanged sets it to false when both
        /// attachment checkboxes are cleared, since saving writes only the zip archive.
        /// </summary>
        private bool _isSaveEnabled = true;

        /// <summary>
        /// Text the name and address boxes held before an earlier value or a configured sender was
        /// filled in. SendReport and DoSendReport treat input equal to it as if nothing had been
        /// typed.
        /// </summary>
        static private string NameDefault;
        static private string AddressDefault;

        private string _logDirectory;
        /// <summary>
        /// Working folder under the log directory. Copied files, patient dumps and the zip itself
        /// are written here, and _zipSource points to the same folder.
        /// </summary>
        private string _logDirectoryTemp;
        private string _logWapDirectory;
        private string _configDirectory;
        private string _zipSource;
        private string _zipFilename;
        private string _exceptionTitle;
        /// <summary>
        /// Full path of the archive inside the working folder; CompressZIP writes it, and
        /// DoSaveReport and DoSendReport read it.
        /// </summary>
        private string _zipFilepath;
        /// <summary>
        /// Set by AddPatientData and used by AddFittingData to name its dump files, so patient data
        /// must be gathered first.
        /// </summary>
        private string _patientNumber;

        /// <summary>
        /// True only after GenerateZIP has produced an archive within the size limit; a checkbox
        /// change clears it again.
        /// </summary>
        private bool _isZipAvailable;

        /// <summary>
        /// Paths of all files to go into the archive; GetFilenames clears and refills it before
        /// each compression attempt.
        /// </summary>
        private List<string> _filenames = new List<string>();

        /// <summary>
        /// Detail level read by AddLogfilesSupport. GenerateZIP steps it from Complete to Medium to
        /// Slim while the archives come out too large.
        /// </summary>
        private SupportMailType _mailType = SupportMailType.Complete;
        #endregion

        #region Constructor / Destructor
        public FormExceptionUserDetails()
        {
            InitializeComponent();

            // InitSupportMail must run before InitFields. It fills the country list and creates
            // the working folder; InitFields then replaces the designer's text with values from an
            // earlier instance.
            InitSupportMail();
            InitFields();

            OnSelectionChanged(this, null);
        }
        #endregion

        #region Properties
        public bool IsSaveEnabled
        {
            get {return _isSaveEnabled;}
            set {_isSaveEnabled = value;}
        }

        public string LanguageCurrent
        {
            get { return cboSupportMailSenderCountry.SelectedItem.ToString(); }
        }

        public string NameCurrent
        {
            get { return txtSupportMailSenderName.Text; }
        }


        public string AddressCurrent
        {
            get { return txtSupportMailSenderAddress.Text; }
        }


        public string CommentsCurrent
        {
            get { return txtSupportMailComments.Text; }
        }


        /// <summary>
        /// Looked up through the facade on every read, so it reflects the patient selected now, not
        /// the one selected at construction.
        /// </summary>
        public Guid PatientIdCurrent
        {
            get { return GetPatientId(); }
        }


        public string Stacktrace
        {
            get { return _stacktrace; }
            set { _stacktrace = value; }
        }
        #endregion

        #region Public Methods
        public void SendReport()
        {
            bool hasAttachements = (chkSupportMailLogfile.Checked || chkSupportMailPatientData.Checked);
            bool doSend = true;
            
            // Validation fails only when both the name and the address are blank or still equal to
            // their defaults. Either one alone is enough: a blank name with a typed address
            // passes.
            if ((string.IsNullOrEmpty(txtSupportMailSenderName.Text.Trim()) || txtSupportMailSenderName.Text.Trim() == NameDefault) &&
                (string.IsNullOrEmpty(txtSupportMailSenderAddress.Text.Trim()) || txtSupportMailSenderAddress.Text.Trim() == AddressDefault))
            {
                MsgBox.Show(MainFrame.Instance, GuiStrings.GetString("Exception.SupportMail.ValidationError"), GuiStrings.GetString("Exception.SupportMail.Send"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            Cursor.Current = Cursors.WaitCursor;

            // The zip result replaces hasAttachements. If the archive stays too large without
            // patient data, GenerateZIP returns false but leaves doSend true, so the mail goes out
            // without attachments. With patient data checked it sets doSend to false and nothing
            // is sent.
            if (hasAttachements == true)
            {
                hasAttachements = GenerateZIP("send", ref doSend);
            }

            if (doSend == true)
            {
                DoSendReport(hasAttachements);
            }

            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Needs no sender details. The folder dialog opens only when an archive within the limit
        /// exists; doSend is required by GenerateZIP but not read afterwards.
        /// </summary>
        public void SaveReport()
        {
            bool doSend = true;
            Cursor.Current = Cursors.WaitCursor;

            if (GenerateZIP("save", ref doSend) == true)
            {
                DoSaveReport();
            }

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Private Methods
        private void InitSupportMail()
        {
            InitLanguage();

            // Must be set before GetSupportDetails runs, because it is the prefix of the working
            // folder name, the zip name and the cleanup search below.
            _exceptionTitle = "SupportInfo";
            _logDirectory = ApplicationEnvironment.Instance.LogDirectory;
            _logWapDirectory = ApplicationEnvironment.Instance.ApplicationCompanyRootDirectory;
            _logDirectoryTemp = Path.Combine(_logDirectory, GetSupportDetails());
            _configDirectory = ApplicationEnvironment.Instance.CustomizableConfigDirectory;
            _zipSource = _logDirectoryTemp;
            _zipFilename = GetSupportDetails() + ".zip";
            _zipFilepath = Path.Combine(_zipSource, _zipFilename);
            
            // Delete old directories in order to not transfer not used old files
            string[] elementsRoot = Directory.GetDirectories(_logDirectory, _exceptionTitle + "*", SearchOption.TopDirectoryOnly);
            // The try surrounds the whole loop, so the first folder that cannot be deleted ends
            // the cleanup and leaves the remaining ones; the error is ignored.
            try
            {
                foreach (string elementRoot in elementsRoot)
                {
                    if (Directory.Exists(elementRoot))
                    {
                        Directory.Delete(elementRoot, true); // Last parameter is for recursive delete
                    }
                }
            }
            catch {}

            if (!Directory.Exists(_logDirectoryTemp))
            {
                Directory.CreateDirectory(_logDirectoryTemp);
            }

            // The log checkbox starts checked, and the patient data checkbox only when a patient
            // is selected. The handlers are attached after Checked is set, so these initial values
            // do not fire OnAttachementsChanged.
            chkSupportMailLogfile.Checked = true;
            chkSupportMailLogfile.CheckedChanged += new EventHandler(OnAttachementsChanged);

            chkSupportMailPatientData.Enabled = chkSupportMailPatientData.Checked = CommonData.AnyPatientSelected;
            chkSupportMailPatientData.CheckedChanged += OnAttachementsChanged;
        }


        private void InitLanguage()
        {
            string currentLanguage = string.Empty;
            
            // A country chosen earlier takes precedence; otherwise the configured country setting
            // is used. With no component manager, currentLanguage stays empty and the first
            // country ends up selected.
            if (string.IsNullOrEmpty(CountryPrevious))
            {
                if (ComponentManager.TheManager != null)
                {
                    currentLanguage = ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookCountry, new string[] { "en" });   
                }
            }
            else
            {
                currentLanguage = CountryPrevious;
            }

            List<ListEntry> allLanguages = new List<ListEntry>();
            int currentLanguageIndex = 0;
            // i counts only the entries actually added, so it equals the entry's position in
            // allLanguages and therefore in the combo box.
            int i = 0;

            // Any failure while reading the countries is ignored, leaving the entries added before
            // it.
            try
            {
                CountryData[] countries = ChinookConfig.AllCountries;

                if (countries != null)
                {
                    foreach (CountryData country in countries)
                    {
                        ListEntry language = new ListEntry(country.CountryName, country.CountryIsoCode);

                        if (!string.IsNullOrEmpty(country.CountryName) && !allLanguages.Contains(language))
                        {
                            allLanguages.Add(language);

                            // The match against the ISO code, or against the name of a country
                            // chosen earlier, ignores case. If nothing matches, index 0, the first
                            // country, is selected.
                            if (string.Equals(Convert.ToString(language.Value), currentLanguage, StringComparison.OrdinalIgnoreCase)
                                || string.Equals(language.Key, currentLanguage, StringComparison.OrdinalIgnoreCase))
                            {
                                currentLanguageIndex = i;
                            }
                            i++;
                        }
                    }
                }
            }
            catch 
            {
            }

            // Key is the country name shown and Value is the ISO code. Setting SelectedIndex to 0
            // on an empty list would throw, hence the count check.
            cboSupportMailSenderCountry.DataSource = allLanguages.ToArray();
            cboSupportMailSenderCountry.DisplayMember = "Key";
            cboSupportMailSenderCountry.ValueMember = "Value";
            if (allLanguages.Count > 0) cboSupportMailSenderCountry.SelectedIndex = currentLanguageIndex;
            cboSupportMailSenderCountry.EndUpdate();
        }


        private void InitFields()
        {
            // Comments carry over only when a patient is selected and it is the same patient as
            // before, so notes about one patient are not shown for another. PatientIdCurrent
            // returns an empty Guid when there is no patient node.
            if (CommonData.AnyPatientSelected == true && PatientIdCurrent == PatientIdPrevious && !string.IsNullOrEmpty(CommentsPrevious))
            {
                txtSupportMailComments.Text = CommentsPrevious;
            }
            
            // With no earlier name, the designer's text is kept as NameDefault. Once an earlier
            // name exists, NameDefault keeps whatever it was given at that first capture.
            if (!string.IsNullOrEmpty(NamePrevious))
            {
                if (NameCurrent != NamePrevious)
                {
                    txtSupportMailSenderName.Text = NamePrevious;
                }
            }
            else
            {
                NameDefault = txtSupportMailSenderName.Text;
            }

            if (!string.IsNullOrEmpty(AddressPrevious))
            {
                if (AddressCurrent != AddressPrevious)
                {
                    txtSupportMailSenderAddress.Text = AddressPrevious;
                }
            }
            else
            {
                // AddressDefault is captured before the configured sender is filled in. A
                // prefilled SMTPMail.From address therefore counts as typed input and passes the
                // check in SendReport.
                AddressDefault = txtSupportMailSenderAddress.Text;

                string from = GuiConfig.GetValue("SMTPMail.From", "");
                if (!string.IsNullOrEmpty(from))
                {
                    txtSupportMailSenderAddress.Text = from;
                }
            }
        }


        /// <summary>
        /// Each step rebuilds the file list and rewrites the archive at a lower detail level. For
        /// example, sizes of 1,400,000, then 1,100,000, then 900,000 bytes end at Slim and return
        /// true. If Slim is still above MAXFILESIZE, the result is false.
        /// </summary>
        private bool GenerateZIP(string caller, ref bool doSend)
        {
            try
            {
                _isZipAvailable = true;

                // We try to zip as completely as possible
                _mailType = SupportMailType.Complete;
                if (CompressZIP() > MAXFILESIZE)
                {
                    _mailType = SupportMailType.Medium;
                    if (CompressZIP() > MAXFILESIZE)
                    {
                        _mailType = SupportMailType.Slim;
                        if (CompressZIP() > MAXFILESIZE)
                        {
                            _isZipAvailable = false;
                            string question = caller == "save" ? GuiStrings.GetString("FormException.Save") : GuiStrings.GetString("FormException.Send");

                            // With patient data checked the user gets an error, and a send is
                            // cancelled through doSend. Without it, a send goes on without
                            // attachments and shows nothing here, while a save reports that
                            // nothing was saved.
                            if (chkSupportMailPatientData.Checked == true)
                            {
                                MsgBox.Show(MainFrame.Instance, GuiStrings.GetString("Exception.SupportMail.ReportSizeTooBig"), question, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                                if (caller == "send") doSend = false;
                            }
                            else if (caller == "save")
                            {
                                MsgBox.Show(MainFrame.Instance, GuiStrings.GetString("Exception.SupportMail.ReportNotSaved"), GuiStrings.GetString("FormException.Save"), MessageBoxButtons.OK, MessageBoxIcon.Error); 
                            }
                        }
                    }
                }

                return _isZipAvailable;
            }
            catch (Exception ex)
            {
                // On an exception the user sees the error and false is returned, but doSend is
                // left untouched, so SendReport still mails without attachments.
                MsgBox.Show(MainFrame.Instance, GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), GuiStrings.GetString("FLog.CreateZipFailed"), MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
            return false;
        }


        private void DoSaveReport()
        {
            string path = GuiConfig.ExceptionLogPath;
            string message = string.Empty;
            MessageBoxIcon icon = MessageBoxIcon.Information;

            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                // The dialog starts at the last folder used, and its description shows the archive
                // name.
                folderBrowserDialog.SelectedPath = path;
                folderBrowserDialog.Description = _zipFilename; // Save report fileName

                // Cancel shows no message; any other result copies the archive, overwriting a file
                // of the same name.
                if (!folderBrowserDialog.ShowDialog(this.ParentForm).Equals(DialogResult.Cancel))
                {
                    try
                    {
                        string zip = Path.Combine(_zipSource, _zipFilename);
                        string destination = Path.Combine(folderBrowserDialog.SelectedPath, _zipFilename);

                        // Copy zipped file to new location
                        File.Copy(zip, destination, true);

                        // The chosen folder is stored only after a successful copy, so a failed
                        // save does not change where the next dialog opens.
                        GuiConfig.ExceptionLogPath = folderBrowserDialog.SelectedPath;
                        message = GuiStrings.GetString("Exception.SupportMail.ReportSaved") + "\n" + destination;
                    }
                    catch (Exception ex)
                    {
                        message = GuiStrings.GetString("Exception.SupportMail.ReportNotSaved") + "\n" + GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex));
                        icon = MessageBoxIcon.Error;
                    }

                    MsgBox.Show(MainFrame.Instance, message, GuiStrings.GetString("Exception.SupportMail.Save"), MessageBoxButtons.OK, icon);
                }
            }
        }


        private void DoSendReport(bool hasAttachements)
        {
            string zip;
            string subject;
            string body;
            string result = string.Empty;
            string senderName = string.Empty;
            MessageBoxIcon icon = MessageBoxIcon.Information;

            zip = Path.Combine(_zipSource, _zipFilename);

            // The subject names the sender; when the name is blank or still the default, the
            // address is used instead.
            senderName = (string.IsNullOrEmpty(txtSupportMailSenderName.Text.Trim()) || txtSupportMailSenderName.Text.Trim() == NameDefault) ? txtSupportMailSenderAddress.Text.Trim() : txtSupportMailSenderName.Text.Trim();

            // Subject layout: title, country, date, sender, then product name and version in
            // brackets.
            subject = _exceptionTitle + " " + cboSupportMailSenderCountry.SelectedItem.ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd") + " " + senderName + " [" + ApplicationEnvironment.Instance.ProductName + " " + ProductInfo.GetProductVersion() + "]";

            // The body opens with a fresh title, product and time stamp from GetSupportDetails,
            // then the personal data, the attachment list, the user's notes and the stack trace.
            body = GetSupportDetails() + "\n\n\n";

            body += "PERSONAL DATA\n\n";
            body += "Country: " + cboSupportMailSenderCountry.SelectedItem.ToString() + "\n";
            body += "Name: " + txtSupportMailSenderName.Text + "\n";
            body += "Email: " + txtSupportMailSenderAddress.Text + "\n"; 

            if (chkSupportMailPatientData.Checked || chkSupportMailLogfile.Checked)
            {
                body += lblSupportMailAttachaments.Text + " \n";

                if (chkSupportMailPatientData.Checked)
                {
                    body += "- Patient Data (anonymous) \n";
                } 

                if (chkSupportMailLogfile.Checked)
                {
                    body += "- Logfiles \n";
                    body += "- Configfiles"; // Do not translate
                }
            }

            body += "\n\nLast fitting actions:\n" + txtSupportMailComments.Text;
            body += "\n\n\n" + _stacktrace;

            // Both branches use version 1.0 of the support mail service. A failed send is caught
            // and reported in the same message box as a success, with an error icon.
            if (hasAttachements == true)
            {
                try
                {
                    WebServiceLayerHelper serv = WebUtils.GetWebServiceLayerHelper();
                    serv.SupportMailReference("1.0").SendMailWithAttachments(subject, body, new string[] { zip });
                    result = GuiStrings.GetString("Exception.SupportMail.ReportSend");
                    result = result + " " + GuiStrings.GetString("Exception.SupportMail.ReportSend.Recommendation");
                }
                catch (Exception ex)
                {
                    result = GuiStrings.GetString("Exception.SupportMail.ReportNotSend") + " " + GuiStrings.GetString("Exception.SupportMail.ReportNotSend.Recommendation") + "\n\n" + GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex));
                    icon = MessageBoxIcon.Error;
                }
            }
            else
            {
                try
                {
                    WebServiceLayerHelper serv = WebUtils.GetWebServiceLayerHelper();
                    serv.SupportMailReference("1.0").SendMail(subject, body);
                    result = GuiStrings.GetString("Exception.SupportMail.ReportSendWithoutAttachements");
                }
                catch (Exception ex)
                {
                    result = GuiStrings.GetString("Exception.SupportMail.ReportNotSend") + "\n\n" + GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex));
                    icon = MessageBoxIcon.Error;
                }
            }
            
            MsgBox.Show(MainFrame.Instance, result, GuiStrings.GetString("Exception.SupportMail.Send"), MessageBoxButtons.OK, icon);
        }


        private void AddLogfilesSupport()
        {
            // Complete takes every top-level log from both log folders and every file in the
            // config folder. Medium keeps only the newest log of each rotation. Slim takes only
            // the Support, Error and HID logs from the main log folder, plus *.config files.
            switch (this._mailType)
            {
                case SupportMailType.Complete: // Complete
                    AddLogfiles(false);
                    AddConfigfiles(false);
                    break;

                case SupportMailType.Medium: // Latest files only
                    AddLogfiles(true);
                    AddConfigfiles(false);
                    break;

                case SupportMailType.Slim: // Only Support, Error, HID
                    AddLogfilesSupportSlim("Support");
                    AddLogfilesSupportSlim("Error");
                    AddLogfilesSupportSlim("HID");
                    AddConfigfiles(true);
                    break;
            }
        }


        /// <summary>
        /// category is a file name prefix, so "Error" matches Error.log and Error_1.log. Only the
        /// main log folder is searched, not the company root folder.
        /// </summary>
        private void AddLogfilesSupportSlim(string category)
        {
            // Do not use subdirectories

            string[] files = Directory.GetFiles(_logDirectory, category + "*.log", SearchOption.TopDirectoryOnly);

            foreach (string file in files)
            {
                FileInfo fileInf = new FileInfo(file);
                AddFile(fileInf.Name, _logDirectory, SupportFileType.Log);
            }
        }


        private void AddLogfiles(bool hasLatestFilesOnly)
        {
            // Do not use subdirectories
            List<string> files = new List<string>();
            files.AddRange(Directory.GetFiles(_logDirectory, "*.log", SearchOption.TopDirectoryOnly));
            files.AddRange(Directory.GetFiles(_logWapDirectory, "*.log", SearchOption.TopDirectoryOnly));

            foreach (string logfile in files)
            {
                FileInfo fileInf = new FileInfo(logfile);

                if (hasLatestFilesOnly == true)
                {
                    // extensionIndex is the character just before the last dot, and
                    // extensionIndex2 is the one before that. Error.log gives 'r' and 'o': not a
                    // digit and no ".0", so it is added. Error.0.log gives '0' and '.': a digit
                    // but ".0", so it is added. Error.3.log gives '3' and '.': neither test holds,
                    // so the XOR is false and the file is skipped.
                    string extensionIndex = fileInf.Name.Substring(fileInf.Name.LastIndexOf('.') - 1, 1);
                    string extensionIndex2 = fileInf.Name.Substring(fileInf.Name.LastIndexOf('.') - 2, 1);

                    if (!Char.IsDigit(Convert.ToChar(extensionIndex)) ^ (extensionIndex2 == "." && extensionIndex == "0")) // Logfiles with no index or with index 0
                    {
                        AddFile(fileInf.Name, fileInf.DirectoryName, SupportFileType.Log);
                    }
                }
                else
                {
                    AddFile(fileInf.Name, fileInf.DirectoryName, SupportFileType.Log);
                }
            }
        }


        private void AddConfigfiles(bool hasConfigFilesOnly)
        {
            // Do not use subdirectories
            string searchFilter = "*";

            if (hasConfigFilesOnly == true)
            {
                searchFilter = "*.config";
            }

            string[] files = Directory.GetFiles(_configDirectory, searchFilter, SearchOption.TopDirectoryOnly);
            string fileName;

            foreach (string file in files)
            {
                // Strips the folder path and the separator after it to leave the bare file name,
                // so a file App.config in the config folder is added as App.config.
                fileName = file.Substring(_configDirectory.Length + 1);
                AddFile(fileName, _configDirectory, SupportFileType.Config);
            }
        }


        private void AddFile(string filename, string path, SupportFileType filetype)
        {
            // Copies one file into a subfolder of the working folder named after the file type, so
            // Error.log ends up in the Log subfolder. Overwrite is on because each compression
            // attempt copies the files again. A copy that fails is skipped silently and stays out
            // of _filenames.
            string completeSourcePath = Path.Combine(path, filename);
            string destPathDirectory = Path.Combine(_logDirectoryTemp, filetype.ToString());
            string destPathFile = Path.Combine(destPathDirectory, filename);

            try
            {
                if (!Directory.Exists(destPathDirectory))
                {
                    Directory.CreateDirectory(destPathDirectory);
                }

                // Copy files to _logDirectoryTemp folder
                File.Copy(completeSourcePath, destPathFile, true);

                _filenames.Add(destPathFile);
            }
            catch {}
        }


        private void AddPatientData()
        {
            // Dumps the current patient's personal data, encrypted, into PatientData_ plus the
            // patient number in the working folder, and keeps that number for AddFittingData. Any
            // failure is ignored, and no patient file is listed.
            bool hasEncryption = true;

            try
            {
                IPersonalData personalData = FittingUtils.CurrentPatient.GetPersonalData();
                _patientNumber = personalData.PatientNumber;

                string pathPdt = Path.Combine(_logDirectoryTemp, "PatientData_" + _patientNumber + ".ipfg");

                FittingUtils.PatientNode.DumpPatientsToFile(new IPersonalData[] { personalData }, pathPdt, hasEncryption);
                _filenames.Add(pathPdt);
            }
            catch { }
        }


        private void AddFittingData()
        {
            // For each side that has a current fitting, writes a feature dump and a status history
            // file named after the patient number; a side without a fitting is skipped. Errors are
            // ignored, so a failure on the left side also skips the right.
            try
            {
                IFittingNode fitLeft = FittingTools.GetCurrentFitting(Side.Left);
                IFittingNode fitRight = FittingTools.GetCurrentFitting(Side.Right);

                string pathFittingLeft = Path.Combine(_logDirectoryTemp, "FittingData_" + _patientNumber + "_Left");
                string pathFittingRight = Path.Combine(_logDirectoryTemp, "FittingData_" + _patientNumber + "_Right");

                string pathFittingLeftHistory = pathFittingLeft + ".HI_Status.txt"; 
                string pathFittingRightHistory = pathFittingRight + ".HI_Status.txt";

                pathFittingLeft += ".txt"; // Add extension later in case we need to add _LogSearch etc.
                pathFittingRight += ".txt"; // Add extension later in case we need to add _LogSearch etc.

                if (fitLeft != null)
                {
                    fitLeft.DumpFeatures(pathFittingLeft, false, pathFittingLeftHistory);
                    _filenames.Add(pathFittingLeft);
                    _filenames.Add(pathFittingLeftHistory);
                }

                if (fitRight != null)
                {
                    fitRight.DumpFeatures(pathFittingRight, false, pathFittingRightHistory);
                    _filenames.Add(pathFittingRight);
                    _filenames.Add(pathFittingRightHistory);
                }
            }
            catch { }
        }


        private Guid GetPatientId()
        {
            IFacadeRoot facadeRoot = ((IComponentManagerBase) ComponentManager.TheManager).GetComponent("Facade", "Facade", null, true).GetInterface("ZalleRo.AppPlatform.Facade.IFacadeRoot") as IFacadeRoot;
            IPatientNode patient = facadeRoot.GetPatientNode();

            // Returns an empty Guid when the facade has no patient node; InitFields compares this
            // value with PatientIdPrevious.
            if (patient != null)
            {
                return patient.GetCurrentPatient().GetPersonalData().PatientID;
            }
            else
            {
                return new Guid();
            }
        }


        private string GetSupportDetails()
        {
            // Builds the shared name stem from the title, the control's ProductName, the date and
            // a 12-hour hh-mm time, so calls made in different minutes give different names.
            return _exceptionTitle + "_" + ProductName + "_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + DateTime.Now.ToString("hh-mm");
        }


        public void WriteNotesLabel(bool isException)
        {
            // The label reads as last actions before an error when the control is opened for an
            // exception, and as general notes otherwise.
            if (isException)
            {
                lblSupportMailComments.Text = GuiStrings.GetString("Exception.SupportMail.LastActions");
            }
            else
            {
                lblSupportMailComments.Text = GuiStrings.GetString("Exception.SupportMail.Notes");
            }
        }


        /// <summary>
        /// Writes the archive for the current _mailType and checkbox state and returns its size in
        /// bytes. GetFilenames runs inside, so every call gathers and copies the files anew.
        /// </summary>
        private long CompressZIP()
        {
            // Compress via 7zip
            CommonTools.Compression.Zip(GetFilenames(), _zipFilepath, ".zip", false, AppFramework.Utils.CommonTools.Compression7ZipCommands.ArchiveFormat.Zip);

            return new FileInfo(_zipFilepath).Length;
        }


        private string[] GetFilenames()
        {
            _filenames.Clear();

            if (chkSupportMailLogfile.Checked)
            {
                AddLogfilesSupport();
            }

            // Patient data comes before fitting data because AddFittingData names its files with
            // the patient number that AddPatientData stores.
            if (chkSupportMailPatientData.Checked)
            {
                AddPatientData();
                AddFittingData();
            }

            return _filenames.ToArray();
        }
        #endregion

        #region Event Handlers
        internal void OnSelectionChanged(object sender, ControlEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }


        internal void OnAttachementsChanged(object sender, EventArgs e)
        {
            // Any change to an attachment checkbox invalidates an existing archive, so the next
            // send or save compresses again.
            if (_isZipAvailable)
            {
                if (Directory.Exists(_zipFilepath))
                {
                    Directory.Delete(_zipFilepath, true);
                }

                // We need to recreate the zip
                _isZipAvailable = false;
            }

            // Saving needs at least one attachment: with both boxes cleared, IsSaveEnabled turns
            // false, and listeners are told through SelectionChanged.
            if (chkSupportMailLogfile.Checked || chkSupportMailPatientData.Checked)
            {
                _isSaveEnabled = true;
            }
            else
            {
                _isSaveEnabled = false;
            }

            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }
        #endregion

        #region Members of System.ComponentModel.Component
        protected override void Dispose(bool disposing)
        {
            // When disposing, removes the working folder with every copied file, dump and zip. A
            // failure to delete is ignored, so disposal of the components and the base class still
            // goes on.
            if (disposing && (components != null))
            {
                try
                {
                    if (Directory.Exists(_logDirectoryTemp))
                    {
                        Directory.Delete(_logDirectoryTemp, true);
                    }
                }
                catch {}

                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout; texts, positions and tooltips come from the control's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExceptionUserDetails));
            this.cboSupportMailSenderCountry = new System.Windows.Forms.ComboBox();
            this.chkSupportMailPatientData = new System.Windows.Forms.CheckBox();
            this.chkSupportMailLogfile = new System.Windows.Forms.CheckBox();
            this.lblSupportMailAttachaments = new System.Windows.Forms.Label();
            this.txtSupportMailComments = new System.Windows.Forms.TextBox();
            this.lblSupportMailComments = new System.Windows.Forms.Label();
            this.txtSupportMailSenderAddress = new System.Windows.Forms.TextBox();
            this.lblSupportMailSenderAddress = new System.Windows.Forms.Label();
            this.txtSupportMailSenderName = new System.Windows.Forms.TextBox();
            this.lblSupportMailSenderName = new System.Windows.Forms.Label();
            this.lblSupportMailSenderCountry = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cboSupportMailSenderCountry
            // 
            this.cboSupportMailSenderCountry.FormattingEnabled = true;
            this.cboSupportMailSenderCountry.Items.AddRange(new object[] {
            resources.GetString("cboSupportMailSenderCountry.Items")});
            resources.ApplyResources(this.cboSupportMailSenderCountry, "cboSupportMailSenderCountry");
            this.cboSupportMailSenderCountry.Name = "cboSupportMailSenderCountry";
            this.toolTip.SetToolTip(this.cboSupportMailSenderCountry, resources.GetString("cboSupportMailSenderCountry.ToolTip"));
            // 
            // chkSupportMailPatientData
            // 
            resources.ApplyResources(this.chkSupportMailPatientData, "chkSupportMailPatientData");
            this.chkSupportMailPatientData.MaximumSize = new System.Drawing.Size(180, 34);
            this.chkSupportMailPatientData.Name = "chkSupportMailPatientData";
            this.toolTip.SetToolTip(this.chkSupportMailPatientData, resources.GetString("chkSupportMailPatientData.ToolTip"));
            this.chkSupportMailPatientData.UseVisualStyleBackColor = true;
            // 
            // chkSupportMailLogfile
            // 
            resources.ApplyResources(this.chkSupportMailLogfile, "chkSupportMailLogfile");
            this.chkSupportMailLogfile.MaximumSize = new System.Drawing.Size(180, 34);
            this.chkSupportMailLogfile.Name = "chkSupportMailLogfile";
            this.toolTip.SetToolTip(this.chkSupportMailLogfile, resources.GetString("chkSupportMailLogfile.ToolTip"));
            this.chkSupportMailLogfile.UseVisualStyleBackColor = true;
            // 
            // lblSupportMailAttachaments
            // 
            resources.ApplyResources(this.lblSupportMailAttachaments, "lblSupportMailAttachaments");
            this.lblSupportMailAttachaments.Name = "lblSupportMailAttachaments";
            // 
            // txtSupportMailComments
            // 
            this.txtSupportMailComments.AcceptsReturn = true;
            resources.ApplyResources(this.txtSupportMailComments, "txtSupportMailComments");
            this.txtSupportMailComments.BackColor = System.Drawing.SystemColors.Window;
            this.txtSupportMailComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSupportMailComments.Name = "txtSupportMailComments";
            this.toolTip.SetToolTip(this.txtSupportMailComments, resources.GetString("txtSupportMailComments.ToolTip"));
            // 
            // lblSupportMailComments
            // 
            resources.ApplyResources(this.lblSupportMailComments, "lblSupportMailComments");
            this.lblSupportMailComments.Name = "lblSupportMailComments";
            // 
            // txtSupportMailSenderAddress
            // 
            resources.ApplyResources(this.txtSupportMailSenderAddress, "txtSupportMailSenderAddress");
            this.txtSupportMailSenderAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtSupportMailSenderAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSupportMailSenderAddress.Name = "txtSupportMailSenderAddress";
            this.toolTip.SetToolTip(this.txtSupportMailSenderAddress, resources.GetString("txtSupportMailSenderAddress.ToolTip"));
            // 
            // lblSupportMailSenderAddress
            // 
            resources.ApplyResources(this.lblSupportMailSenderAddress, "lblSupportMailSenderAddress");
            this.lblSupportMailSenderAddress.Name = "lblSupportMailSenderAddress";
            // 
            // txtSupportMailSenderName
            // 
            resources.ApplyResources(this.txtSupportMailSenderName, "txtSupportMailSenderName");
            this.txtSupportMailSenderName.BackColor = System.Drawing.SystemColors.Window;
            this.txtSupportMailSenderName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSupportMailSenderName.MinimumSize = new System.Drawing.Size(476, 20);
            this.txtSupportMailSenderName.Name = "txtSupportMailSenderName";
            this.toolTip.SetToolTip(this.txtSupportMailSenderName, resources.GetString("txtSupportMailSenderName.ToolTip"));
            // 
            // lblSupportMailSenderName
            // 
            resources.ApplyResources(this.lblSupportMailSenderName, "lblSupportMailSenderName");
            this.lblSupportMailSenderName.Name = "lblSupportMailSenderName";
            // 
            // lblSupportMailSenderCountry
            // 
            resources.ApplyResources(this.lblSupportMailSenderCountry, "lblSupportMailSenderCountry");
            this.lblSupportMailSenderCountry.Name = "lblSupportMailSenderCountry";
            // 
            // FormExceptionUserDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboSupportMailSenderCountry);
            this.Controls.Add(this.chkSupportMailPatientData);
            this.Controls.Add(this.chkSupportMailLogfile);
            this.Controls.Add(this.lblSupportMailAttachaments);
            this.Controls.Add(this.txtSupportMailComments);
            this.Controls.Add(this.lblSupportMailComments);
            this.Controls.Add(this.txtSupportMailSenderAddress);
            this.Controls.Add(this.lblSupportMailSenderAddress);
            this.Controls.Add(this.txtSupportMailSenderName);
            this.Controls.Add(this.lblSupportMailSenderName);
            this.Controls.Add(this.lblSupportMailSenderCountry);
            this.Name = "FormExceptionUserDetails";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboSupportMailSenderCountry;
        private System.Windows.Forms.CheckBox chkSupportMailPatientData;
        private System.Windows.Forms.CheckBox chkSupportMailLogfile;
        private System.Windows.Forms.Label lblSupportMailAttachaments;
        private System.Windows.Forms.TextBox txtSupportMailComments;
        private System.Windows.Forms.Label lblSupportMailComments;
        private System.Windows.Forms.TextBox txtSupportMailSenderAddress;
        private System.Windows.Forms.Label lblSupportMailSenderAddress;
        private System.Windows.Forms.TextBox txtSupportMailSenderName;
        private System.Windows.Forms.Label lblSupportMailSenderName;
        private System.Windows.Forms.Label lblSupportMailSenderCountry;
        private ToolTip toolTip;
        #endregion
    }
}
