// Stand-in for the platform's automatic fine tuning of a program: situations, problems and solutions.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public interface IAutomaticFineTuning
	{
		event AFTDynamicHintOverride OnAFTDynamicHintOverride;
		event AFTDynamicHintOverride OnAFTHiProposalHintOverride;
		ISituationInfoGroup[] SituationGroups { get; }
		ISituationInfo[] SituationListing { get; }
		ISituationInfoGroup[] GetSituationGroups(ProgramTypeBaseType programType);
		ISituationInfoGroup GetSituationSelectionUpdate(ProgramTypeBaseType programType);
		ISituationInfoGroup RestoreSituationItems(string headSituationId);
		ISituationInfoGroup AddSituationGroupItems(string headSituationId, string[] situations, bool markAdded);
		string GetDefaultAudioSample(string situationId, ProgramTypeBaseType programType);
		bool GetAutoProgramSelectionUpdate(string situationId, out ushort[] programIds);
		IProblemInfo[] GetProblems(string situationId, ProgramTypeBaseType programType);
		ISolutionInfo[] GetSolutions(string problemId, string situationId);
		bool IsSolutionPossible(string solutionId, string situationId, bool stepUp);
		void ApplySolution(string solutionId, string situationId, int steps);
		System.Collections.Hashtable GetModificationDescription(string solutionId, string situationId, int steps);
	}
}
