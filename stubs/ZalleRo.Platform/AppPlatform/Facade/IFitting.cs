// Stand-in for the platform's basic view of a fitting, which the fitting node extends.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IFitting
	{
		/// <summary>True when the instrument offers the extended frequency range.</summary>
		bool HasExtendedRange { get; }
	}
}
