// Stand-in for the platform's fitting modes (standard, custom, junior modes...), each with its own preferences.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform
{
	public sealed class FittingMode : ZalleRo.AppFramework.TypedIdentifier
	{
		private static readonly List<FittingMode> _all = new List<FittingMode>();

		public static readonly FittingMode Standard = new FittingMode("Standard", false);
		public static readonly FittingMode Custom = new FittingMode("Custom", false);
		public static readonly FittingMode JuniorBaby = new FittingMode("JuniorBaby", true);
		public static readonly FittingMode JuniorChild = new FittingMode("JuniorChild", true);
		public static readonly FittingMode JuniorTeen = new FittingMode("JuniorTeen", true);
		public static readonly FittingMode SmartFit = new FittingMode("SmartFit", false);
		public static readonly FittingMode Hybrid = new FittingMode("Hybrid", false);

		private FittingMode(string name, bool isJunior)
			: base(name)
		{
			IsJunior = isJunior;
			_all.Add(this);
		}

		public bool IsJunior { get; private set; }

		public static FittingMode[] GetValues()
		{
			return _all.ToArray();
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
