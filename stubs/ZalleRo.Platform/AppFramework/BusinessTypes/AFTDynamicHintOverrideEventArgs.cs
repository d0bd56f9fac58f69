// Stand-in for the platform's hint of the automatic fine tuning to show to the fitter.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AFTDynamicHintOverrideEventArgs : EventArgs
	{
		public AFTDynamicHintOverrideEventArgs(string hint, string[] additionalTokens)
		{
			Hint = hint;
			AdditionalTokens = additionalTokens;
		}

		public string Hint { get; private set; }
		public string[] AdditionalTokens { get; private set; }
	}
}
