// Stand-in for the platform's component that hands out the wireless fitting device model.
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.AppPlatform.PropertyProgram
{
	public class PropertyProgramModelComponent : IComponent
	{
		private PropertyProgramModel _model = new PropertyProgramModel();

		public string[] GetInterfaceNames()
		{
			return new[] { "IPropertyProgramModel" };
		}

		public object GetInterface(string interfaceName)
		{
			return interfaceName == "IPropertyProgramModel" ? _model : null;
		}

		public void Init()
		{
		}

		public void Clear()
		{
			_model = new PropertyProgramModel();
		}
	}
}
