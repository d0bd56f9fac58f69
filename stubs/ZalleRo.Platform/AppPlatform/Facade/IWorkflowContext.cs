// Stand-in for the platform's workflow context of a facade operation.
namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IWorkflowContext
	{
	}
}
