/*
 * Checks at startup that the display is at least 1024 by 600 pixels. If it is not, it offers to
 * switch to 1024 by 768 and remembers the original mode so Reset can restore it. Check must run
 * before Reset, because it captures the mode to restore and sets the flag that Reset tests. Both
 * methods share static state, and the class is never instantiated.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <exclude/>
	public class ScreenResolution
	{
		#region Data members
		private static bool						_screenResolutionChanged = false;
		private static VideoMode				_defaultVideMode;
		#endregion

		#region Constructor
		private ScreenResolution()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// True when the OS major version is below 5 or its minor version is below 1; for example,
		/// 5.0 gives true and 5.1 gives false. When true, mode changes are made permanent,
		/// otherwise temporary.
		/// </summary>
		private static bool NeedsPermanentChange
		{
			get
			{
				OperatingSystem system = Environment.OSVersion;
				if(system.Version.Major < 5) return true;
				if(system.Version.Minor < 1) return true;
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Resets the screen resolution to default video mode.
		/// </summary>
		public static void Reset()
		{
			// Does nothing unless Check changed the mode. The flag is cleared only when the
			// restore reports OK, so a failed restore can be attempted again.
			if(_screenResolutionChanged)
			{
				VideoMode.ChangeResult	returnCode;
				if(NeedsPermanentChange)
				{
					returnCode = VideoMode.ChangePermanently(_defaultVideMode);
				}
				else
				{
					returnCode = VideoMode.RevertToDefault();
				}

				if(returnCode == VideoMode.ChangeResult.OK)
				{
					_screenResolutionChanged = false;
				}
			}
		}

		/// <summary>
		/// Checks the PC display resolution and upgrades if required.
		/// </summary>
		/// <returns>Flag, indicating whether the screen resolution fulfills the application requirements.</returns>
		public static bool Check()
		{
			if( !GuiConfig.GetBoolValue("CheckScreenResolution", true) )
			{
				return true;
			}

			VideoMode.ChangeResult	returnCode;
			VideoMode requiredMinimum = new VideoMode(1024, 600);
			_defaultVideMode = VideoMode.Current;

			// For example, 1280 by 600 passes, while 800 by 600 fails on width and goes on to try
			// 1024 by 768.
			if ((_defaultVideMode.Width >= requiredMinimum.Width) &&
				(_defaultVideMode.Height >= requiredMinimum.Height))
			{
				return true;
			}

				

			//Check whether we can change resolution
			requiredMinimum = new VideoMode(1024, 768);

			returnCode = VideoMode.CanChange(requiredMinimum);
			if(returnCode != VideoMode.ChangeResult.OK)
			{
				MessageBox.Show
					(
					null,
					string.Format(
					GuiStrings.GetString("Msg.ScreenResolution", requiredMinimum.Width, requiredMinimum.Height,
					_defaultVideMode.Width, _defaultVideMode.Height)),
					"Display Resolution",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button1,
					MessageBoxOptions.ServiceNotification
					);
				return false;
			}
			
			// Yes is the default, so when the question is switched off the change is made without
			// asking.
			DialogResult dr = DialogResult.Yes;
			if(GuiConfig.GetBoolValue("AskForScreenResolutionChange", true))
			{
				dr = MessageBox.Show
					(
					null,
					GuiStrings.GetString("Msg.ScreenResolution", requiredMinimum.Width, requiredMinimum.Height,
					_defaultVideMode.Width, _defaultVideMode.Height) + "\n\n" +
					GuiStrings.GetString("Msg.AskChangeResolution"),
					"Display Resolution",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1,
					MessageBoxOptions.ServiceNotification
					);
			}
						
			if(dr == DialogResult.Yes)
			{
				Application.DoEvents();
				if(NeedsPermanentChange)
				{
					returnCode = VideoMode.ChangePermanently(requiredMinimum);
				}
				else
				{
					returnCode = VideoMode.ChangeTemporarily(requiredMinimum);
				}
				if(returnCode == VideoMode.ChangeResult.OK)
				{
					Thread.Sleep(2000);
					Application.DoEvents();
					// After one successful change, the user is not asked again in later runs.
					GuiConfig.SetValue("AskForScreenResolutionChange", false);
					_screenResolutionChanged = true;

					return true;
				}
			}

			return false;
		}
	}
}
