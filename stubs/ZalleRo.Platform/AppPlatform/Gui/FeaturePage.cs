// Stand-in for the platform's feature page: a caption panel shown by a feature selector, listed there by its label.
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

		protected override void Dispose(bool disposing)
		{
			if (disposing) _featureSelectorLabel.Dispose();
			base.Dispose(disposing);
		}
	}
}
