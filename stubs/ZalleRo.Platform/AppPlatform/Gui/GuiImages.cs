// Stand-in for the platform's GUI images: the picture of a program, from the facade's resource provider; the fitter's
// and the customizing dictionaries ask for the customized picture.
using System.Drawing;
using System.Globalization;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.Gui
{
	public static class GuiImages
	{
		/// <summary>The picture of the program item; pictureId receives the id of the picture given.</summary>
		public static Image GetProgramItemPicture(IProgramItem programItem, DictionaryOwner owner, ref string pictureId)
		{
			IFacadeRoot root = FittingUtils.FacadeRoot;
			IResourceProviderNode resources = root != null ? root.GetResourceProviderNode() : null;
			if (resources == null || programItem == null) return null;
			bool customized = owner == DictionaryOwner.Fitter || owner == DictionaryOwner.MirageCustomizing || owner == DictionaryOwner.Customer;
			ProgramPictureId id;
			ProgramTypeBaseTypePlusSpecialPrograms programType;
			Image image = resources.GetDefaultProgramPicture(programItem, customized, CultureInfo.CurrentUICulture, out id, out programType);
			pictureId = id.ToString();
			return image;
		}
	}
}
