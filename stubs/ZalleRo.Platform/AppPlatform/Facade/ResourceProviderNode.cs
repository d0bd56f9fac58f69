// Stand-in for the facade's resource provider node. Each program picture is drawn: a rounded frame with the
// initials of the picture's name.
using System;
using System.Drawing;
using System.Globalization;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class ResourceProviderNode : IResourceProviderNode
	{
		public const int PictureSize = 32;

		public ProgramPictureId[] GetProgramPictureIdRange(IProgramItem programItem, bool customized)
		{
			return (ProgramPictureId[])Enum.GetValues(typeof(ProgramPictureId));
		}

		public Image GetProgramPicture(ProgramPictureId pictureId, bool customized, CultureInfo culture, out ProgramPictureId actualId)
		{
			actualId = pictureId;
			return Draw(pictureId.ToString());
		}

		public Image GetDefaultProgramPicture(object programItem, bool customized, CultureInfo culture, out ProgramPictureId pictureId, out ProgramTypeBaseTypePlusSpecialPrograms programType)
		{
			IProgramItem item = programItem as IProgramItem;
			ProgramTypeBaseType type = item != null ? item.Type : ProgramTypeBaseType.Undefined;
			programType = (ProgramTypeBaseTypePlusSpecialPrograms)Enum.Parse(typeof(ProgramTypeBaseTypePlusSpecialPrograms), type.ToString());
			pictureId = PictureOf(type);
			return GetProgramPicture(pictureId, customized, culture, out pictureId);
		}

		/// <summary>The picture of the listening situation a program type is for.</summary>
		private static ProgramPictureId PictureOf(ProgramTypeBaseType type)
		{
			switch (type)
			{
				case ProgramTypeBaseType.Speech: return ProgramPictureId.Speech;
				case ProgramTypeBaseType.Speech_in_Noise:
				case ProgramTypeBaseType.Noise: return ProgramPictureId.SpeechInNoise;
				case ProgramTypeBaseType.Music: return ProgramPictureId.Music;
				case ProgramTypeBaseType.Comfort: return ProgramPictureId.Comfort;
				case ProgramTypeBaseType.Telephone:
				case ProgramTypeBaseType.Telecoil:
				case ProgramTypeBaseType.EasyPhone:
				case ProgramTypeBaseType.Cellular: return ProgramPictureId.Phone;
				default: return ProgramPictureId.Automatic;
			}
		}

		private static Image Draw(string name)
		{
			string initials = string.Empty;
			foreach (char c in name)
				if (char.IsUpper(c) && initials.Length < 2)
					initials += c;
			Bitmap bitmap = new Bitmap(PictureSize, PictureSize);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold, GraphicsUnit.Pixel))
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				g.Clear(Color.White);
				g.DrawRectangle(Pens.SteelBlue, 1, 1, PictureSize - 3, PictureSize - 3);
				g.DrawString(initials, font, Brushes.SteelBlue, new RectangleF(0, 0, PictureSize, PictureSize), format);
			}
			return bitmap;
		}
	}
}
