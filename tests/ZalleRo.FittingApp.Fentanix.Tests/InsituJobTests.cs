/*
 * Checks typed input on the in-situ audiometry screen by posting real key messages to its right
 * crosshair, so the screen's keyboard hook sees them as in use. Down lowers the level by 5, Return
 * adds a point at that level, and Left followed by Backspace removes it again. Type is shared with
 * other job tests that confirm in-situ measurements.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>In-situ audiometry: the levels typed on the screen, through its thread keyboard hook.</summary>
	public class InsituJobTests
	{
		/// <summary>Posts a key's press and release to the control through the message loop (Mono's message queue).</summary>
		internal static void Type(Control control, Keys key)
		{
			// XplatUI, Msg and the static PostMessage are internal to the Forms assembly, so they
			// are reached by reflection.
			Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
			Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
			MethodInfo post = xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
			// The standard key-down message is posted with a repeat count of 1; the key-up below
			// adds the bits that mark a key that was down and is being released.
			post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x100), (IntPtr)(int)key, (IntPtr)1 });
			post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x101), (IntPtr)(int)key, (IntPtr)unchecked((int)0xC0000001) });
			// DoEvents pumps the queue so both posted messages are handled before the caller
			// asserts.
			Application.DoEvents();
		}

		[Fact]
		public void TypedLevelIsAddedAsAPointOfTheSelectedSideAndBackspaceDeletesIt()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Control form = MainFormManager.Instance.SelectForm(typeof(FormInsituAudiometry)).Control;
				// Pending messages are pumped once so the newly selected screen is shown before
				// keys are posted.
				Application.DoEvents();
				CrosshairControl right = (CrosshairControl)JobSteps.Find(form, "CrossHairRight");
				// The start position is kept so the new point can be looked up at x and y - 5.
				double x = right.X, y = right.Y;
				Type(right, Keys.Down);
				Assert.Equal(y - 5, right.Y);
				Type(right, Keys.Return);
				Assert.Contains(right.GraphLines.Cast<GraphLine>(), l => l.DataPoints.Any(p => p.X == x && p.Y == y - 5));
				Type(right, Keys.Left);
				Type(right, Keys.Back);
				Assert.DoesNotContain(right.GraphLines.Cast<GraphLine>(), l => l.DataPoints.Any(p => p.X == x && p.Y == y - 5));
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}, 60);
		}
	}
}
