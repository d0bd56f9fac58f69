/*
 * Carries one accessory save result to handlers of the synchronization event.
 */
using System;

namespace ZalleRo.FittingApp.Fentanix
{
	public class SynchronizationResultEventArgs:EventArgs
	{
		private ZalleRo.AppPlatform.Facade.ISaveConnectedAccessoryResult _saveResult;

		/// <summary>
		/// The result object is kept and exposed as given, without copying.
		/// </summary>
		public SynchronizationResultEventArgs(ZalleRo.AppPlatform.Facade.ISaveConnectedAccessoryResult saveResult)
		{
			_saveResult = saveResult;
		}

		public ZalleRo.AppPlatform.Facade.ISaveConnectedAccessoryResult SaveResult
		{
			get{return _saveResult;}
		}
	}
}
