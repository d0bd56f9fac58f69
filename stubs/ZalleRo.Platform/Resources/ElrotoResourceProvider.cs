// Stand-in for the platform's brand pictures. No pictures are installed: each picture is a blank placeholder image.
using System.Drawing;

namespace ZalleRo.Resources
{
	public class ElrotoResourceProvider
	{
		private static readonly ElrotoResourceProvider _instance = new ElrotoResourceProvider();

		protected ElrotoResourceProvider()
		{
		}

		public static ElrotoResourceProvider Instance
		{
			get { return _instance; }
		}

		public Image GetPicture(string key)
		{
			return new Bitmap(64, 64);
		}
	}
}
