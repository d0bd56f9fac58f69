// Stand-in for DevExpress.Utils.FormatInfo: the format string and type that turn a cell value into text.
using System;

namespace DevExpress.Utils
{
	public class FormatInfo
	{
		public FormatInfo()
		{
			FormatString = string.Empty;
		}

		public string FormatString { get; set; }
		public FormatType FormatType { get; set; }

		public string GetDisplayText(object value)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable)
				return ((IFormattable)value).ToString(FormatString, null);
			return value.ToString();
		}
	}
}
