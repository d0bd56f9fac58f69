/*
 * Saves every connected accessory on a background operation and reports each save result back
 * through an invoker. DoWork holds one facade command open while it repeatedly saves all
 * accessories. Each result not yet marked Considered is marked and reported. Another pass runs
 * only if a newly reported result succeeded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.FittingApp.Fentanix;
using AppFramework = ZalleRo.AppFramework;
using Facade = ZalleRo.AppPlatform.Facade;


namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Provides a way to asynchronously complete the long-running 
	/// task of synchronizing all connected accessories.
	/// </summary>
	internal sealed class SaveAccessoriesSessionWorker : AsyncOperation
	{
        public delegate void SynchronizationHandler(object sender, SynchronizationResultEventArgs e);
        private SynchronizationHandler _synchronizationResultChanged;

        /// <summary>
        /// Synchronized instance accessors lock on this instance, the same lock the raising method
        /// takes to read the handler list.
        /// </summary>
        public event SynchronizationHandler SynchronizationResultChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _synchronizationResultChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _synchronizationResultChanged -= value;
            }
        }
		Facade.ISaveAccessoriesSession _saveAccessoriesSession;

		public SaveAccessoriesSessionWorker(ISynchronizeInvoke mainThread,Facade.ISaveAccessoriesSession saveAccessoriesSession):base(mainThread)
		{
			_saveAccessoriesSession = saveAccessoriesSession;
		}

		protected override void DoWork()
		{
			bool doMoreWork;
			using(Facade.ICommandCaller caller = CommonData.FacadeRoot.CommandNoEnclosingTransaction(AppFramework.GUIResource.Command.SaveAccessoriesSession, AppFramework.Side.Both, false))
			{
				// Example: the first pass yields two new results, one of them Success, so a second
				// pass runs. If that pass adds no new results, doMoreWork stays false and the loop
				// ends.
				do 
				{
					doMoreWork = false;
					_saveAccessoriesSession.SaveAllConnectedAccessories(true, 10000);
					foreach(Facade.ISaveConnectedAccessoryResult saveResult in _saveAccessoriesSession.SaveResults)
					{
						if(!saveResult.Considered)
						{
							// Marking the result keeps it from being reported again on later
							// passes, since SaveResults may still list it.
							saveResult.Considered = true;
							doMoreWork |= (saveResult.ResultType == Facade.SaveConnectedAccessoryResultType.Success);
							OnSynchronizationResultChanged(this, new SynchronizationResultEventArgs(saveResult));
						}
					}
				} 
				while (doMoreWork);
			}
		}

		/// <summary>
		/// FireSync raises the event through the invoker passed to the constructor. The lock is
		/// held only while the current handlers are read, not during the call.
		/// </summary>
		private void OnSynchronizationResultChanged(Object sender, SynchronizationResultEventArgs eventArgs)
		{
			SynchronizationHandler handler;
			lock (this)
			{
				handler = this._synchronizationResultChanged;
			}
			if (handler != null)
			{
				this.FireSync(handler, new Object[] { this, eventArgs });
			}
		}
	}
}
