// Stand-in for the platform's diagnostic data of one ear: the audiogram and the in-situ audiogram.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Diagnostics
	{
		public Diagnostics()
		{
			Audiogram = new Audiogram(AudiometricDataType.Manual);
			InSituAudiogram = new Audiogram(AudiometricDataType.InSitu);
		}

		public Audiogram Audiogram { get; set; }
		public Audiogram InSituAudiogram { get; set; }

		public Diagnostics Clone()
		{
			Diagnostics copy = new Diagnostics();
			copy.Audiogram = Audiogram != null ? Audiogram.Clone() : null;
			copy.InSituAudiogram = InSituAudiogram != null ? InSituAudiogram.Clone() : null;
			return copy;
		}
	}
}
