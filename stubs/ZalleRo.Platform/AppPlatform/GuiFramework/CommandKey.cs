// Stand-in for the platform's command key: the name under which a command is registered.
using System;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class CommandKey
	{
		private readonly string _value;

		public CommandKey(string value)
		{
			_value = value;
		}

		public string Value
		{
			get { return _value; }
		}

		public static implicit operator CommandKey(string value)
		{
			return value == null ? null : new CommandKey(value);
		}

		public static implicit operator CommandKey(ZalleRo.AppFramework.GUIResource.Command command)
		{
			return new CommandKey(command.ToString());
		}

		/// <summary>The facade command of a key named after one.</summary>
		public static explicit operator ZalleRo.AppFramework.GUIResource.Command(CommandKey key)
		{
			return (ZalleRo.AppFramework.GUIResource.Command)Enum.Parse(typeof(ZalleRo.AppFramework.GUIResource.Command), key.Value);
		}

		public static readonly CommandKey AcousticCodeSetup = ZalleRo.AppFramework.GUIResource.Command.AcousticCodeSetup;

		public static bool operator ==(CommandKey a, CommandKey b)
		{
			if (ReferenceEquals(a, b))
				return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return false;
			return a._value == b._value;
		}

		public static bool operator !=(CommandKey a, CommandKey b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			CommandKey other = obj as CommandKey;
			if (other == null && obj is string)
				other = new CommandKey((string)obj);
			return other != null && other._value == _value;
		}

		public override int GetHashCode()
		{
			return _value == null ? 0 : _value.GetHashCode();
		}

		public override string ToString()
		{
			return _value;
		}
	}
}
