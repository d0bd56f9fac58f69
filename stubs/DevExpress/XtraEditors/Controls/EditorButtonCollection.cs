// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonCollection: the buttons of a button editor.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class EditorButtonCollection : Collection<EditorButton>
	{
		/// <summary>The button a new editor has until buttons are added to it.</summary>
		internal EditorButton DefaultButton { get; set; }

		/// <summary>Adds the buttons; they replace the default button.</summary>
		public void AddRange(EditorButton[] buttons)
		{
			if (DefaultButton != null)
			{
				Remove(DefaultButton);
				DefaultButton = null;
			}
			foreach (EditorButton button in buttons)
			{
				if (button != null)
					Add(button);
			}
		}
	}
}
