// Stand-in for the platform's earpiece codes.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum EarpieceCode
	{
		None,
		NotAvailable,
		CShell,
		XShell,
		SlimTipS,
		SlimTipL,
		MicroOrEarhook11mm,
		MicroEarhook12mm,
		MicroEarhook13mm,
	}
}
