// Stand-in for the GUI events capturer: an application message filter that reports the messages
// of this process's controls, except the excluded ones, to a callback.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class GuiEventsCapturerWrapper : IMessageFilter
	{
		private readonly HashSet<uint> _excluded = new HashSet<uint>();
		private GEC_EventHandler _handler;

		/// <summary>Messages with these ids are not reported (the filter id is kept for the caller's bookkeeping).</summary>
		public void ExcludeMessages(int filterId, uint[] messageIds)
		{
			foreach (uint id in messageIds)
				_excluded.Add(id);
		}

		public void StartCapture(GEC_EventHandler handler)
		{
			if (_handler == null)
				Application.AddMessageFilter(this);
			_handler = handler;
		}

		public void StopCapture()
		{
			if (_handler != null)
				Application.RemoveMessageFilter(this);
			_handler = null;
		}

		public static bool IsValidControl(Control control)
		{
			return control != null && !control.IsDisposed && control.IsHandleCreated;
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			GEC_EventHandler handler = _handler;
			if (handler != null && !_excluded.Contains((uint)m.Msg))
			{
				Control control = Control.FromChildHandle(m.HWnd);
				if (control != null)
					handler(new GEC_EventInfo { message = new GEC_MessageInfo { msgId = (uint)m.Msg }, control = control });
			}
			return false;
		}
	}
}
