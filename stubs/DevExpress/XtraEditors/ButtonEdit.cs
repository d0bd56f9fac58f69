// Stand-in for DevExpress.XtraEditors.ButtonEdit: a text editor with the buttons of its settings at the right.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ButtonEdit : TextEdit
	{
		private static readonly Font ButtonFont = new Font(FontFamily.GenericSansSerif, 6f);
		private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();

		public ButtonEdit()
		{
			_buttonPanel.Dock = DockStyle.Right;
			_buttonPanel.AutoSize = true;
			_buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_buttonPanel.WrapContents = false;
			_buttonPanel.Margin = Padding.Empty;
			_buttonPanel.Padding = Padding.Empty;
			Controls.Add(_buttonPanel);
			BuildButtons();
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemButtonEdit();
		}

		public new RepositoryItemButtonEdit Properties
		{
			get { return (RepositoryItemButtonEdit)base.Properties; }
		}

		protected override void OnPropertiesChanged()
		{
			BuildButtons();
			base.OnPropertiesChanged();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			BuildButtons();
		}

		/// <summary>Makes one WinForms button for each visible editor button.</summary>
		private void BuildButtons()
		{
			RepositoryItemButtonEdit properties = base.Properties as RepositoryItemButtonEdit;
			_buttonPanel.Controls.Clear();
			if (properties == null)
				return;
			foreach (EditorButton editorButton in properties.Buttons)
			{
				if (!editorButton.Visible)
					continue;
				EditorButton current = editorButton;
				Button button = new Button();
				button.Text = editorButton.Image == null ? editorButton.GetDisplayText() : string.Empty;
				button.Image = editorButton.Image;
				button.Enabled = editorButton.Enabled && !properties.ReadOnly;
				button.Width = editorButton.Width > 0 ? editorButton.Width : 18;
				// The button height is fixed at 18 pixels in this stub, whereas DevExpress
				// stretches editor buttons to the editor's height.
				button.Height = 18;
				button.Margin = Padding.Empty;
				button.FlatStyle = FlatStyle.Flat;
				button.Font = ButtonFont;
				button.TabStop = false;
				button.Click += delegate { PerformButtonClick(current); };
				_buttonPanel.Controls.Add(button);
			}
		}

		/// <summary>Acts as a click on an editor button.</summary>
		private void PerformButtonClick(EditorButton button)
		{
			Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
			OnButtonClick(button);
		}

		protected virtual void OnButtonClick(EditorButton button)
		{
		}
	}
}
