// Stand-in for the platform's arguments raised before the form manager selects a form.
using System;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class FormSelectingEventArgs : EventArgs
	{
		public FormSelectingEventArgs(Type formType)
		{
			FormType = formType;
		}

		/// <summary>The type of the form to be selected.</summary>
		public Type FormType { get; private set; }
	}
}
