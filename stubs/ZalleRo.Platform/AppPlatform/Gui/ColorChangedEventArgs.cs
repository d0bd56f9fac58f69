// Stand-in for the platform's colour change event data.
using System;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class ColorChangedEventArgs : EventArgs
	{
		public ColorChangedEventArgs(Color color)
		{
			Color = color;
		}

		public Color Color { get; private set; }
	}
}
