// Stand-in for the facade's own command identifiers, grouped by area; each is one of the platform's commands.
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Facade
{
	public static class FacadeCommands
	{
		public static class Hearing
		{
			/// <summary>Setting the program structure applies the program structure changes.</summary>
			public const Command SetProgramStructure = Command.ProgramStructureApplyChanges;
		}
	}
}
