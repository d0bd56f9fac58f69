// Stand-in for the platform's fitting preference identifiers: name, kind, factory default and allowed values.
// Each area of preferences is a subclass with its identifiers as static fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalleRo.AppPlatform
{
	public class PreferenceId
	{
		private static readonly List<PreferenceId> _all = new List<PreferenceId>();

		protected PreferenceId(string name, PreferenceInterfaceType interfaceType, string factoryDefault, string[] values, bool isModeSensitive)
		{
			Name = name;
			InterfaceType = interfaceType;
			FactoryDefault = factoryDefault;
			Values = values ?? new string[0];
			IsModeSensitive = isModeSensitive;
			_all.Add(this);
		}

		public string Name { get; private set; }
		public PreferenceInterfaceType InterfaceType { get; private set; }

		/// <summary>Factory default as text (a name, "True"/"False", a number or names joined by ',').</summary>
		public string FactoryDefault { get; private set; }

		/// <summary>The allowed names of an enumeration (or of the elements of an enumeration array).</summary>
		public string[] Values { get; private set; }

		/// <summary>True if each fitting mode has its own value.</summary>
		public bool IsModeSensitive { get; private set; }

		/// <summary>The preference areas, one type each.</summary>
		public static Type[] GetPreferenceTypeValues()
		{
			return new[] { typeof(PreferenceIdCalculation), typeof(PreferenceIdProgramOption), typeof(PreferenceIdMeasurement), typeof(PreferenceIdHiOption), typeof(PreferenceIdProgramManagement), typeof(PreferenceIdDataLogging) };
		}

		/// <summary>Every identifier of every area.</summary>
		public static PreferenceId[] All
		{
			get
			{
				foreach (Type area in GetPreferenceTypeValues())
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(area.TypeHandle);
				return _all.ToArray();
			}
		}

		protected static string[] Names<T>()
		{
			return Enum.GetNames(typeof(T));
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
