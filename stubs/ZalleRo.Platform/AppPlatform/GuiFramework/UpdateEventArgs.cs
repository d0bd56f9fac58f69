// Stand-in for the platform's arguments of a form's data update.
using System;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class UpdateEventArgs : EventArgs
	{
		/// <summary>Set by a handler that recalculated the fitting while updating.</summary>
		public bool Recalculated { get; set; }
	}
}
