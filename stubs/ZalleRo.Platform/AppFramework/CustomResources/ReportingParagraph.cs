// Stand-in for a paragraph of a printed report: header, description and picture, with the keys of their customisable texts.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppFramework.CustomResources
{
	public class ReportingParagraph
	{
		private readonly string _descriptionKey;
		private readonly string _pictureKey;
		private readonly IProgramItem _programItem;

		public ReportingParagraph(string headerKey, string descriptionKey, string pictureKey, string headerText, string descriptionText, string pictureId, IProgramItem programItem)
		{
			HeaderKey = headerKey;
			_descriptionKey = descriptionKey;
			_pictureKey = pictureKey;
			HeaderText = headerText;
			DescriptionText = descriptionText;
			PictureId = pictureId;
			_programItem = programItem;
		}

		public string HeaderKey { get; }
		public string HeaderText { get; }
		public string DescriptionText { get; }
		public string PictureId { get; }
	}
}
