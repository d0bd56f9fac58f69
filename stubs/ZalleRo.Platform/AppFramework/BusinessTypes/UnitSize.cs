// Stand-in for the platform's unit sizes of a receiver.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum UnitSize : byte
	{
		None,
	}
}
