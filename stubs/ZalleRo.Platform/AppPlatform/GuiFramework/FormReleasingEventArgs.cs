// Stand-in for the platform's arguments raised before the form manager releases (closes) the current form.
using System;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class FormReleasingEventArgs : EventArgs
	{
		public FormReleasingEventArgs(IFormBase form)
		{
			Form = form;
		}

		/// <summary>The form that is released.</summary>
		public IFormBase Form { get; private set; }
	}
}
