// Stand-in for the framework's web helpers: web sites are addressed on the server that the setting
// "ZalleRo.WebServer" names (default: this machine), services are folders (see ServiceSettings).
using System;
using System.Diagnostics;
using ZalleRo.AppServices.ServiceAccess;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public static class WebUtils
	{
		public static WebServiceLayerHelper GetWebServiceLayerHelper()
		{
			return new WebServiceLayerHelper();
		}

		public static string GetArgosyWebsiteUrl() => ServiceSettings.WebServer + "argosy/";

		public static string GetElrotoWebsiteUrl() => ServiceSettings.WebServer + "elroto/";

		public static string GetElrotoInsuranceUrl(string country) => ServiceSettings.WebServer + "elroto/insurance/" + Uri.EscapeDataString(country ?? string.Empty);

		/// <summary>Opens the update page in the browser.</summary>
		public static void InvokeIPfgUpdateUrl()
		{
			Process.Start(ServiceSettings.WebServer + "update/");
		}
	}
}
