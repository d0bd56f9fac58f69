// Stand-in for the platform's arguments raised after the form manager selected a form.
using System;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class FormSelectedEventArgs : EventArgs
	{
		public FormSelectedEventArgs(IFormBase previousForm, IFormBase currentForm)
		{
			PreviousForm = previousForm;
			CurrentForm = currentForm;
		}

		/// <summary>The form shown before; null for the first selection.</summary>
		public IFormBase PreviousForm { get; private set; }

		public IFormBase CurrentForm { get; private set; }
	}
}
