// Stand-in for the platform's handler of automatic fine tuning hints.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public delegate void AFTDynamicHintOverride(object sender, AFTDynamicHintOverrideEventArgs e);
}
