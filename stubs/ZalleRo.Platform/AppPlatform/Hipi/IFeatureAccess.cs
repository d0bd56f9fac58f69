// Stand-in for the platform's typed access to the features of a program.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IFeatureAccess
	{
		/// <summary>The feature of the given interface type, or null when the program does not have it.</summary>
		T GetFeature<T>() where T : class;
	}
}
