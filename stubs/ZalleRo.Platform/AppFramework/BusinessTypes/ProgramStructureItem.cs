// Stand-in for the platform's program of transferred fitting data: number, names, how it is reached and its
// fine tuning.
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class ProgramStructureItem
	{
		public ProgramStructureItem()
		{
			AccessMethods = new List<string>();
			FrequencyCompression = new FrequencyCompressionData();
		}

		public int ProgramNr { get; set; }
		public string ProgramName { get; set; }
		public string CustomProgramName { get; set; }
		public string AppSpecificType { get; set; }
		public string MainUsageProgram { get; set; }
		public List<string> AccessMethods { get; private set; }
		public string CurveInputMode { get; set; }
		public FrequencyCompressionData FrequencyCompression { get; set; }
		public FrequencyResponse DeltaFineTuningMpo { get; set; }
		public FrequencyResponse DeltaFineTuningExpansionShape { get; set; }
		public FrequencyResponse DeltaFineTuningGainShape { get; set; }
	}
}
