using System.Drawing;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// This is a helper class that encapsulates the code to show the ResultBox
	/// dialog.
	/// </summary>
	public class ResultBox
	{
		/// <summary>
		/// Shows the ResultBox with the given content elements and buttons.
		/// </summary>
		/// <param name="caption">The title of the ResultBox.</param>
		/// <param name="headerText">The text of the ResultBoxHeader.</param>
		/// <param name="data">List of strings array. In an array: [0] key column, [1] value column</param>
		/// <param name="messageText">The text of the ResultBoxMessage.</param>
		/// <param name="buttons">The buttons to display with the ResultBox.</param>
		/// <returns>The dialog result of the ResultBox.</returns>
		public static System.Windows.Forms.DialogResult Show(string caption, string headerText, System.Collections.Generic.List<string[]> data, string messageText, ResultBoxButtons buttons)
		{
			// The using block disposes the form once ShowDialog returns; the result is read before
			// disposal. Button1 is always the default button for this list layout.
			using(var resultBox = new FormResult(caption, headerText, data, messageText, buttons, ResultBoxDefaultButton.Button1))
			{
				resultBox.ShowDialog();
				return resultBox.DialogResult;
			}
		}

		/// <summary>
		/// Convenience overload that forwards to the full header overload with Button1 as the
		/// default button.
		/// </summary>
		public static System.Windows.Forms.DialogResult Show(string caption, string leftText, string rightText, ResultBoxIcon leftIcon, ResultBoxIcon rightIcon, string text, ResultBoxButtons buttons)
		{
			return Show(caption, leftText, rightText, leftIcon, rightIcon, text, buttons, ResultBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Shows the ResultBox with the given content elements and buttons.
		/// </summary>
		/// <param name="caption">The title of the ResultBox.</param>
		/// <param name="leftText">The text of the left part of the ResultBoxHeader.</param>
		/// <param name="rightText">The text of the right part of the ResultBoxHeader.</param>
		/// <param name="leftIcon">The icon of the left part of the ResultBoxHeader.</param>
		/// <param name="rightIcon">The icon of the right part of the ResultBoxHeader.</param>
		/// <param name="text">The text of the ResultBoxText.</param>
		/// <param name="buttons">The buttons to display with the ResultBox.</param>
		/// <param name="defaultButton">The default button for the ResultBox.</param>
		/// <returns>The dialog result of the ResultBox.</returns>
		public static System.Windows.Forms.DialogResult Show(string caption, string leftText, string rightText, ResultBoxIcon leftIcon, ResultBoxIcon rightIcon, string text, ResultBoxButtons buttons, ResultBoxDefaultButton defaultButton)
		{
			// ShowDialog blocks until the form closes, so DialogResult holds the button the user
			// chose when it is read.
			using (var resultBox = new FormResult(caption, leftText, rightText, leftIcon, rightIcon, text, buttons, defaultButton))
			{
				resultBox.ShowDialog();
				return resultBox.DialogResult;
			}
		}

		/// <summary>
		/// Variant without header icons: an image and a note are shown with the message text, and
		/// Button1 is the default.
		/// </summary>
		public static System.Windows.Forms.DialogResult ShowSimpleMessageBox(string caption, string messageText, string messageNote, Image icon, ResultBoxButtons buttons)
		{
			using (var resultBox = new FormResult(caption, messageText, messageNote, icon, buttons, ResultBoxDefaultButton.Button1))
			{
				resultBox.ShowDialog();
				return resultBox.DialogResult;
			}
		}

		/// <summary>
		/// The upgrade form is built with no header texts and no icons; only the message text and
		/// the upgrade buttons are shown.
		/// </summary>
		public static System.Windows.Forms.DialogResult ShowUpgradeResult(string caption, string text, ResultBoxUpgradeButtons buttons, ResultBoxDefaultButton defaultButton, out bool hideUpgradeRecommended)
		{
			using (var resultBox = new FormResultUpgrade(caption, null, null, ResultBoxIcon.None, ResultBoxIcon.None, text, buttons, defaultButton))
			{
				resultBox.ShowDialog();
				// The checkbox state must be copied out before the using block disposes the form,
				// so the caller gets it even when the dialog is cancelled.
				hideUpgradeRecommended = resultBox.HideUpgradeRecommended;
				return resultBox.DialogResult;
			}
		}
	}
}
