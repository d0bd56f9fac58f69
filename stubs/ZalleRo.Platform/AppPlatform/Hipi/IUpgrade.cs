// Stand-in for the platform's firmware upgrade of one instrument.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IUpgrade
	{
		event UpgradeProgressEventHandler UpgradeProgress;
		HiUpgradeState GetHiUpgradeState(ref string productId, ref string serialNumber, ref string upgradeVersion);
		/// <summary>State of the connected instrument: its serial number and the product it is upgraded to.</summary>
		HiUpgradeState GetHiUpgradeState(ref string connectedSerialNumber, ref string productId);
		string AvailableUpdate(string hiid);
		string AvailableUpdateVersion(string hiid);
		bool IsUpgradeMandatory(string hiid);
		bool IsUpgradeRefittingRequired(string hiid, string availableUpdate);
		ComposedHiid GetComposedHiidAfterUpgradeToNewestPackage(ComposedHiid hiid);
		UpgradeResult UpgradeToNewest(AreModelConversionConflictsAcceptableDelegate conflictsAcceptable, string serialNumber);
		UpgradeResult Format(AreModelConversionConflictsAcceptableDelegate conflictsAcceptable, string serialNumber);
		void Recover();
		string[] GetReplacementHIVersions(string hiid, bool includeCurrent);
		void SetupReplacementHI(string serialNumber, string hiid, string replacementHiid);
	}
}
