// Stand-in for the platform's customised report header text; it starts with the platform's default text.
using System;
using ZalleRo.AppPlatform.Facade.GuiFramework;

namespace ZalleRo.AppPlatform.Reporting
{
	public class CustomLogoText
	{
		public CustomLogoText()
		{
			Text = GuiStrings.GetString("Reporting.DefaultLogoText");
		}

		/// <summary>The text as entered.</summary>
		public string Text { get; private set; }

		/// <summary>The lines as laid out for the header; null before Init.</summary>
		public string[] Lines { get; private set; }

		/// <summary>The lines joined for display; null when there are none.</summary>
		public string DisplayText => Lines == null ? null : string.Join(Environment.NewLine, Lines);

		public void Init(string[] lines, string text)
		{
			Lines = lines;
			Text = text;
		}
	}
}
