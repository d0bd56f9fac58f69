/*
 * Swaps the mouse cursor for the lifetime of an object and restores the previous one on Dispose,
 * so it suits a using block around slow work.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ZalleRo.FittingApp.Fentanix
{
	public class AppCursor : IDisposable
	{
		public AppCursor( Cursor cursor ) 
		{
			_prevCursor = Cursor.Current;
			Cursor.Current = _newCursor = cursor;
		}

        public static AppCursor Wait( )
        {
            return new AppCursor( Cursors.WaitCursor );
        }

		public static void TraceCursor( string text )
		{
			Trace.WriteLine( text );
		}

		public void Dispose()
		{
			if ( ! _disposed )
			{
				// This only traces a warning; the saved cursor is still restored even if something
				// else changed it meanwhile.
				if ( Cursor.Current != _newCursor )
				{
					TraceCursor( "Warning: AppCursor has changed between Create() and  Dispose() " );
				}

				GuiTools.RemovePendingInputMessages();
				Cursor.Current = _prevCursor;
			}
			_disposed = true;

			GC.SuppressFinalize(this);
		}

		private Cursor			_prevCursor;
		private Cursor			_newCursor;
		private bool			_disposed = false;
	}
}
