// Stand-in for the platform's exception of the data layer (client files and database).
using System;

namespace ZalleRo.AppFramework
{
	public class ElrotoException : ChinookBaseException
	{
		public ElrotoException(string message)
			: base(message)
		{
		}

		public ElrotoException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
