// Stand-in for the platform's customisable string dictionaries, one per name: texts set are read back,
// CommitChanges keeps them in the customisation folder ("<name>.texts") and the dictionary reads them
// from there when first used; lookups without a custom text answer the factory text or the key. The
// customisable paragraphs are the platform's: one per program type (with its program item) and the
// report's miscellaneous paragraphs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.Resources;

namespace ZalleRo.AppFramework.CustomResources
{
	public class CustomResources : ICustomResources
	{
		private static readonly Dictionary<string, CustomResources> _instances = new Dictionary<string, CustomResources>();
		private static readonly string[] _miscellaneousParagraphs = { "Report.HearingInstrument", "Report.Tubing", "Report.SerialNumber" };

		private readonly string _fileName;
		private Dictionary<string, string> _committed = new Dictionary<string, string>();
		private Dictionary<string, string> _working = new Dictionary<string, string>();
		private readonly Dictionary<string, IProgramItem> _filterKeys = new Dictionary<string, IProgramItem>();

		private CustomResources(string name)
		{
			_fileName = Path.Combine(ZalleRo.AppPlatform.Reporting.Reporting.CustomizationFolder, name + ".texts");
			if (File.Exists(_fileName))
			{
				foreach (string line in File.ReadAllLines(_fileName))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
						_committed[Uri.UnescapeDataString(line.Substring(0, eq))] = Uri.UnescapeDataString(line.Substring(eq + 1));
				}
			}
			_working = new Dictionary<string, string>(_committed);
		}

		/// <summary>The dictionary of the given name; created on first use.</summary>
		public static CustomResources InstanceFor(string name)
		{
			CustomResources instance;
			if (!_instances.TryGetValue(name, out instance))
			{
				instance = new CustomResources(name);
				foreach (IProgramItem item in ZalleRo.AppPlatform.Facade.ProgramManagerNode.ProgramTypes)
					instance.AddFilterKey(ZalleRo.AppPlatform.Facade.GuiFramework.GuiStrings.GetProgramItemKey(item, false, true), item);
				foreach (string key in _miscellaneousParagraphs)
					instance.AddFilterKey(key, null);
				_instances.Add(name, instance);
			}
			return instance;
		}

		/// <summary>The texts that apply where no custom text is set.</summary>
		public ElrotoSharedResourceProvider FactoryResources { get; set; }

		public string GetString(string key, object[] args, DictionaryOwner owner, CultureInfo culture)
		{
			string text = GetStringExplicit(key, owner, culture);
			if (text == null)
				text = FactoryResources != null ? FactoryResources.GetString(key) : key;
			if (args != null && args.Length > 0)
				text += ": " + string.Join(", ", args.Select(a => a == null ? string.Empty : a.ToString()).ToArray());
			return text;
		}

		public string GetStringExplicit(string key, DictionaryOwner owner, CultureInfo culture)
		{
			string text;
			return _working.TryGetValue(Id(key, owner, culture), out text) ? text : null;
		}

		public void SetResource(string key, string value, DictionaryOwner owner, CultureInfo culture)
		{
			_working[Id(key, owner, culture)] = value;
		}

		public void RemoveResource(string key, DictionaryOwner owner, CultureInfo culture)
		{
			_working.Remove(Id(key, owner, culture));
		}

		public void ClearDictionary(DictionaryOwner owner, CultureInfo culture)
		{
			string prefix = Id(string.Empty, owner, culture);
			foreach (string id in _working.Keys.Where(k => k.StartsWith(prefix)).ToList())
				_working.Remove(id);
		}

		public void CommitChanges()
		{
			_committed = new Dictionary<string, string>(_working);
			Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
			File.WriteAllLines(_fileName, _committed.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value ?? string.Empty)).ToArray());
		}

		public void ReLoad()
		{
			_working = new Dictionary<string, string>(_committed);
		}

		/// <summary>Makes a paragraph customisable.</summary>
		public void AddFilterKey(string key, IProgramItem programItem)
		{
			_filterKeys[key] = programItem;
		}

		public Dictionary<string, IProgramItem> GetFilterKeys()
		{
			return new Dictionary<string, IProgramItem>(_filterKeys);
		}

		public bool IsInFilterKeys(string key)
		{
			return key != null && _filterKeys.ContainsKey(key);
		}

		/// <summary>A program's custom name: the header that the program customisation (owner Program or
		/// ProgramManager) keeps for its key in the culture, in any dictionary; null where none does.</summary>
		internal static string ProgramName(string key, CultureInfo culture)
		{
			string folder = ZalleRo.AppPlatform.Reporting.Reporting.CustomizationFolder;
			if (Directory.Exists(folder))
				foreach (string file in Directory.GetFiles(folder, "*.texts"))
					InstanceFor(Path.GetFileNameWithoutExtension(file));
			foreach (CustomResources instance in _instances.Values)
			{
				string name = instance.GetStringExplicit(key, DictionaryOwner.Program, culture) ?? instance.GetStringExplicit(key, DictionaryOwner.ProgramManager, culture);
				if (!string.IsNullOrEmpty(name))
					return name;
			}
			return null;
		}

		private static string Id(string key, DictionaryOwner owner, CultureInfo culture)
		{
			return owner + "|" + (culture != null ? culture.Name : string.Empty) + "|" + key;
		}
	}
}
