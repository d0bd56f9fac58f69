// Stand-in for the platform's description of a program of a hearing instrument (type, base type, slot, library id).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface IProgramItem
	{
		ProgramTypeBaseType Type { get; }
		ProgramTypeBaseType BaseType { get; }
		ProgramSelectorID ProgramSelector { get; set; }
		ushort ProgramId { get; }
		string Variation { get; set; }
		string Name { get; }
		bool IsNoneProgram { get; }
		bool IsAutoPilotProgram { get; }
		bool IsMuteProgram { get; }
		void SetProgramId(ushort programId);
		bool EqualsBasic(IProgramItem other);
		bool EqualsWithVariation(IProgramItem other);
	}
}
