// Stand-in for the platform's description of an error message: the key shown to the user with its
// arguments and debug information; earlier messages are kept when another one is pushed in front.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public class MessageDescription
	{
		private readonly Stack<MessageDescription> _inner = new Stack<MessageDescription>();

		public MessageDescription(string displayMsgKey, string debugInfo, params object[] displayMsgArgs)
		{
			DisplayMsgKey = displayMsgKey;
			DebugInfo = debugInfo;
			DisplayMsgArgs = displayMsgArgs ?? new object[0];
		}

		public string DisplayMsgKey { get; private set; }
		public string DebugInfo { get; private set; }
		public object[] DisplayMsgArgs { get; private set; }

		/// <summary>Puts a message in front; the current one becomes its detail.</summary>
		public void PushDisplayMsg(string displayMsgKey, string debugInfo, object[] displayMsgArgs)
		{
			_inner.Push(new MessageDescription(DisplayMsgKey, DebugInfo, DisplayMsgArgs));
			DisplayMsgKey = displayMsgKey;
			DebugInfo = debugInfo;
			DisplayMsgArgs = displayMsgArgs ?? new object[0];
		}

		/// <summary>The message keys, the front one first.</summary>
		public override string ToString()
		{
			List<string> keys = new List<string> { DisplayMsgKey };
			foreach (MessageDescription inner in _inner)
				keys.Add(inner.DisplayMsgKey);
			return string.Join(" - ", keys.ToArray());
		}
	}
}
