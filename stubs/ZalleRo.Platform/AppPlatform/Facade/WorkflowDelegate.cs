// Stand-in for the handlers of the facade's workflow events.
namespace ZalleRo.AppPlatform.Facade
{
	public delegate void WorkflowDelegate(object sender, WorkflowEventArgs e);
}
