// Stand-in for the platform's list item: a displayed key and the value it stands for.
namespace ZalleRo.AppPlatform.Gui
{
	public class ListEntry
	{
		public ListEntry(string key, object value)
		{
			Key = key;
			Value = value;
		}

		public string Key { get; set; }
		public object Value { get; set; }

		public override bool Equals(object obj)
		{
			ListEntry other = obj as ListEntry;
			return other != null && Equals(Key, other.Key) && Equals(Value, other.Value);
		}

		public override int GetHashCode()
		{
			return (Key != null ? Key.GetHashCode() : 0) ^ (Value != null ? Value.GetHashCode() : 0);
		}

		public override string ToString()
		{
			return Key ?? string.Empty;
		}
	}
}
