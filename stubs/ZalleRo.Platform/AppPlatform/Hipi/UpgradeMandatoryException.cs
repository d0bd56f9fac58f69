// Stand-in for the platform's error when the instrument firmware must be upgraded before fitting.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class UpgradeMandatoryException : Exception
	{
		public UpgradeMandatoryException() : base("Msg.UpgradeMandatoryException") { }
		public UpgradeMandatoryException(string message) : base(message) { }
		public UpgradeMandatoryException(string message, Exception inner) : base(message, inner) { }
	}
}
