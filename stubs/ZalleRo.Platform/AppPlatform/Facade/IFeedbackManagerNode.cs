// Stand-in for the platform's feedback manager node.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IFeedbackManagerNode
	{
	}
}
