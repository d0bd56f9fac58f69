// Stand-in for the platform's languages: the user interface languages of the application (the
// neutral one and those with a satellite resource folder), display names and the current UI language.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;

namespace ZalleRo.FittingApp
{
	public class Languages
	{
		private const string _neutralLanguage = "en";

		private Languages()
		{
		}

		public static Languages Instance { get; } = new Languages();

		/// <summary>The thread's UI culture; the neutral language where that is the invariant culture, which is no UI language.</summary>
		public CultureInfo CurrentUILanguage => Thread.CurrentThread.CurrentUICulture.Equals(CultureInfo.InvariantCulture)
			? new CultureInfo(_neutralLanguage) : Thread.CurrentThread.CurrentUICulture;

		/// <summary>The UI languages by code; the values are their cultures.</summary>
		public Hashtable AllChinookLanguages
		{
			get
			{
				Hashtable languages = new Hashtable();
				languages[_neutralLanguage] = new CultureInfo(_neutralLanguage);
				foreach (string dir in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
				{
					CultureInfo culture = ToCulture(Path.GetFileName(dir));
					if (culture != null && Directory.GetFiles(dir, "*.resources.dll").Length > 0)
						languages[culture.Name] = culture;
				}
				return languages;
			}
		}

		/// <summary>The cultures of the codes by display name (unknown codes are left out).</summary>
		public SortedList GetDisplayLanguages(string[] languageCodes)
		{
			SortedList result = new SortedList(StringComparer.CurrentCulture);
			foreach (string code in languageCodes ?? new string[0])
			{
				CultureInfo culture = ToCulture(code);
				if (culture != null)
					result[culture.NativeName] = culture;
			}
			return result;
		}

		public SortedList<string, CultureInfo> GetDisplayLanguages(IEnumerable<CultureInfo> cultures)
		{
			SortedList<string, CultureInfo> result = new SortedList<string, CultureInfo>(StringComparer.CurrentCulture);
			foreach (CultureInfo culture in cultures)
				result[culture.NativeName] = culture;
			return result;
		}

		/// <summary>Switches the UI language now and/or stores it as the application's language.</summary>
		public void SetUILanguage(CultureInfo culture, bool applyNow, bool store)
		{
			if (applyNow)
			{
				Thread.CurrentThread.CurrentUICulture = culture;
				CultureInfo.DefaultThreadCurrentUICulture = culture;
			}
			if (store)
				ComponentManager.TheManager.ChinookSettings.ModifySetting(ChinookConfigurationConst.ChinookLanguage, culture.Name);
		}

		private static CultureInfo ToCulture(string code)
		{
			if (string.IsNullOrEmpty(code))
				return null;
			try
			{
				return new CultureInfo(code);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
