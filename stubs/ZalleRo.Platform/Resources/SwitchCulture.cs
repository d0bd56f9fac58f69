// Stand-in for the platform's culture switch: sets the thread's culture until it is disposed.
using System;
using System.Globalization;
using System.Threading;

namespace ZalleRo.Resources
{
	public class SwitchCulture : IDisposable
	{
		private readonly CultureInfo _previousCulture;
		private readonly CultureInfo _previousUICulture;
		private bool _disposed;

		public SwitchCulture(CultureInfo culture)
		{
			_previousCulture = Thread.CurrentThread.CurrentCulture;
			_previousUICulture = Thread.CurrentThread.CurrentUICulture;
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;
		}

		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			Thread.CurrentThread.CurrentCulture = _previousCulture;
			Thread.CurrentThread.CurrentUICulture = _previousUICulture;
		}
	}
}
