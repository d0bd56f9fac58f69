// Stand-in for the facade's currently loaded client: personal data, diagnostics and fitting-related client data.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface ICurrentPatient
	{
		IPersonalData GetPersonalData();
		void UpdatePersonalData();
		Diagnostics GetDiagnostics(Side side);
		void UpdateDiagnostics(Side side);
		void UpdateFrC_AudiogramAdvanced(Side side);
		string FittingComment { get; set; }
		ClientType ClientType { get; set; }
		int ExperienceLevel { get; set; }
		int Occlusion { get; set; }
		bool FineTuningProgramCouplingChecked { get; set; }
		string GetTargetFormula(Side side);
		void SetTargetFormula(Side side, string targetFormula);
		int GetBassBoost(Side side);
		void SetBassBoost(Side side, int bassBoost);
		int GetGlobalDegreeOfCompression(Side side);
		void SetGlobalDegreeOfCompression(Side side, int value);
		void SetDegreeOfLossCompensationToDefault(int side);
		bool IsImportRecdFromNoahAvailable();
		bool IsImportReurFromNoahAvailable();
		void ImportRecdFromNoah();
		void ImportReurFromNoah();
		IExtraBlobAccess GetExtraBlobNode();
		ZalleRo.AppPlatform.Assessment.IAssessment GetAssessment();
		Save QuerySave();
		void SaveToDB(bool newSession);
		void SaveToDB(bool newSession, bool completeStoring);
		void SaveToNoahDB(bool newNoahSessionEntry, bool completeStoring);
	}
}
