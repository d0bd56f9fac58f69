// Stand-in for the platform's catalog of the sound types of an instrument model.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface ISTTCatalog
	{
		ISoundTypeInfo GetSoundTypeInfo(string soundTypeId);
		ISoundTypeInfo[] SoundTypeInfos { get; }
	}
}
