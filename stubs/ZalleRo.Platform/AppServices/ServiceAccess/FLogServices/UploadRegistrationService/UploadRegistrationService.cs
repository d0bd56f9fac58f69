// Stand-in for the upload registration web service: each registration is a file in the Registrations folder (see ServiceSettings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ZalleRo.AppServices.ServiceAccess.FLogServices.UploadRegistrationService
{
	public class UploadRegistrationService
	{
		private readonly string _folder;

		internal UploadRegistrationService(string folder)
		{
			_folder = folder;
		}

		/// <summary>Registers the upload of the file set; returns its key.</summary>
		public int RegisterUpload(string setFileName)
		{
			lock (typeof(UploadRegistrationService))
			{
				int key = 1;
				foreach (string file in Directory.GetFiles(_folder, "*.xml"))
				{
					int existing;
					if (int.TryParse(Path.GetFileNameWithoutExtension(file), out existing))
						key = Math.Max(key, existing + 1);
				}
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("Upload");
				root.SetAttribute("Key", key.ToString());
				root.SetAttribute("SetFileName", setFileName);
				root.SetAttribute("Registered", DateTime.Now.ToString("o"));
				root.SetAttribute("Status", "REGISTERED");
				doc.AppendChild(root);
				doc.Save(PathOf(key));
				return key;
			}
		}

		public void RegisterUploadParameters(int uploadKey, UploadParameterEntityType[] parameters)
		{
			XmlDocument doc = Load(uploadKey);
			foreach (UploadParameterEntityType parameter in parameters)
			{
				XmlElement e = doc.CreateElement("Parameter");
				e.SetAttribute("Name", parameter.Name);
				e.SetAttribute("Value", parameter.Value);
				doc.DocumentElement.AppendChild(e);
			}
			doc.Save(PathOf(uploadKey));
		}

		public void UpdateUploadStatus(int uploadKey, string status)
		{
			XmlDocument doc = Load(uploadKey);
			doc.DocumentElement.SetAttribute("Status", status);
			doc.Save(PathOf(uploadKey));
		}

		private XmlDocument Load(int uploadKey)
		{
			string path = PathOf(uploadKey);
			if (!File.Exists(path))
				throw new KeyNotFoundException("Upload " + uploadKey + " is not registered");
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			return doc;
		}

		private string PathOf(int uploadKey) => Path.Combine(_folder, uploadKey + ".xml");
	}
}
