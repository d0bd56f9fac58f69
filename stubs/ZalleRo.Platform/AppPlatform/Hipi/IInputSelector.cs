// Stand-in for the platform's input selector feature of a program (microphones, beam former).
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IInputSelector : IHIFeature
	{
	}
}
