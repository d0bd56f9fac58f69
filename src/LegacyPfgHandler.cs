using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Starts the legacy fitting application for instruments that this module can't fit. Its path is
	/// the "LegacyPfg.Path" setting; while it runs, the container is disabled so that the same
	/// instruments are not fitted from both applications.
	/// </summary>
	internal class LegacyPfgHandler
	{
		#region Fields

		private readonly Control _owner;
		private Process _process;

		#endregion

		public LegacyPfgHandler(Control owner, MainFormManager formManager)
		{
			_owner = owner;
		}

		#region Properties

		/// <summary>Path of the legacy application, empty when none is installed.</summary>
		public static string PfgPath
		{
			get
			{
				string path = GuiConfig.GetValue("LegacyPfg.Path", String.Empty);
				return File.Exists(path) ? path : String.Empty;
			}
		}

		public bool IsRunning
		{
			get { return _process != null && !_process.HasExited; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Starts the legacy application (or brings the running one forward). False when none is
		/// installed or it can't be started.
		/// </summary>
		public bool LaunchPfg()
		{
			if (IsRunning)
				return true;
			string path = PfgPath;
			if (path.Length == 0)
				return false;
			try
			{
				_process = Process.Start(new ProcessStartInfo(path) { UseShellExecute = false });
			}
			catch (System.ComponentModel.Win32Exception)
			{
				_process = null;
			}
			if (_process == null)
				return false;
			_process.EnableRaisingEvents = true;
			_process.Exited += Process_Exited;
			if (_owner != null)
				_owner.Enabled = false;
			return true;
		}

		/// <summary>
		/// Asks a running legacy application to close. True when none runs any more.
		/// </summary>
		public bool CleanUp()
		{
			if (!IsRunning)
				return true;
			_process.CloseMainWindow();
			return _process.WaitForExit(5000);
		}

		private void Process_Exited(object sender, EventArgs e)
		{
			if (_owner == null || _owner.IsDisposed)
				return;
			if (_owner.InvokeRequired)
				_owner.BeginInvoke(new MethodInvoker(delegate { _owner.Enabled = true; }));
			else
				_owner.Enabled = true;
		}

		#endregion
	}
}
