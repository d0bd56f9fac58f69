// Stand-in for the platform's transferred fitting data of one instrument.
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IHearingInstrumentData
	{
		string DisplayName { get; set; }
		string SerialNumber { get; set; }
		string FittingFormula { get; set; }
		FrequencyResponse RealEarInsertionGain { get; set; }
		List<ProgramStructureItem> ProgramStructure { get; }
		ProgramStructureItem GetProgramByNr(int programNr);
		ProgramStructureItem GetBaseProgram();
	}
}
