// Stand-in for the platform's product picture database. No pictures are installed: a product's picture
// id is its product id and its picture is a blank placeholder image.
using System.Drawing;

namespace ZalleRo.AppPlatform.Resources
{
	public class ProductResourcesDB
	{
		private static readonly ProductResourcesDB _instance = new ProductResourcesDB();

		protected ProductResourcesDB()
		{
		}

		public static ProductResourcesDB Instance
		{
			get { return _instance; }
		}

		public string GetPictureId(string productId)
		{
			return productId ?? string.Empty;
		}

		public Image GetPicture(string maker, string pictureId, string side, string color)
		{
			return new Bitmap(64, 64);
		}
	}
}
