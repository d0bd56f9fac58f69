// Stand-in for the platform's node of the instruments of the current patient: activation, reading and saving
// the fitting, product ids and firmware upgrade suppression.
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ICurrentHiNode
	{
		bool TransDucerChanged { get; set; }
		List<string> AdditionalInsituFrequencies { get; }
		void ActivateHi(ref IWorkflowContext workflowContext, Side side);
		ReadNvmResult ReadNvm(ref IWorkflowContext workflowContext, Side side);
		ReadNvmResult ReadNvm(ref IWorkflowContext workflowContext, Side side, bool detect);
		void SaveNvm(Side sides);
		void SaveNvm(ref IWorkflowContext workflowContext, Side sides);
		void SaveNvm(ref IWorkflowContext workflowContext, Side sides, bool protectFitting);
		void BinauralSaveNvm(ref IWorkflowContext workflowContext, Side sides, bool protectFitting);
		string GetHiProductID(Side side);
		bool SetHiProductIDs(ref IWorkflowContext workflowContext, Side side, string hiProductId, bool detect);
		/// <summary>Product IDs indexed by side (left, right).</summary>
		bool SetHiProductIDs(ref IWorkflowContext workflowContext, Side side, string[] hiProductIds, bool detect);
		void MigrateHiSettings(string[] oldProductIds);
		void CheckModelConversion(ComposedHiid[] hiIds, bool checkLeft, bool checkRight);
		HiVersionConflictException GetExceptionAllConflicts(IConfigureFromConflicts conflicts, Side side);
		bool IsFittingVersionValid(ref string issueText);
		void WriteAudiologicalDataFromHI(Side side);
		void ResolveMismatch();
		void ResolveMismatch(Side side);
		void SuppressRecommendedUpgrade(string serialNumber, bool save);
		void DeleteSuppressRecommendedUpgrade(string serialNumber);
		bool IsRecommendedUpgradeSuppressed(string serialNumber);
		void InitSystemSettings();
		IVoiceMessageProvider GetVoiceMessageProvider();
	}
}
