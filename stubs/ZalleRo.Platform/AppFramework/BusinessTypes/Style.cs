// Stand-in for the platform's hearing instrument styles.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum Style
	{
		BTE,
		BTE10_312,
		BTE13,
		BTE675,
		Behind_The_Ear,
		Bte,
		BteRecharge,
		BteSlim,
		CIC,
		CICMinicanal,
		CanalHalfshell,
		Custom,
		ExtraSlim,
		Fullshell,
		Halfshell,
		HdBte,
		ITC,
		ITE,
		In_The_Ear,
		ItcCustom,
		L16,
		Mini,
		Minicanal,
		Power,
		RIC,
		Receiver_in_Canal,
		Receiver_in_Canal_MP,
		Receiver_in_the_Ear,
		Roundel,
		Slim,
	}
}
