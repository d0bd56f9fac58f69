// Stand-in for the platform's audiometer transducer kinds.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum TransducerType
	{
		NotDefined,
		InsertPhone,
		DanishInsertPhone,
		DanishSupraAural,
		Finnish
	}
}
