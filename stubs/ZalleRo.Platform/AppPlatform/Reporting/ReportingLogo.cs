// Stand-in for the platform's report header (logo or text): kept in a folder below the user's application data.
using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace ZalleRo.AppPlatform.Reporting
{
	public class ReportingLogo
	{
		private static readonly string _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalleRo", "Reporting");
		private static readonly string _settingsFile = Path.Combine(_folder, "ReportingLogo.xml");
		private static readonly string _logoFile = Path.Combine(_folder, "ReportingLogo.png");

		/// <summary>Reads the stored header.</summary>
		public ReportingLogo()
		{
			CustomLogoText = new CustomLogoText();
			LogoName = string.Empty;
			if (File.Exists(_settingsFile))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(_settingsFile);
				XmlElement root = doc.DocumentElement;
				ReportingLogoSelection selection;
				if (Enum.TryParse(root.GetAttribute("Selection"), out selection))
					Selection = selection;
				LogoName = root.GetAttribute("LogoName");
				XmlNodeList lines = root.GetElementsByTagName("Line");
				string[] text = null;
				if (lines.Count > 0)
				{
					text = new string[lines.Count];
					for (int i = 0; i < lines.Count; i++)
						text[i] = lines[i].InnerText;
				}
				XmlNode textNode = root.SelectSingleNode("Text");
				CustomLogoText.Init(text, textNode != null ? textNode.InnerText : null);
			}
			if (File.Exists(_logoFile))
			{
				using (Image stored = Image.FromFile(_logoFile))
					Logo = new Bitmap(stored);
			}
		}

		public ReportingLogoSelection Selection { get; set; }
		public Image Logo { get; set; }
		public string LogoName { get; set; }
		public CustomLogoText CustomLogoText { get; set; }

		/// <summary>Stores the header; forced stores it even when nothing was chosen.</summary>
		public void CommitChanges(bool forced)
		{
			if (!forced && Selection == ReportingLogoSelection.Blank && Logo == null && CustomLogoText.Lines == null)
				return;
			Directory.CreateDirectory(_folder);
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("ReportingLogo");
			root.SetAttribute("Selection", Selection.ToString());
			root.SetAttribute("LogoName", LogoName ?? string.Empty);
			if (CustomLogoText.Lines != null)
			{
				foreach (string line in CustomLogoText.Lines)
				{
					XmlElement e = doc.CreateElement("Line");
					e.InnerText = line;
					root.AppendChild(e);
				}
			}
			if (CustomLogoText.Text != null)
			{
				XmlElement text = doc.CreateElement("Text");
				text.InnerText = CustomLogoText.Text;
				root.AppendChild(text);
			}
			doc.AppendChild(root);
			doc.Save(_settingsFile);
			if (Logo != null)
			{
				using (Bitmap copy = new Bitmap(Logo))
					copy.Save(_logoFile, global::System.Drawing.Imaging.ImageFormat.Png);
			}
			else if (File.Exists(_logoFile))
			{
				File.Delete(_logoFile);
			}
		}
	}
}
