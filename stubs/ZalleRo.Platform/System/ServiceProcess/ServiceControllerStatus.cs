// Stand-in for Windows' service manager's service states (System.ServiceProcess.ServiceControllerStatus).
namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Running = 4,
	}
}
