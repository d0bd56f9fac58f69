// Stand-in for the framework's text of an enum value: its [Description] when it has one, else its name
// (the form in which the platform stores enum-valued parameters).
using System;
using System.ComponentModel;
using System.Reflection;

namespace ZalleRo.AppFramework.Utils
{
	public static class EnumDescription
	{
		public static string GetDescription(Enum value)
		{
			if (value == null)
				return string.Empty;
			string name = value.ToString();
			FieldInfo field = value.GetType().GetField(name);
			if (field != null) {
				DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
				if (attributes.Length > 0)
					return attributes[0].Description;
			}
			return name;
		}
	}
}
