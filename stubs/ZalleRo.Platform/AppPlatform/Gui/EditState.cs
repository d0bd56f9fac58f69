// Stand-in for the platform's text box edit state: the text and selection, to be put back later.
namespace ZalleRo.AppPlatform.Gui
{
	public class EditState
	{
		public EditState(string text, int selectionStart, int selectionLength)
		{
			Text = text;
			SelectionStart = selectionStart;
			SelectionLength = selectionLength;
		}

		public string Text { get; private set; }

		public int SelectionStart { get; private set; }

		public int SelectionLength { get; private set; }
	}
}
