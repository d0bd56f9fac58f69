// Stand-in for the platform's program item: a program type on a base type, placed on a program slot.
using System.Collections;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class ProgramItem : IProgramItem
	{
		private ProgramTypeBaseType _type;
		private ProgramTypeBaseType _baseType;
		private ushort _programId;

		public ProgramItem() : this(ProgramTypeBaseType.None, ProgramTypeBaseType.None)
		{
		}

		public ProgramItem(ProgramTypeBaseType type, ProgramTypeBaseType baseType)
		{
			_type = type;
			_baseType = baseType;
			ProgramSelector = ProgramSelectorID.SelectorIDUnknown;
			// The platform numbers its Audibility programs: the stand-in's is the first, "1".
			if (type == ProgramTypeBaseType.Audibility)
				Variation = "1";
		}

		public ProgramItem(IProgramItem source) : this(source.Type, source.BaseType)
		{
			ProgramSelector = source.ProgramSelector;
			_programId = source.ProgramId;
			Variation = source.Variation;
		}

		public ProgramTypeBaseType Type { get { return _type; } }
		public ProgramTypeBaseType BaseType { get { return _baseType; } }
		public ProgramSelectorID ProgramSelector { get; set; }
		public ushort ProgramId { get { return _programId; } }
		public string Variation { get; set; }
		public string Name { get { return "ProgramType." + _type + (_baseType != ProgramTypeBaseType.None ? "." + _baseType : string.Empty); } }
		public bool IsNoneProgram { get { return _type == ProgramTypeBaseType.None || _type == ProgramTypeBaseType.Undefined || _type == ProgramTypeBaseType.Unknown || _type == ProgramTypeBaseType.P1NoProgram; } }
		public bool IsAutoPilotProgram { get { return _type == ProgramTypeBaseType.Universal; } }
		public bool IsMuteProgram { get { return _type == ProgramTypeBaseType.Unused; } }

		public void SetProgramId(ushort programId)
		{
			_programId = programId;
		}

		/// <summary>Same type and base type; a free slot (Undefined) is the program lists' empty entry (Unknown).</summary>
		public bool EqualsBasic(IProgramItem other)
		{
			return other != null && (other.Type == _type || IsFree(other.Type) && IsFree(_type)) && other.BaseType == _baseType;
		}

		private static bool IsFree(ProgramTypeBaseType type)
		{
			return type == ProgramTypeBaseType.Undefined || type == ProgramTypeBaseType.Unknown;
		}

		/// <summary>Same type and base type and the same variation.</summary>
		public bool EqualsWithVariation(IProgramItem other)
		{
			return EqualsBasic(other) && other.Variation == Variation;
		}

		public static bool Contains(IList items, IProgramItem item)
		{
			foreach (object o in items) {
				IProgramItem p = o as IProgramItem;
				if (p != null && p.EqualsBasic(item))
					return true;
			}
			return false;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
