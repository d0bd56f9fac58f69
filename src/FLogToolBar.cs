/*
 * A transparent toolbar control with two buttons, bound as command triggers for enabling patient
 * F-logging and F-log assessment. Initialize binds the triggers once and publishes the control
 * through the static Instance. Dispose unbinds them only if Initialize ran, and it clears
 * Instance. ShowBalloon replaces the previous balloon with a new one and shows a hint on the
 * matching button when the current patient's configuration has that feature turned off.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FLogToolBar : TransparentUserControl
	{
		public enum Element
		{
			Logging,
			Assessment
		}

		public static FLogToolBar Instance = null;
		private bool _initialized = false;
		private MessageBalloon _FLogForPatientBalloon;

		public FLogToolBar()
		{
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
				
		public void Initialize()
		{
			// The flag makes repeated calls do nothing, so the buttons are never registered twice
			// with the same command.
			if (!_initialized)
			{
				AddTriggers();	
				Instance = this;
				_initialized = true;
			}			
		}

		public void AddTriggers()
		{
			Commands.AddTriggerItem(Commands.CmdEnablePatientFLogging, tbFLog);
			Commands.AddTriggerItem(Commands.CmdEnablePatientFLogAssessment, tbFLogAssessment);
		}

		public void RemoveTriggers()
		{
			Commands.RemoveTriggerItem(Commands.CmdEnablePatientFLogging, tbFLog);
			Commands.RemoveTriggerItem(Commands.CmdEnablePatientFLogAssessment, tbFLogAssessment);
		}

		public void ShowBalloon(Element element)
		{
			// special handling for "F-Log for Patient" balloon
			lock (this)
			{
				// remove current balloon
				if (_FLogForPatientBalloon != null)
				{
					// The previous balloon is disposed before a new one is made, so this field
					// holds at most one balloon at a time.
					_FLogForPatientBalloon.Dispose();
					_FLogForPatientBalloon = null;
				}

				// show balloon
				_FLogForPatientBalloon = new MessageBalloon();
				string sBalloon = "";
				if (element == Element.Logging)
				{
					// Logging counts as enabled when either action or status logging is on, so the
					// hint appears only when both are off.
					bool logging = IpfgFittingLogging.CurPatFLogConfig.LogFittingActions || IpfgFittingLogging.CurPatFLogConfig.LogFittingStatus;
					_FLogForPatientBalloon.Parent = tbFLog;
					
					if (logging == false)
					{
						sBalloon = "FLog.DisabledForPatientHint";
					}
				}
				else if (element == Element.Assessment)
				{
					bool assessment = IpfgFittingLogging.CurPatFLogConfig.EnableFittingAssessment;
					_FLogForPatientBalloon.Parent = tbFLogAssessment;

					if (assessment == false)
					{
						sBalloon = "FLog.Assessment.DisabledForPatientHint";
					}
				}
				// An empty key means the feature is enabled: the new balloon is parented but never
				// shown.
				if (sBalloon != "")
				{
					_FLogForPatientBalloon.Align = BalloonAlignment.RightBottomPointBottomLeft;
					_FLogForPatientBalloon.TitleIcon = ToolTipIcon.Info;
					_FLogForPatientBalloon.Title = "";
					_FLogForPatientBalloon.Text = GuiStrings.GetString(sBalloon);
					_FLogForPatientBalloon.Timeout = 10000;   // 10 seconds
					_FLogForPatientBalloon.Show();
				}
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
				// The triggers are removed only if Initialize registered them.
				if (_initialized) 
					RemoveTriggers();
				
				// Callers that reach the toolbar through Instance get null after disposal.
				Instance = null;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FLogToolBar));
			this.toolBarImageSet1 = new ZalleRo.FittingApp.Fentanix.ToolBarImageSet(this.components);
			this.tbFLog = new ZalleRo.AppPlatform.Gui.ToolBarButton();
			this.tbFLogAssessment = new ZalleRo.AppPlatform.Gui.ToolBarButton();
			this.SuspendLayout();
			// 
			// tbFLog
			// 
			this.tbFLog.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.tbFLog, "tbFLog");
			this.tbFLog.ImageSet = this.toolBarImageSet1;
			this.tbFLog.Name = "tbFLog";
			// 
			// tbFLogAssessment
			// 
			this.tbFLogAssessment.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.tbFLogAssessment, "tbFLogAssessment");
			this.tbFLogAssessment.ImageSet = this.toolBarImageSet1;
			this.tbFLogAssessment.Name = "tbFLogAssessment";
			// 
			// FLogToolBar
			// 
			this.Controls.Add(this.tbFLogAssessment);
			this.Controls.Add(this.tbFLog);
			this.Name = "FLogToolBar";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}

		#endregion

		private ZalleRo.AppPlatform.Gui.ToolBarButton tbFLog;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbFLogAssessment;
		private ToolBarImageSet toolBarImageSet1;
		private System.ComponentModel.IContainer components;

	}
}
