// Stand-in for the platform's feature page: a caption panel shown by a feature selector, listed there by its label (which shows the page's text unless given its own).
namespace ZalleRo.AppPlatform.Gui
{
	public class FeaturePage : CaptionPanel
	{
		private readonly FeatureSelectorLabel _featureSelectorLabel = new FeatureSelectorLabel();

		public FeaturePage()
		{
			_featureSelectorLabel.Tag = this;
		}

		/// <summary>The label that stands for this page in the selector's list.</summary>
		public FeatureSelectorLabel FeatureSelectorLabel
		{
			get { return _featureSelectorLabel; }
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			// a label given no text of its own names the page by the page's text
			if (string.IsNullOrEmpty(_featureSelectorLabel.Text)) _featureSelectorLabel.Text = Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _featureSelectorLabel.Dispose();
			base.Dispose(disposing);
		}
	}
}
