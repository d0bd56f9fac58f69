// Stand-in for the platform's service interval reminder feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IServiceIntervalA : IHIFeature
	{
		IIntParam Duration { get; }
		void SetDuration(int value);
	}
}
