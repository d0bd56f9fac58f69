// Stand-in for the platform's conflicts found when an accessory configuration is converted: the names of the
// settings that could not be taken over, each with the tolerance it needs.
using System.Collections.Generic;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppFramework
{
	public class InfoModelConfigureFromConflictCollection : IInfoModelConfigureFromConflictCollection
	{
		private readonly List<KeyValuePair<string, InfoModelConfigureFromTolerance>> _conflicts = new List<KeyValuePair<string, InfoModelConfigureFromTolerance>>();

		public int Count { get { return _conflicts.Count; } }
		public bool IsEmpty { get { return _conflicts.Count == 0; } }

		public void Add(string setting, InfoModelConfigureFromTolerance tolerance)
		{
			_conflicts.Add(new KeyValuePair<string, InfoModelConfigureFromTolerance>(setting, tolerance));
		}

		public IInfoModelConfigureFromConflictCollection GetConflictsByLevel(InfoModelConfigureFromTolerance tolerance)
		{
			InfoModelConfigureFromConflictCollection result = new InfoModelConfigureFromConflictCollection();
			foreach (KeyValuePair<string, InfoModelConfigureFromTolerance> c in _conflicts)
				if (tolerance == InfoModelConfigureFromTolerance.Any || c.Value == tolerance)
					result.Add(c.Key, c.Value);
			return result;
		}
	}
}
