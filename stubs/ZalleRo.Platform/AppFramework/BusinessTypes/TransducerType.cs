// Stand-in for the platform's audiometer transducer types.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum TransducerType
	{
		NotDefined,
		InsertPhone,
		DanishInsertPhone,
		DanishSupraAural,
		Finnish,
	}
}
