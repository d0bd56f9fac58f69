// Stand-in for the platform's curve event data: the curve a curve display reports.
using System;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Gui
{
	public class CurveEventArgs : EventArgs
	{
		public CurveEventArgs(ITwoAssociationArray curve)
		{
			Curve = curve;
		}

		public ITwoAssociationArray Curve { get; private set; }
	}
}
