// Stand-in for the platform's customisable string dictionary (texts a fitter or customer replaced).
using System.Collections.Generic;
using System.Globalization;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppFramework.CustomResources
{
	public interface ICustomResources
	{
		/// <summary>The custom text, else the default text, else the key.</summary>
		string GetString(string key, object[] args, DictionaryOwner owner, CultureInfo culture);

		/// <summary>The text stored in exactly this dictionary; null when there is none.</summary>
		string GetStringExplicit(string key, DictionaryOwner owner, CultureInfo culture);

		void SetResource(string key, string value, DictionaryOwner owner, CultureInfo culture);

		void RemoveResource(string key, DictionaryOwner owner, CultureInfo culture);

		void ClearDictionary(DictionaryOwner owner, CultureInfo culture);

		/// <summary>Stores the changes made since the last commit or reload.</summary>
		void CommitChanges();

		/// <summary>Drops the changes made since the last commit.</summary>
		void ReLoad();

		/// <summary>The keys of the customisable paragraphs, with the program each belongs to.</summary>
		Dictionary<string, IProgramItem> GetFilterKeys();

		bool IsInFilterKeys(string key);
	}
}
