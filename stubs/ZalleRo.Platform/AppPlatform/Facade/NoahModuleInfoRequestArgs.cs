// Stand-in for a request to Noah whether another module is installed.
namespace ZalleRo.AppPlatform.Facade
{
	public class NoahModuleInfoRequestArgs
	{
		public NoahModuleInfoRequestArgs(short manufacturerCode, short moduleCode)
		{
			ManufacturerCode = manufacturerCode;
			ModuleCode = moduleCode;
		}

		public short ManufacturerCode { get; private set; }
		public short ModuleCode { get; private set; }
		public bool Success { get; set; }
	}
}
