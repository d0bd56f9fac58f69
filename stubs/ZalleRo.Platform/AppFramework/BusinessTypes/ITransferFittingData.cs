// Stand-in for the platform's fitting data exchanged with other fitting applications.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface ITransferFittingData
	{
		string ApplicationID { get; set; }
		string ApplicationVersion { get; set; }
		string ClientType { get; set; }
		double ExperienceLevel { get; set; }
		double OcclusionLevel { get; set; }
		double[] GlobalDegreeOfCompression { get; }
		IHearingInstrumentData[] HearingInstrumentData { get; }
		bool IsBinaural { get; }
		DateTime LastModificationTimestamp { get; }
		bool IsFittingAvailable(Side side);
	}
}
