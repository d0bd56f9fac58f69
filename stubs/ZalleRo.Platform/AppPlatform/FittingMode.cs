// Stand-in for the platform's fitting modes (standard, custom, junior modes...), each with its own preferences.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform
{
	public sealed class FittingMode : ZalleRo.AppFramework.TypedIdentifier
	{
		private static readonly List<FittingMode> _all = new List<FittingMode>();
		private static readonly List<FittingMode> _withPreferences = new List<FittingMode>();

		public static readonly FittingMode Standard = new FittingMode("Standard", false, true);
		public static readonly FittingMode Custom = new FittingMode("Custom", false, true);
		public static readonly FittingMode JuniorBaby = new FittingMode("JuniorBaby", true, true);
		public static readonly FittingMode JuniorChild = new FittingMode("JuniorChild", true, true);
		public static readonly FittingMode JuniorTeen = new FittingMode("JuniorTeen", true, true);
		public static readonly FittingMode SmartFit = new FittingMode("SmartFit", false, false);
		public static readonly FittingMode Hybrid = new FittingMode("Hybrid", false, false);

		private FittingMode(string name, bool isJunior, bool hasPreferences)
			: base(name)
		{
			IsJunior = isJunior;
			_all.Add(this);
			if (hasPreferences) _withPreferences.Add(this);
		}

		public bool IsJunior { get; private set; }

		/// <summary>The modes with their own preference set (one value column each in the preferences).</summary>
		public static FittingMode[] GetValues()
		{
			return _withPreferences.ToArray();
		}

		public static FittingMode FromName(string name)
		{
			return _all.Find(m => m.Name == name);
		}

		/// <summary>The string key of the mode.</summary>
		public override string ToString()
		{
			return "FittingMode." + Name;
		}
	}
}
