// Stand-in for the platform's transferred fitting data of one instrument; the first program is the base program.
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class HearingInstrumentData : IHearingInstrumentData
	{
		public HearingInstrumentData()
		{
			ProgramStructure = new List<ProgramStructureItem>();
		}

		public string DisplayName { get; set; }
		public string SerialNumber { get; set; }
		public string FittingFormula { get; set; }
		public FrequencyResponse RealEarInsertionGain { get; set; }
		public List<ProgramStructureItem> ProgramStructure { get; private set; }

		public ProgramStructureItem GetProgramByNr(int programNr)
		{
			return ProgramStructure.Find(p => p.ProgramNr == programNr);
		}

		public ProgramStructureItem GetBaseProgram()
		{
			return ProgramStructure.Count == 0 ? null : ProgramStructure[0];
		}
	}
}
