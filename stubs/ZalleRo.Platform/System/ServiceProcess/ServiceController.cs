// Stand-in for Windows' service manager (System.ServiceProcess.ServiceController): answers the status of the services
// that the platform's stand-ins provide, the background transfer service BITS (its job queue is SharpBits.Base).
using System;
using System.Collections.Generic;

namespace System.ServiceProcess
{
	public class ServiceController
	{
		/// <summary>The services provided, by name (Windows compares service names without case).</summary>
		private static readonly Dictionary<string, ServiceControllerStatus> _services =
			new Dictionary<string, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase) { { "BITS", ServiceControllerStatus.Running } };

		private readonly string _serviceName;

		public ServiceController(string name)
		{
			_serviceName = name;
		}

		/// <summary>The service's status; as on Windows, a service that isn't installed throws InvalidOperationException.</summary>
		public ServiceControllerStatus Status
		{
			get
			{
				ServiceControllerStatus status;
				if (!_services.TryGetValue(_serviceName, out status))
					throw new InvalidOperationException("Service " + _serviceName + " was not found on computer '.'.");
				return status;
			}
		}
	}
}
