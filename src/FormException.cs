/*
 * Shows a modal dialog for a caught exception, writes a text report of it to the trace output, and
 * lets the user send or save that report through an embedded user-details control. Display builds
 * the form and, if the user picks Abort, shows a message and exits the application. On Load the
 * General fields are filled first and then read back by WriteErrorToLogfile, which sends each line
 * to Trace and also gathers it into a report string that the Send and Save buttons pass to the
 * details control. The detail tabs start hidden behind a toggle link, and each one is filled only
 * once, when it is first selected. On closing, the exception is traced again and the user's
 * entries are copied into static properties of the details control.
 */
namespace ZalleRo.FittingApp.Fentanix
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.Drawing;
	using System.Data;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;
	using System.IO;
    using System.Diagnostics;
	using IpfgForms;
    using IpfgFittingLogging;

	public class FormException : System.Windows.Forms.Form
	{
		#region Steuerelemente
		
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.TabControl tabInfo;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabInner;
		private System.Windows.Forms.TabPage tabStack;
		private System.Windows.Forms.Label lblExceptionTargetMethod;
		private System.Windows.Forms.Label lblExceptionSource;
		private System.Windows.Forms.Label lblExceptionMessage;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TabPage tabSpecific;
		private System.Windows.Forms.TreeView trvInnerExceptions;
		private System.Windows.Forms.ListView lstOtherInfo;
		private System.Windows.Forms.ColumnHeader chdName;
		private System.Windows.Forms.ColumnHeader chdDescription;
		#endregion

		/// <summary>
		/// Used as the Trace category for every report line and as the base name of the log file
		/// path.
		/// </summary>
		private const string supportFilenamePrefix = "Support";

		/// <summary>
		/// Stays null for the parameterless constructor; Load then disables the tab control and
		/// writes no report.
		/// </summary>
		private System.Exception m_TargetEx								= null;

		/// <summary>
		/// These flags make each tab's Display method fill its controls only once, however often
		/// the tab is reselected.
		/// </summary>
		private bool m_hasGeneralBeenCalled								= false;
		private bool m_hasInnerExceptionBeenCalled						= false;
		private bool m_hasStackTraceBeenCalled							= false;
		private System.Windows.Forms.TextBox txtExceptionMessageValue;
		private System.Windows.Forms.ListView lstStackTrace;
		private System.Windows.Forms.ColumnHeader chdMethod;
		private System.Windows.Forms.TextBox txtExceptionSourceValue;
		private System.Windows.Forms.TextBox txtExceptionTargetMethodValue;
		private System.Windows.Forms.TextBox txtHelpLinkValue;
		private System.Windows.Forms.Label lblHelpLink;
		private System.Windows.Forms.Button btnAbort;
		private bool m_hasOtherInformationBeenCalled					= false;
        private Button btnSend;
        private Button btnSave;
        private TabPage tabSendMailToSupport;
        private Label lblSupportMailInfo;
        private FormExceptionUserDetails formExceptionUserDetails;

        /// <summary>
        /// Optional caller text shown above the exception message; null or empty adds nothing.
        /// </summary>
        private string userString = string.Empty;
        /// <summary>
        /// Holds "Unknown" until Load replaces it with the runtime type's full name, just before
        /// the report is written.
        /// </summary>
        private string _exceptionType = "Unknown";
        /// <summary>
        /// Holds the whole report text, not only the stack trace, with tabs removed and lines
        /// ending in "\n"; it stays empty when no exception was given.
        /// </summary>
        private string _stacktrace = string.Empty;

        private LinkLabel linkShowDetails;


		#region Konstruktoren
		public FormException()
		{
            InitExceptionForm();
		}

		/// <summary>
		/// The chained this() builds the controls before the exception is stored; nothing reads
		/// m_TargetEx until the Load event.
		/// </summary>
		public FormException(System.Exception TargetException)
			: this()
		{
			m_TargetEx = TargetException;
		}

        public FormException(System.Exception TargetException, string userString)
            : this()
        {
            m_TargetEx = TargetException;
            this.userString = userString;
        }

		#endregion
		
		/// <summary>
		/// ShowDialog returns Abort only through btnAbort, whose DialogResult is Abort; OK, the
		/// close box and Escape all leave the application running.
		/// </summary>
		public static void Display(System.Exception TargetException, string userString)
		{
            using (FormException form = new FormException(TargetException, userString))
            {
                if (form.ShowDialog() == DialogResult.Abort)
                {
                    MessageBox.Show(GuiStrings.GetString("Msg.ApplicationExit"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                }
            }
		}

        public static void Display(System.Exception TargetException)
		{
            Display(TargetException, "");
		}

        /// <summary>
        /// The SelectionChanged handler is wired before TabPagesShow runs, and TabPagesShow sees
        /// all five designer tabs, so its first call removes the four detail tabs and leaves only
        /// the support tab.
        /// </summary>
        public void InitExceptionForm()
        {
            InitializeComponent();
            formExceptionUserDetails.SelectionChanged += new EventHandler(formExceptionUserDetails_SelectionChanged);
            formExceptionUserDetails.WriteNotesLabel(true);
            TabPagesShow();
        }

        /// <summary>
        /// Works as a toggle: a count of 1 means only the support tab is present. The four tabs are
        /// re-added in this order, which fixes the indexes that DisplayTabInfo switches on.
        /// </summary>
        private void TabPagesShow()
        {
            if (tabInfo.TabPages.Count == 1)
            {
                tabInfo.TabPages.Add(this.tabGeneral);
                tabInfo.TabPages.Add(this.tabStack);
                tabInfo.TabPages.Add(this.tabInner);
                tabInfo.TabPages.Add(this.tabSpecific);
                linkShowDetails.Text = "Hide Details";
            }
            else
            {
                tabInfo.TabPages.Remove(this.tabGeneral);
                tabInfo.TabPages.Remove(this.tabStack);
                tabInfo.TabPages.Remove(this.tabInner);
                tabInfo.TabPages.Remove(this.tabSpecific);
                linkShowDetails.Text = "Show Details";
            }

        }

		#region Ereignismethoden

		/// <summary>
		/// DisplayGeneralInformation must run before WriteErrorToLogfile, because the report copies
		/// its General section from the text boxes that this call fills.
		/// </summary>
		private void frmError_Load(object sender, System.EventArgs e)
		{
			if (m_TargetEx != null)
			{
				_exceptionType = m_TargetEx.GetType().FullName;

                DisplayGeneralInformation();
                WriteErrorToLogfile();              
			}
			else
				this.tabInfo.Enabled = false;
		}
      
		#endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Code, der vom Windows Form-Designer generiert wurde
        /// <summary>
        /// The support tab is added first, so it stays at index 0 whether or not the detail tabs
        /// are shown. The text, sizes and layout of each control come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormException));
            this.btnOK = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.tabInfo = new System.Windows.Forms.TabControl();
            this.tabSendMailToSupport = new System.Windows.Forms.TabPage();
            this.formExceptionUserDetails = new ZalleRo.FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails();
            this.lblSupportMailInfo = new System.Windows.Forms.Label();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.txtHelpLinkValue = new System.Windows.Forms.TextBox();
            this.lblHelpLink = new System.Windows.Forms.Label();
            this.txtExceptionSourceValue = new System.Windows.Forms.TextBox();
            this.txtExceptionTargetMethodValue = new System.Windows.Forms.TextBox();
            this.txtExceptionMessageValue = new System.Windows.Forms.TextBox();
            this.lblExceptionTargetMethod = new System.Windows.Forms.Label();
            this.lblExceptionSource = new System.Windows.Forms.Label();
            this.lblExceptionMessage = new System.Windows.Forms.Label();
            this.tabStack = new System.Windows.Forms.TabPage();
            this.lstStackTrace = new System.Windows.Forms.ListView();
            this.chdMethod = new System.Windows.Forms.ColumnHeader();
            this.tabInner = new System.Windows.Forms.TabPage();
            this.trvInnerExceptions = new System.Windows.Forms.TreeView();
            this.tabSpecific = new System.Windows.Forms.TabPage();
            this.lstOtherInfo = new System.Windows.Forms.ListView();
            this.chdName = new System.Windows.Forms.ColumnHeader();
            this.chdDescription = new System.Windows.Forms.ColumnHeader();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.linkShowDetails = new System.Windows.Forms.LinkLabel();
            this.tabInfo.SuspendLayout();
            this.tabSendMailToSupport.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabStack.SuspendLayout();
            this.tabInner.SuspendLayout();
            this.tabSpecific.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            // 
            // tabInfo
            // 
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Controls.Add(this.tabSendMailToSupport);
            this.tabInfo.Controls.Add(this.tabGeneral);
            this.tabInfo.Controls.Add(this.tabStack);
            this.tabInfo.Controls.Add(this.tabInner);
            this.tabInfo.Controls.Add(this.tabSpecific);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.SelectedIndex = 0;
            this.tabInfo.SelectedIndexChanged += new System.EventHandler(this.tabInfo_SelectedIndexChanged);
            // 
            // tabSendMailToSupport
            // 
            this.tabSendMailToSupport.Controls.Add(this.formExceptionUserDetails);
            this.tabSendMailToSupport.Controls.Add(this.lblSupportMailInfo);
            resources.ApplyResources(this.tabSendMailToSupport, "tabSendMailToSupport");
            this.tabSendMailToSupport.Name = "tabSendMailToSupport";
            this.tabSendMailToSupport.UseVisualStyleBackColor = true;
            // 
            // formExceptionUserDetails
            // 
            this.formExceptionUserDetails.IsSaveEnabled = true;
            resources.ApplyResources(this.formExceptionUserDetails, "formExceptionUserDetails");
            this.formExceptionUserDetails.Name = "formExceptionUserDetails";
            this.formExceptionUserDetails.Stacktrace = "";
            // 
            // lblSupportMailInfo
            // 
            resources.ApplyResources(this.lblSupportMailInfo, "lblSupportMailInfo");
            this.lblSupportMailInfo.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblSupportMailInfo.Name = "lblSupportMailInfo";
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.txtHelpLinkValue);
            this.tabGeneral.Controls.Add(this.lblHelpLink);
            this.tabGeneral.Controls.Add(this.txtExceptionSourceValue);
            this.tabGeneral.Controls.Add(this.txtExceptionTargetMethodValue);
            this.tabGeneral.Controls.Add(this.txtExceptionMessageValue);
            this.tabGeneral.Controls.Add(this.lblExceptionTargetMethod);
            this.tabGeneral.Controls.Add(this.lblExceptionSource);
            this.tabGeneral.Controls.Add(this.lblExceptionMessage);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // txtHelpLinkValue
            // 
            resources.ApplyResources(this.txtHelpLinkValue, "txtHelpLinkValue");
            this.txtHelpLinkValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtHelpLinkValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHelpLinkValue.Name = "txtHelpLinkValue";
            this.txtHelpLinkValue.ReadOnly = true;
            this.txtHelpLinkValue.TabStop = false;
            // 
            // lblHelpLink
            // 
            resources.ApplyResources(this.lblHelpLink, "lblHelpLink");
            this.lblHelpLink.Name = "lblHelpLink";
            // 
            // txtExceptionSourceValue
            // 
            resources.ApplyResources(this.txtExceptionSourceValue, "txtExceptionSourceValue");
            this.txtExceptionSourceValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtExceptionSourceValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExceptionSourceValue.Name = "txtExceptionSourceValue";
            this.txtExceptionSourceValue.ReadOnly = true;
            this.txtExceptionSourceValue.TabStop = false;
            // 
            // txtExceptionTargetMethodValue
            // 
            resources.ApplyResources(this.txtExceptionTargetMethodValue, "txtExceptionTargetMethodValue");
            this.txtExceptionTargetMethodValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtExceptionTargetMethodValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExceptionTargetMethodValue.Name = "txtExceptionTargetMethodValue";
            this.txtExceptionTargetMethodValue.ReadOnly = true;
            this.txtExceptionTargetMethodValue.TabStop = false;
            // 
            // txtExceptionMessageValue
            // 
            this.txtExceptionMessageValue.AcceptsReturn = true;
            resources.ApplyResources(this.txtExceptionMessageValue, "txtExceptionMessageValue");
            this.txtExceptionMessageValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtExceptionMessageValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExceptionMessageValue.Name = "txtExceptionMessageValue";
            this.txtExceptionMessageValue.ReadOnly = true;
            this.txtExceptionMessageValue.TabStop = false;
            // 
            // lblExceptionTargetMethod
            // 
            resources.ApplyResources(this.lblExceptionTargetMethod, "lblExceptionTargetMethod");
            this.lblExceptionTargetMethod.Name = "lblExceptionTargetMethod";
            // 
            // lblExceptionSource
            // 
            resources.ApplyResources(this.lblExceptionSource, "lblExceptionSource");
            this.lblExceptionSource.Name = "lblExceptionSource";
            // 
            // lblExceptionMessage
            // 
            resources.ApplyResources(this.lblExceptionMessage, "lblExceptionMessage");
            this.lblExceptionMessage.Name = "lblExceptionMessage";
            // 
            // tabStack
            // 
            this.tabStack.Controls.Add(this.lstStackTrace);
            resources.ApplyResources(this.tabStack, "tabStack");
            this.tabStack.Name = "tabStack";
            this.tabStack.UseVisualStyleBackColor = true;
            // 
            // lstStackTrace
            // 
            resources.ApplyResources(this.lstStackTrace, "lstStackTrace");
            this.lstStackTrace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstStackTrace.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdMethod});
            this.lstStackTrace.Name = "lstStackTrace";
            this.lstStackTrace.UseCompatibleStateImageBehavior = false;
            this.lstStackTrace.View = System.Windows.Forms.View.Details;
            // 
            // chdMethod
            // 
            resources.ApplyResources(this.chdMethod, "chdMethod");
            // 
            // tabInner
            // 
            this.tabInner.Controls.Add(this.trvInnerExceptions);
            resources.ApplyResources(this.tabInner, "tabInner");
            this.tabInner.Name = "tabInner";
            this.tabInner.UseVisualStyleBackColor = true;
            // 
            // trvInnerExceptions
            // 
            resources.ApplyResources(this.trvInnerExceptions, "trvInnerExceptions");
            this.trvInnerExceptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trvInnerExceptions.Name = "trvInnerExceptions";
            // 
            // tabSpecific
            // 
            this.tabSpecific.Controls.Add(this.lstOtherInfo);
            resources.ApplyResources(this.tabSpecific, "tabSpecific");
            this.tabSpecific.Name = "tabSpecific";
            this.tabSpecific.UseVisualStyleBackColor = true;
            // 
            // lstOtherInfo
            // 
            resources.ApplyResources(this.lstOtherInfo, "lstOtherInfo");
            this.lstOtherInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstOtherInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdName,
            this.chdDescription});
            this.lstOtherInfo.Name = "lstOtherInfo";
            this.lstOtherInfo.UseCompatibleStateImageBehavior = false;
            this.lstOtherInfo.View = System.Windows.Forms.View.Details;
            // 
            // chdName
            // 
            resources.ApplyResources(this.chdName, "chdName");
            // 
            // chdDescription
            // 
            resources.ApplyResources(this.chdDescription, "chdDescription");
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnAbort.Name = "btnAbort";
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Click += new System.EventHandler(this.buttonSend_Click);
            this.btnSend.Name = "btnSend";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.btnSave.Name = "btnSave";
            // 
            // linkShowDetails
            // 
            resources.ApplyResources(this.linkShowDetails, "linkShowDetails");
            this.linkShowDetails.Name = "linkShowDetails";
            this.linkShowDetails.TabStop = true;
            this.linkShowDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkShowDetails_LinkClicked);
            // 
            // FormException
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.linkShowDetails);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.tabInfo);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.Name = "FormException";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmError_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormException_FormClosing);
            this.Resize += new System.EventHandler(this.FormException_Resize);
            this.tabInfo.ResumeLayout(false);
            this.tabSendMailToSupport.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabStack.ResumeLayout(false);
            this.tabInner.ResumeLayout(false);
            this.tabSpecific.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Geschuetzte Methoden

        /// <summary>
        /// Writt all exceptiondata to logfile.
        /// </summary>
        private void WriteErrorToLogfile()
        {
            // One builder is reused for each OTHER INFORMATION line and emptied before each use.
            StringBuilder s = new StringBuilder();
            String path = Path.Combine(
                ZalleRo.AppFramework.Utils.AppEnvironment.ApplicationEnvironment.Instance.LogDirectory,
                FormException.supportFilenamePrefix.ToString() + ".log");

            // Every line goes through WriteErrorLineToLogfile, so the traced output and the
            // _stacktrace report text receive the same lines in the same order.
            WriteErrorLineToLogfile("AN EXCEPTION HAS OCCURRED");
            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("\t\t\t" + this._exceptionType);
            WriteErrorLineToLogfile("\t\t\t" + DateTime.Now.ToString());
            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("Product Name: \t\t" + this.ProductName);
            WriteErrorLineToLogfile("Product Version: \t\t" + this.ProductVersion);
            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("Operating System: \t" + Environment.OSVersion.VersionString);
            WriteErrorLineToLogfile("System Language: \t\t" + CultureInfo.CurrentCulture.EnglishName.ToString());

            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("GENERAL INFORMATION");
            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("Message: \t\t" + this.txtExceptionMessageValue.Text);
            WriteErrorLineToLogfile("Source: \t\t\t" + this.txtExceptionSourceValue.Text);
            WriteErrorLineToLogfile("Target Method: \t\t" + this.txtExceptionTargetMethodValue.Text);
            WriteErrorLineToLogfile("Help Link: \t\t\t" + this.txtHelpLinkValue.Text);

            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("STACKTRACE");
            WriteErrorLineToLogfile("");

            // Lines are split on '\n' and any '\r' becomes a space, so "at A()\r\n at B()" logs as
            // "at A() " and " at B()". An exception that was never thrown has no stack trace: one empty line.
            String[] splitStackTrace = (this.m_TargetEx.StackTrace ?? string.Empty).Split('\n');
            String currentStackLine;
            foreach (String stackLine in splitStackTrace)
            {
                currentStackLine = stackLine.Replace('\r', ' ');
                WriteErrorLineToLogfile(currentStackLine);
            }

            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("INNER EXCEPTION TRACE");
            WriteErrorLineToLogfile("");

            // The loop starts with the top exception itself, so a single exception with no inner
            // exception still logs three lines: type, message and target method.
            for (System.Exception Ex = this.m_TargetEx; Ex != null; Ex = Ex.InnerException)
            {
                WriteErrorLineToLogfile(Ex.GetType().FullName);
                WriteErrorLineToLogfile(Ex.Message);
                WriteErrorLineToLogfile(GetTargetMethodFormat(Ex));
            }

            // For a plain System.Exception the table is empty, so the OTHER INFORMATION heading is
            // never written.
            Hashtable exInfo = GetCustomExceptionInfo(m_TargetEx);
            if (exInfo != null)
            {
                IDictionaryEnumerator exEnum = exInfo.GetEnumerator();
                int counter = 0;
                while (exEnum.MoveNext())
                {
                    // The counter makes the heading appear only once, and only if at least one
                    // entry exists.
                    if (counter == 0)
                    {
                        WriteErrorLineToLogfile("");
                        WriteErrorLineToLogfile("OTHER INFORMATION");
                        WriteErrorLineToLogfile("");
                        counter++;
                    }

                    s.Remove(0, s.Length);
                    s.Append(exEnum.Key.ToString()).Append("\t\t");

                    // A null property value leaves the line as the name followed by two tabs,
                    // which the report text reduces to the name alone.
                    if (exEnum.Value != null)
                    {
                        s.Append(exEnum.Value.ToString());
                        
                    }
                    WriteErrorLineToLogfile(s.ToString());
                }

            }

            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("");
            WriteErrorLineToLogfile("------------------------------------------------------------------------------------------------------");
            WriteErrorLineToLogfile("------------------------------------------------------------------------------------------------------");
            WriteErrorLineToLogfile("");

        }
        /// <summary>
        /// Trace.WriteLine with a category sends "Support: line" to the configured trace listeners.
        /// For the report text, "Message: \t\tDisk full" becomes "Message: Disk full\n".
        /// </summary>
        private void WriteErrorLineToLogfile(String line)
        {
            Trace.WriteLine(line, FormException.supportFilenamePrefix );

            // accumulate text for support emails
            this._stacktrace += line.Replace("\t", string.Empty) + "\n";
        }

		/// <summary>
		/// With userString "Saving failed" and message "Disk full", the box shows "Saving failed",
		/// an empty line, then "Disk full".
		/// </summary>
		private void DisplayGeneralInformation()
		{
			if (!m_hasGeneralBeenCalled)
			{
                string displayString = "";
                if (userString != null && userString != "")
                {
                    displayString += userString + "\r\n\r\n";
                }
				this.txtExceptionMessageValue.Text = displayString + this.m_TargetEx.Message;
				this.txtExceptionSourceValue.Text = this.m_TargetEx.Source;
				this.txtExceptionTargetMethodValue.Text = GetTargetMethodFormat(this.m_TargetEx);
				this.txtHelpLinkValue.Text = this.m_TargetEx.HelpLink;
				this.m_hasGeneralBeenCalled = true;
			}
		}

		private String GetTargetMethodFormat(System.Exception Ex)
		{
			// Builds "[assembly]type::method()", for example "[MyLib]MyLib.Parser::Read()"; an exception that
			// was never thrown has no target method and gives an empty string.
			if (Ex.TargetSite == null)
				return string.Empty;
			return "[" + Ex.TargetSite.DeclaringType.Assembly.GetName().Name + "]" + Ex.TargetSite.DeclaringType + "::" + Ex.TargetSite.Name + "()";
		}

		/// <summary>
		/// Collects public properties of the runtime type whose names the base Exception type
		/// lacks; for an ArgumentException, ParamName is taken while Message and StackTrace are
		/// skipped. Hashtable.Add throws ArgumentException if a name is added twice.
		/// </summary>
		private Hashtable GetCustomExceptionInfo(System.Exception Ex)
		{
			Hashtable exInfo = new Hashtable();

			// Get informations, that are not present in base exception class
			foreach(PropertyInfo pInfo in Ex.GetType().GetProperties())
			{
				Type baseExceptionType = typeof(System.Exception);
				if (baseExceptionType.GetProperty(pInfo.Name) == null)
				{
					exInfo.Add(pInfo.Name, pInfo.GetValue(Ex, null));
				}
			}

			return exInfo;
		}


		/// <summary>
		/// Builds a nested chain instead of a flat list: each exception node holds its message, its
		/// target method and then the node of its inner exception, so A wrapping B shows B under A.
		/// </summary>
		private void DisplayInnerExceptionTrace()
		{
			if (!m_hasInnerExceptionBeenCalled)
			{
				System.Exception Ex = this.m_TargetEx;
				TreeNode parentNode = null;
				TreeNode exNode = null;
				TreeNode messageNode = null;
				TreeNode targetMethodNode = null;

				this.trvInnerExceptions.BeginUpdate();

				while (Ex != null)
				{
					exNode = new TreeNode(Ex.GetType().FullName);
					messageNode = new TreeNode(Ex.Message);
					targetMethodNode = new TreeNode(GetTargetMethodFormat(Ex));

					exNode.Nodes.Add(messageNode);
					exNode.Nodes.Add(targetMethodNode);

					if (parentNode != null)
						parentNode.Nodes.Add(exNode);
					else
						this.trvInnerExceptions.Nodes.Add(exNode);

					parentNode = exNode;
					Ex = Ex.InnerException;
				}

				this.trvInnerExceptions.EndUpdate();
				this.m_hasInnerExceptionBeenCalled = true;
			}
		}

		/// <summary>
		/// Splits the stack trace the same way WriteErrorToLogfile does, one list row per line with
		/// each '\r' turned into a space.
		/// </summary>
		private void DisplayStackTrace()
		{
			if (!m_hasStackTraceBeenCalled)
			{
				String[] splitStackTrace = (this.m_TargetEx.StackTrace ?? string.Empty).Split('\n');
				foreach (String stackLine in splitStackTrace)
					this.lstStackTrace.Items.Add(new ListViewItem(stackLine.Replace('\r', ' ')));

				this.m_hasStackTraceBeenCalled = true;
			}
		}

		/// <summary>
		/// A null value gives a row with only the name column filled.
		/// </summary>
		private void DisplayOtherInformation()
		{
			if (!m_hasOtherInformationBeenCalled)
			{
				Hashtable exInfo = GetCustomExceptionInfo(m_TargetEx);

				IDictionaryEnumerator exEnum = exInfo.GetEnumerator();
				ListViewItem newItem = null;

                // Clear Listviewitems first
                this.lstOtherInfo.Items.Clear();

				this.lstOtherInfo.BeginUpdate();
				while (exEnum.MoveNext())
				{
					newItem = new ListViewItem(exEnum.Key.ToString());
					if (exEnum.Value != null)
						newItem.SubItems.Add(exEnum.Value.ToString());

					this.lstOtherInfo.Items.Add(newItem);
				}
				this.lstOtherInfo.EndUpdate();
				this.m_hasOtherInformationBeenCalled = true;
			}
		}

		private void DisplayTabInfo()
		{
			// The support tab stays at index 0, so the details follow at 1 to 4; any other index fills nothing.
			switch(this.tabInfo.SelectedIndex)
			{
				case 1:
					DisplayGeneralInformation();
					break;
				case 2:
					DisplayStackTrace();
					break;
				case 3:
					DisplayInnerExceptionTrace();
					break;
				case 4:
					DisplayOtherInformation();
					break;
			}
		}

		#endregion

        private void tabInfo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DisplayTabInfo();
        }

        /// <summary>
        /// Keeps the single Method column as wide as the list's client area, so stack lines use the
        /// full width after a resize.
        /// </summary>
        private void FormException_Resize(object sender, EventArgs e)
        {
            this.chdMethod.Width = this.lstStackTrace.ClientRectangle.Width;
        }

        /// <summary>
        /// The Save button follows the details control's IsSaveEnabled each time its selection
        /// changes.
        /// </summary>
        private void formExceptionUserDetails_SelectionChanged(object sender, EventArgs e)
        {
            this.btnSave.Enabled = this.formExceptionUserDetails.IsSaveEnabled;
        }
        /// <summary>
        /// Button Send support mail clicked.
        /// </summary>
        /// <param name="sender">Button.</param>
        /// <param name="e">Evente.</param>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // The report text is pushed into the details control right before each send, and any
            // exception from sending is swallowed, so the dialog stays open.
            try
            {
                this.formExceptionUserDetails.Stacktrace = _stacktrace;
                this.formExceptionUserDetails.SendReport();
            }
            catch
            {
                // Ignore error
            }
        }

        /// <summary>
        /// Button save support mail clicked.
        /// </summary>
        /// <param name="sender">Button.</param>
        /// <param name="e">Evente.</param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Same as Send: the report text is set first, then SaveReport runs, and failures are
            // swallowed.
            try
            {
                this.formExceptionUserDetails.Stacktrace = _stacktrace;
                this.formExceptionUserDetails.SaveReport();
            }
            catch
            {
                // Ignore error
            }
        }

        private void linkShowDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TabPagesShow();
        }

        /// <summary>
        /// Runs for every way of closing, including Abort, before Display decides whether to exit
        /// the application.
        /// </summary>
        private void FormException_FormClosing(object sender, FormClosingEventArgs e)
        {
            FittingApp.Fentanix.IpfgFittingLogging.FALogHelper.TraceExceptionInformation(this, m_TargetEx);
            // Save last personal date
            try
            {
                // The values go into static properties, so they outlive this form instance; any
                // exception thrown while copying them is ignored.
                FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails.CountryPrevious = this.formExceptionUserDetails.LanguageCurrent;
                FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails.NamePrevious = this.formExceptionUserDetails.NameCurrent;
                FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails.AddressPrevious = this.formExceptionUserDetails.AddressCurrent;
                FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails.CommentsPrevious = this.formExceptionUserDetails.CommentsCurrent;
                FittingApp.Fentanix.IpfgForms.FormExceptionUserDetails.PatientIdPrevious = this.formExceptionUserDetails.PatientIdCurrent;
            }
            catch
            {
                // ignore exception, if formExceptionUserDetails is disposed
            }
        }
	}
}
