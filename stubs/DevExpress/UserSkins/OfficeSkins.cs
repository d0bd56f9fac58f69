// Stand-in for DevExpress.UserSkins.OfficeSkins: registers the Office skins, which the WinForms paint here has no need of.
using System.Collections.Generic;

namespace DevExpress.UserSkins
{
	public class OfficeSkins
	{
		private static readonly List<string> _registered = new List<string>();

		/// <summary>Names of the registered skins.</summary>
		internal static IList<string> Registered
		{
			get { return _registered.AsReadOnly(); }
		}

		public static void Register()
		{
			foreach (string name in new[] { "Office 2007 Blue", "Office 2007 Black", "Office 2007 Silver", "Office 2007 Green", "Office 2007 Pink" })
			{
				if (!_registered.Contains(name))
					_registered.Add(name);
			}
		}
	}
}
