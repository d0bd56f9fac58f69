// Stand-in for the framework's sound field of a measurement.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SoundFieldType
	{
		FreeField,
		DiffuseField
	}
}
