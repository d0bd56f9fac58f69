// Stand-in for the platform's feature selector: a list of page labels on the left; clicking one shows its feature page on the right.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class FeatureSelector : Panel, ISupportInitialize
	{
		private readonly FeaturePageCollection _featurePages;
		private FeaturePage _selectedPage;
		private int _labelWidth = 160;

		public event EventHandler SelectedPageChanged;

		public FeatureSelector()
		{
			_featurePages = new FeaturePageCollection(this);
		}

		public FeaturePageCollection FeaturePages
		{
			get { return _featurePages; }
		}

		public FeaturePage SelectedPage
		{
			get { return _selectedPage; }
			set
			{
				if (value == _selectedPage) return;
				_selectedPage = value;
				PerformLayout();
				OnSelectedPageChanged(EventArgs.Empty);
			}
		}

		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			ResumeLayout(true);
		}

		protected virtual void OnSelectedPageChanged(EventArgs e)
		{
			if (SelectedPageChanged != null) SelectedPageChanged(this, e);
		}

		private void OnLabelClick(object sender, EventArgs e)
		{
			FeatureSelectorLabel label = (FeatureSelectorLabel)sender;
			if (label.IsSelectable && label.Enabled) SelectedPage = (FeaturePage)label.Tag;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (_selectedPage != null && !_featurePages.Contains(_selectedPage)) _selectedPage = null;
			if (_selectedPage == null)
			{
				foreach (FeaturePage page in _featurePages)
				{
					if (page.FeatureSelectorLabel.IsSelectable)
					{
						_selectedPage = page;
						break;
					}
				}
			}
			// labels of pages no longer in the list go
			for (int i = Controls.Count - 1; i >= 0; i--)
			{
				FeatureSelectorLabel old = Controls[i] as FeatureSelectorLabel;
				if (old != null && !_featurePages.Contains((FeaturePage)old.Tag)) Controls.RemoveAt(i);
			}
			System.Drawing.Rectangle area = DisplayRectangle;
			int y = area.Top;
			foreach (FeaturePage page in _featurePages)
			{
				FeatureSelectorLabel label = page.FeatureSelectorLabel;
				label.Text = string.IsNullOrEmpty(page.Text) ? page.Name : page.Text;
				if (label.Parent != this)
				{
					Controls.Add(label);
					label.Click += new EventHandler(OnLabelClick);
				}
				int height = label.AutoHeight ? label.Height : Math.Max(label.Height, 24);
				label.SetBounds(area.Left, y, _labelWidth, height);
				label.Selected = page == _selectedPage;
				y += label.Height;
				page.SetBounds(area.Left + _labelWidth + 4, area.Top, Math.Max(0, area.Width - _labelWidth - 4), area.Height);
				page.Visible = page == _selectedPage;
			}
		}
	}
}
