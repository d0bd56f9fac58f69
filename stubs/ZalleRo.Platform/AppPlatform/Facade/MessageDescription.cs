// Stand-in for the facade's message description: a stack of display message keys with their arguments, and the debug text.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public class MessageDescription
	{
		private readonly List<string> _keys = new List<string>();

		public MessageDescription(string displayMsgKey, string debugInfo, params object[] displayMsgArgs)
		{
			PushDisplayMsg(displayMsgKey, debugInfo, displayMsgArgs);
		}

		/// <summary>The key of the message on top.</summary>
		public string DisplayMsgKey { get; private set; }

		public string DebugInfo { get; private set; }

		public object[] DisplayMsgArgs { get; private set; }

		/// <summary>Puts a message on top; the earlier ones stay below it.</summary>
		public void PushDisplayMsg(string displayMsgKey, string debugInfo, object[] displayMsgArgs)
		{
			_keys.Insert(0, displayMsgKey);
			DisplayMsgKey = displayMsgKey;
			DebugInfo = debugInfo;
			DisplayMsgArgs = displayMsgArgs ?? new object[0];
		}

		/// <summary>The keys, the top one first, one a line.</summary>
		public override string ToString()
		{
			return string.Join(Environment.NewLine, _keys);
		}
	}
}
