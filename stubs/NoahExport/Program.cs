// Stand-in for the Noah export tool, a host program (it writes the client into the Noah database, which isn't
// here): it reads the switches that the module gives it (/patient:<guid> /parent:<handle> /client:<type>
// /version:<version>) and shows a plain window of its own naming the client it would export (the names from the
// client database stand-in's file, <application data>/ZalleRo/Clients.txt, when it holds the client), with an OK
// button that ends it. It exports nothing. With the setting ZalleRo.NoahExportLog (an environment variable naming
// a file) it writes the text that it shows to that file and presses OK itself once its window shows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NoahExport
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Dictionary<string, string> switches = new Dictionary<string, string>();
			foreach (string arg in args)
			{
				int colon = arg.IndexOf(':');
				if (arg.StartsWith("/") && colon > 0)
					switches[arg.Substring(1, colon - 1).ToLowerInvariant()] = arg.Substring(colon + 1);
			}
			string patient;
			switches.TryGetValue("patient", out patient);
			string text = "Export to Noah: " + ClientName(patient ?? string.Empty) + Environment.NewLine
				+ "Client type: " + Value(switches, "client") + ", version: " + Value(switches, "version");

			Application.EnableVisualStyles();
			Form window = new Form { Name = "NoahExport", Text = "Noah export", Size = new Size(480, 180), StartPosition = FormStartPosition.CenterScreen };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			window.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
			window.Controls.Add(ok);
			window.AcceptButton = ok;
			ok.Click += (sender, e) => window.Close();
			string log = Environment.GetEnvironmentVariable("ZalleRo.NoahExportLog");
			if (!string.IsNullOrEmpty(log))
				window.Shown += (sender, e) =>
				{
					File.WriteAllText(log, text);
					ok.PerformClick();
				};
			Application.Run(window);
		}

		private static string Value(Dictionary<string, string> switches, string name)
		{
			string value;
			return switches.TryGetValue(name, out value) ? value : string.Empty;
		}

		/// <summary>"First Last (GUID)" of the client in the client database's file, or the GUID alone.</summary>
		private static string ClientName(string patient)
		{
			string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalleRo", "Clients.txt");
			if (patient.Length == 0 || !File.Exists(file))
				return patient;
			string[] lines = File.ReadAllLines(file);
			int start = Array.IndexOf(lines, "PatientID=" + patient);
			if (start < 0)
				return patient;
			Func<string, string> get = key => lines.Skip(start).TakeWhile(l => l != "[End]").Where(l => l.StartsWith(key + "="))
				.Select(l => Uri.UnescapeDataString(l.Substring(key.Length + 1))).FirstOrDefault() ?? string.Empty;
			string name = (get("FirstName") + " " + get("LastName")).Trim();
			return name.Length == 0 ? patient : name + " (" + patient + ")";
		}
	}
}
