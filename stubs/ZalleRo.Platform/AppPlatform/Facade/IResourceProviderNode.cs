// Stand-in for the facade's resource provider node: the pictures of the programs.
using System.Drawing;
using System.Globalization;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IResourceProviderNode
	{
		/// <summary>The pictures that a program (all programs for null) may show.</summary>
		ProgramPictureId[] GetProgramPictureIdRange(IProgramItem programItem, bool customized);

		/// <summary>The picture; actualId is the picture given.</summary>
		Image GetProgramPicture(ProgramPictureId pictureId, bool customized, CultureInfo culture, out ProgramPictureId actualId);

		/// <summary>The picture a program item shows by default, and the item's program type.</summary>
		Image GetDefaultProgramPicture(object programItem, bool customized, CultureInfo culture, out ProgramPictureId pictureId, out ProgramTypeBaseTypePlusSpecialPrograms programType);
	}
}
