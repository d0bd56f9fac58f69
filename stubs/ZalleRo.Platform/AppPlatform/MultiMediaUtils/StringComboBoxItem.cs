// Stand-in for the platform's combo box item holding a string.
namespace ZalleRo.AppPlatform.MultiMediaUtils
{
	public class StringComboBoxItem
	{
		public StringComboBoxItem(string value)
		{
			Value = value;
		}

		public string Value { get; }

		public override string ToString() => Value;
	}
}
