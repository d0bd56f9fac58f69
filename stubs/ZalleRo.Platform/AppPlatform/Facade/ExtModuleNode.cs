// Stand-in for the platform's external modules: the FM module (a program of its own) counts as installed;
// opening it shows a plain window of this stand-in that names the client it was opened for, with an OK button that
// closes it (as the host program's window has).
using System;
using System.Windows.Forms;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class ExtModuleNode : IExtModuleNode
	{
		private readonly ICurrentPatient _patient;

		public ExtModuleNode(ICurrentPatient patient)
		{
			_patient = patient;
		}

		public bool IsFMModuleInstalled()
		{
			return true;
		}

		public void OpenFMModule()
		{
			IPersonalData client = _patient.GetPersonalData();
			Form window = new Form { Name = "FMModule", Text = "FM", Width = 400, Height = 200 };
			window.Controls.Add(new System.Windows.Forms.Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
				Text = "FM: " + client.FirstName + " " + client.LastName + " (" + client.PatientNumber + ")" });
			System.Windows.Forms.Button ok = new System.Windows.Forms.Button { Name = "buttonOK", Text = "OK", Dock = DockStyle.Bottom };
			ok.Click += (sender, e) => window.Close();
			window.Controls.Add(ok);
			window.AcceptButton = ok;
			window.Show();
		}
	}
}
