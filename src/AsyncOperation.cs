using System;
using System.ComponentModel;
using System.Threading;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Base of the module's background jobs: DoWork runs on a worker thread; Completed, Cancelled or
	/// Failed is raised on the thread of the ISynchronizeInvoke (the form) given to the constructor.
	/// </summary>
	public abstract class AsyncOperation
	{
		#region Fields

		private readonly ISynchronizeInvoke _target;
		private readonly object _stateLock = new object();
		private bool _isRunning;
		private bool _cancelRequested;
		private bool _cancelAcknowledged;
		private bool _completed;
		private bool _failed;

		#endregion

		#region Events

		public event EventHandler Completed;
		public event EventHandler Cancelled;
		public event ThreadExceptionEventHandler Failed;

		#endregion

		protected AsyncOperation(ISynchronizeInvoke target)
		{
			_target = target;
		}

		#region Properties

		public ISynchronizeInvoke Target
		{
			get { return _target; }
		}

		/// <summary>True once Cancel has been asked for; DoWork polls it.</summary>
		protected bool CancelRequested
		{
			get { lock (_stateLock) return _cancelRequested; }
		}

		public bool IsDone
		{
			get { lock (_stateLock) return _completed || _cancelAcknowledged || _failed; }
		}

		#endregion

		#region Control

		/// <summary>Starts DoWork on a background thread.</summary>
		public void Start()
		{
			lock (_stateLock)
			{
				if (_isRunning)
					throw new InvalidOperationException("The operation is already running.");
				_isRunning = true;
				_cancelRequested = _cancelAcknowledged = _completed = _failed = false;
			}
			Thread thread = new Thread(InternalStart);
			thread.IsBackground = true;
			thread.Name = GetType().Name;
			thread.Start();
		}

		/// <summary>Asks the operation to stop; DoWork ends it with AcknowledgeCancel.</summary>
		public void Cancel()
		{
			lock (_stateLock)
				_cancelRequested = true;
		}

		/// <summary>Asks the operation to stop and waits until it has ended. True if it ended as cancelled.</summary>
		public bool CancelAndWait()
		{
			Cancel();
			WaitUntilDone();
			lock (_stateLock)
				return _cancelAcknowledged;
		}

		/// <summary>Waits until the operation has ended. True if it completed.</summary>
		public bool WaitUntilDone()
		{
			lock (_stateLock)
			{
				while (_isRunning)
					Monitor.Wait(_stateLock);
				return _completed;
			}
		}

		/// <summary>Called by DoWork when it stops because Cancel was asked for.</summary>
		protected void AcknowledgeCancel()
		{
			lock (_stateLock)
			{
				_cancelAcknowledged = true;
				_isRunning = false;
				Monitor.PulseAll(_stateLock);
			}
			FireAsync(Cancelled, this, EventArgs.Empty);
		}

		protected abstract void DoWork();

		private void InternalStart()
		{
			try
			{
				DoWork();
			}
			catch (Exception e)
			{
				lock (_stateLock)
				{
					_failed = true;
					_isRunning = false;
					Monitor.PulseAll(_stateLock);
				}
				FireAsync(Failed, this, new ThreadExceptionEventArgs(e));
				return;
			}
			lock (_stateLock)
			{
				if (_cancelAcknowledged)
					return;
				_completed = true;
				_isRunning = false;
				Monitor.PulseAll(_stateLock);
			}
			FireAsync(Completed, this, EventArgs.Empty);
		}

		#endregion

		#region Raising events on the target thread

		/// <summary>Raises the delegate on the target's thread without waiting.</summary>
		protected void FireAsync(Delegate handler, params object[] args)
		{
			if (handler == null)
				return;
			if (_target != null && _target.InvokeRequired)
				_target.BeginInvoke(handler, args);
			else
				handler.DynamicInvoke(args);
		}

		/// <summary>Raises the delegate on the target's thread and waits until it has run.</summary>
		protected void FireSync(Delegate handler, params object[] args)
		{
			if (handler == null)
				return;
			if (_target != null && _target.InvokeRequired)
				_target.Invoke(handler, args);
			else
				handler.DynamicInvoke(args);
		}

		#endregion
	}
}
