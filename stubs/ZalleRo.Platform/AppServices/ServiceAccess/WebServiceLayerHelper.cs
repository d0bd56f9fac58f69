// Stand-in for the web service layer: the services are folders on this machine (see ServiceSettings).
using System;
using ZalleRo.AppServices.ServiceAccess.ChinookServices.DiscoveryService;

namespace ZalleRo.AppServices.ServiceAccess
{
	public class WebServiceLayerHelper
	{
		/// <summary>The service's address: a file: URL of its folder.</summary>
		public DiscoveryEntityType GetServiceInfo(string serviceName, string version)
		{
			string folder = ServiceSettings.Folder(serviceName == "FileUploadBITS" ? "Upload" : serviceName);
			return new DiscoveryEntityType(new Uri(folder + System.IO.Path.DirectorySeparatorChar).AbsoluteUri, Environment.UserName, string.Empty);
		}

		public FLogServices.UploadRegistrationService.UploadRegistrationService UploadRegistrationReference(string version)
		{
			return new FLogServices.UploadRegistrationService.UploadRegistrationService(ServiceSettings.Folder("Registrations"));
		}

		public SupportMailService SupportMailReference(string version)
		{
			return new SupportMailService();
		}
	}
}
