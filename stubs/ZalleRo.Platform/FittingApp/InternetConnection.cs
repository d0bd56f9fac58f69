// Stand-in for the host's check of the connection to the servers: the servers are the local
// service folder (setting "ZalleRo.ServiceFolder"), so the check is whether that folder can be used.
using System;
using System.IO;
using ZalleRo.AppServices.ServiceAccess;

namespace ZalleRo.FittingApp
{
	public static class InternetConnection
	{
		public static bool IsConnected()
		{
			try
			{
				Directory.CreateDirectory(ServiceSettings.RootFolder);
				return true;
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
