// Stand-in for the platform's facade command keys, grouped by area; each is one of the framework's command keys.
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Facade
{
	public static class FacadeCommands
	{
		public static class Hearing
		{
			/// <summary>Applies a changed program structure to the instruments.</summary>
			public const Command SetProgramStructure = Command.ProgramStructureApplyChanges;
		}
	}
}
