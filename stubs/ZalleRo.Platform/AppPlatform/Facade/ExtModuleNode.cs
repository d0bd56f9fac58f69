// Stand-in for the platform's external modules: no external FM module is installed on this machine, so it
// cannot be opened.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public class ExtModuleNode : IExtModuleNode
	{
		public bool IsFMModuleInstalled()
		{
			return false;
		}

		public void OpenFMModule()
		{
			throw new InvalidOperationException("Msg.FMModuleNotInstalled");
		}
	}
}
