// Stand-in for the platform's sound type pictures. No pictures are installed: each picture is a blank placeholder image.
using System.Drawing;

namespace ZalleRo.Resources
{
	public class SoundTypesResourceProvider
	{
		private static readonly SoundTypesResourceProvider _instance = new SoundTypesResourceProvider();

		protected SoundTypesResourceProvider()
		{
		}

		public static SoundTypesResourceProvider Instance
		{
			get { return _instance; }
		}

		public Image GetPicture(string situationId)
		{
			return new Bitmap(64, 64);
		}
	}
}
