/*
 * Exception with a fixed message, signalling that an asynchronous operation is already in
 * progress.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
	public class AlreadyRunningException : ApplicationException
	{
		public AlreadyRunningException() : base( "Asynchronous operation already running") 
		{
		}
	}
}
