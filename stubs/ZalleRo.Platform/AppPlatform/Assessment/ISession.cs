// Stand-in for a COSI session: the client's listening situations and experience.
using System;

namespace ZalleRo.AppPlatform.Assessment
{
	public interface ISession
	{
		ISituation[] GetSituations();
		ISituation CreateSituation();
		string Notes { get; set; }
		DateTime EstablishedTime { get; set; }
		DateTime OutcomeAssessedTime { get; set; }
		HIExperience HIExperience { get; set; }
		SignalProcessingType SignalProcessingType { get; set; }
		int GetExperienceLevel(HIExperience experience);
		int GetGlobalDegreeOfCompression(SignalProcessingType signalProcessing, HIExperience experience);
		string[] GetSoundTypeSelections(bool definedOnly, bool distinct);
	}
}
