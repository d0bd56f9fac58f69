// Stand-in for the platform's parameter value a version conflict is about.
namespace ZalleRo.AppPlatform.Facade
{
	public class ConflictParam
	{
		public ConflictParam(object valueObject)
		{
			ValueObject = valueObject;
		}

		public object ValueObject { get; private set; }
	}
}
