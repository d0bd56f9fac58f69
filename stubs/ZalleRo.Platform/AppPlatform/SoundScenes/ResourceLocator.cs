// Stand-in for the platform's locator of sound scene media: collections are folders below <application>\Media.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using ZalleRo.AppPlatform.MultiMediaUtils;

namespace ZalleRo.AppPlatform.SoundScenes
{
	/// <summary>
	/// A media collection is a folder below MediaRoot holding the scene list (an XML file of
	/// &lt;Scene Name Main Sub File/&gt; elements) and one sub folder per media language.
	/// </summary>
	public static class ResourceLocator
	{
		public enum ReturnCode
		{
			Success,
			CollectionNotFound,
			SceneListNotFound,
			SceneListInvalid
		}

		public const string DefaultMediaCollection = "Default";
		public const string DefaultMediaLanguageCode = "en";

		private static string _activeMediaCollection;
		private static string _currentMediaLanguageCode = DefaultMediaLanguageCode;

		public static string MediaRoot { get; private set; }
		public static string ConfigRoot { get; private set; }
		internal static SceneCollection Scenes { get; } = new SceneCollection();

		public static string CurrentMediaCollection { get; set; } = DefaultMediaCollection;
		public static string CurrentUiLanguageCode { get; set; } = DefaultMediaLanguageCode;

		public static string CurrentMediaLanguageCode
		{
			get { return _currentMediaLanguageCode; }
			set { _currentMediaLanguageCode = string.IsNullOrEmpty(value) ? DefaultMediaLanguageCode : value; }
		}

		public static CultureInfo CurrentMediaLanguage
		{
			get { return new CultureInfo(CurrentMediaLanguageCode); }
			set { CurrentMediaLanguageCode = value != null ? value.TwoLetterISOLanguageName : null; }
		}

		public static List<string> InstalledMediaCollections
		{
			get
			{
				List<string> result = new List<string>();
				if (MediaRoot != null && Directory.Exists(MediaRoot))
				{
					foreach (string dir in Directory.GetDirectories(MediaRoot))
						result.Add(Path.GetFileName(dir));
				}
				return result;
			}
		}

		public static List<CultureInfo> InstalledMediaLanguages
		{
			get
			{
				List<CultureInfo> result = new List<CultureInfo>();
				string dir = _activeMediaCollection != null ? Path.Combine(MediaRoot, _activeMediaCollection) : null;
				if (dir != null && Directory.Exists(dir))
				{
					foreach (string sub in Directory.GetDirectories(dir))
					{
						try
						{
							result.Add(new CultureInfo(Path.GetFileName(sub)));
						}
						catch (ArgumentException)
						{
							// not a language folder
						}
					}
				}
				return result;
			}
		}

		/// <summary>The media lie below the installation folder, beside the platform's assembly.</summary>
		public static void Initialize()
		{
			MediaRoot = Path.Combine(Path.GetDirectoryName(typeof(ResourceLocator).Assembly.Location), "Media");
			ConfigRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalleRo", "MultiMedia");
		}

		/// <summary>True when the collection is the one whose scenes are loaded.</summary>
		public static bool IsActiveMediaCollection(string collection)
		{
			return string.Equals(collection, _activeMediaCollection, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Loads the scene list of the collection (null: the default one).</summary>
		public static ReturnCode InitMediaCollection(string collection, string sceneListFile)
		{
			if (MediaRoot == null)
				Initialize();
			CurrentMediaCollection = string.IsNullOrEmpty(collection) ? DefaultMediaCollection : collection;
			Scenes.Clear();
			_activeMediaCollection = null;

			string dir = Path.Combine(MediaRoot, CurrentMediaCollection);
			if (!Directory.Exists(dir))
				return ReturnCode.CollectionNotFound;
			string file = Path.Combine(dir, sceneListFile);
			if (!File.Exists(file))
				return ReturnCode.SceneListNotFound;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				foreach (XmlElement e in doc.GetElementsByTagName("Scene"))
				{
					CategoryItem category = new CategoryItem(
						(MainCategory)Enum.Parse(typeof(MainCategory), e.GetAttribute("Main")),
						(SubCategory)Enum.Parse(typeof(SubCategory), e.GetAttribute("Sub")));
					Scenes.Add(new SceneItem(e.GetAttribute("Name"), category, Path.Combine(dir, e.GetAttribute("File"))));
				}
			}
			catch (Exception ex) when (ex is XmlException || ex is ArgumentException)
			{
				Scenes.Clear();
				return ReturnCode.SceneListInvalid;
			}
			_activeMediaCollection = CurrentMediaCollection;
			return ReturnCode.Success;
		}

		/// <summary>The settings storage of that name, a file below the user's application data.</summary>
		public static IStorage GetStorage(string name, StorageType type)
		{
			if (ConfigRoot == null)
				Initialize();
			return new ConfigSettings(Path.Combine(ConfigRoot, name), type);
		}
	}
}
