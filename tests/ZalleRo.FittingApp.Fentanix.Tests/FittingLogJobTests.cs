/*
 * Checks that the fitting logging buttons stay hidden while logging is off globally and, once it
 * is on, switch the current client's logging and questionnaire.
 */
using System.Windows.Forms;
using Xunit;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FittingLogJobTests
	{
		[Fact]
		public void LoggingAndQuestionnaireAreSwitchedPerClientWhileOnGlobally()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				GuiConfig.LogFittingActions = false;
				GuiConfig.LogFittingStatus = false;
				GuiConfig.EnableFittingAssessment = false;
				JobSteps.NewClient();
				// The buttons are read after Idle, with all logging off globally.
				Commands.Manager.Idle();
				Assert.False(((Control)JobSteps.Find(ModuleHost.Window, "tbFLog")).Visible);
				Assert.False(((Control)JobSteps.Find(ModuleHost.Window, "tbFLogAssessment")).Visible);

				try
				{
					GuiConfig.LogAllFittingActions = true;
					GuiConfig.LogFittingActions = true;
					GuiConfig.LogFittingStatus = true;
					GuiConfig.EnableFittingAssessment = true;
					Assert.True(CurPatFLogConfig.LogFittingActions);
					// The logging button turns both action and status logging off for this client
					// and, when pressed again, back on.
					JobSteps.Click("tbFLog");
					Assert.False(CurPatFLogConfig.LogFittingActions);
					Assert.False(CurPatFLogConfig.LogFittingStatus);
					JobSteps.Click("tbFLog");
					Assert.True(CurPatFLogConfig.LogFittingActions);
					Assert.True(CurPatFLogConfig.LogFittingStatus);

					Assert.True(CurPatFLogConfig.EnableFittingAssessment);
					// The questionnaire button switches only the assessment and leaves action
					// logging on.
					JobSteps.Click("tbFLogAssessment");
					Assert.False(CurPatFLogConfig.EnableFittingAssessment);
					Assert.True(CurPatFLogConfig.LogFittingActions);
				}
				finally
				{
					// fitting logging is off by default; the other jobs run so
					GuiConfig.LogAllFittingActions = GuiConfig.LogFittingActions = GuiConfig.LogFittingStatus = GuiConfig.EnableFittingAssessment = false;
				}
			});
		}
	}
}
