// Stand-in for the arguments of Noah's request to show, hide or wake the module.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public class NoahStateChangingArgs
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public NoahStateChangingArgs(bool showPfg, bool childActivation)
		{
			ShowPfg = showPfg;
			ChildActivation = childActivation;
		}

		/// <summary>A named extra value of the request, null when absent.</summary>
		public object this[string name]
		{
			get { object value; return _values.TryGetValue(name, out value) ? value : null; }
			set { _values[name] = value; }
		}

		public bool ShowPfg { get; private set; }
		public bool ChildActivation { get; private set; }
		public bool Success { get; set; }
	}
}
