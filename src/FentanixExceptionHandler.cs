/*
 * Handles unhandled UI-thread exceptions by showing a message chosen by the exception's type, with
 * idle command processing switched off while the message is shown. If building or showing that
 * message throws, a generic fatal-error box is shown instead and the application exits.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.Resources;
using ZalleRo.AppPlatform.Hipi;


namespace ZalleRo.FittingApp.Fentanix
{
	public class FentanixExceptionHandler
	{
		public void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
		{
			try
			{
				try 
				{
				    // The inner finally turns idle processing back on, even after the early return
				    // below or when a display call throws.
				    Commands.Manager.IdleProcessingEnabled = false;

					// 1. Check if exeption is a known exception and do exception specific formatting
					if (t.Exception is HiFileSystemAccessException)
					{
						string key = ((IExceptionProcessing) CommonData.FacadeRoot).GetExceptionString(t.Exception);
						
						MessageBox.Show(GuiStrings.GetString(key),Application.ProductName,
										MessageBoxButtons.OK,
										MessageBoxIcon.Error);
					    return;
	                }
					
					if (t.Exception is ConfigurationException)
					{
						MessageBox.Show(ChinookResourceProvider.Instance.GetConfigFileExceptionMessage(t.Exception as ConfigurationException, false), 
							ChinookResourceProvider.Instance.GetString("Msg.ConfigurationException.Caption"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else
					{
					    FormException.Display(t.Exception);
					}
				}
				finally
				{
					Commands.Manager.IdleProcessingEnabled = true;
				}
			}
			catch
			{
				// Reached when any step above throws, including the facade cast and string
				// lookups; Application.Exit runs even if this last message box fails too.
				try
				{
					MessageBox.Show(GuiStrings.GetString("Msg.FatalError"),Application.ProductName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
				}
				finally
				{
					Application.Exit();
				}
			}
		}
	}
}
