// Stand-in for the platform's parameter of a feature whose value is a structured object.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IParam
	{
		string Name { get; }
		object Value { get; }
	}
}
