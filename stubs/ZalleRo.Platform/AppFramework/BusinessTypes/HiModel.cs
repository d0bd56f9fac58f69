// Stand-in for the platform's record of the hearing instrument a client wears on one ear.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class HiModel
	{
		public string Name { get; set; } = string.Empty;
		public string ElrotoSerialNumber { get; set; } = string.Empty;
		public string DisplayedSerialNumber { get; set; } = string.Empty;

		public HiModel Clone()
		{
			return (HiModel)MemberwiseClone();
		}
	}
}
