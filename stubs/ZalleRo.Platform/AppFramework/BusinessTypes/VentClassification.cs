// Stand-in for the platform's classification of vents into categories, by a table of this stand-in: closed
// vents and caps are closed, the single and multi vents of domes are domes (the vent kinds), the shell vents are
// shell vents; the multi vents are also acoustically optimized for slim tubes, the small closed vents for external
// receivers. A coupling is of the conventional housing; a slim tube or an external receiver has its own, a
// receiver in the canal adds its own. A category names kinds of vent, couplings, or both: a coupling takes every vent of
// the model (an acoustically optimized category only its own), a kind only the vents of that kind, so that a coupling
// with a kind lists the coupling's vents of that kind, and the domes and the shells' vents are apart.
using System;
using System.Collections.Generic;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class VentClassification
	{
		private readonly IEnumValueRange _vents;

		public VentClassification(IEnumValueRange vents)
		{
			_vents = vents;
		}

		public static VentCategory GetVentCategory(Vent vent, Receiver receiver)
		{
			string name = vent.ToString();
			VentCategory category = VentCategory.Undefined;
			if (name.StartsWith("Closed") || vent == Vent.Cap)
				category |= VentCategory.Closed | VentCategory.ClosedFitting;
			if (name.StartsWith("Closed_S"))
				category |= VentCategory.AovXRec;
			if (vent == Vent.Open || vent == Vent.OP1)
				category |= VentCategory.Open;
			if (name.StartsWith("OpenSingle") || name.StartsWith("OpenMulti"))
				category |= VentCategory.Dome | VentCategory.Open | VentCategory.Vent;
			if (name.StartsWith("OpenMulti"))
				category |= VentCategory.AovSlim | VentCategory.Slim;
			if (vent == Vent.cShell || vent == Vent.M1c || vent == Vent.M2 || vent == Vent.X2 || vent == Vent.V03 || vent == Vent.VL1 || vent == Vent.UVL)
				category |= VentCategory.Shell | VentCategory.ShellWithVent;
			if (receiver == Receiver.RIC_XP || receiver == Receiver.Power)
				category |= VentCategory.RitEar;
			return category;
		}

		public static VentCategory GetVentCategory(bool isSlimTube, bool isXRec, bool isRic, Receiver receiver)
		{
			VentCategory category = VentCategory.ConvHsg;
			if (isSlimTube)
				category = VentCategory.Slim | VentCategory.AovSlim;
			if (isXRec)
				category = VentCategory.AovXRec;
			if (isRic)
				category |= VentCategory.RitEar;
			return category;
		}

		/// <summary>The kinds of vent; the other bits are couplings or acoustically optimized categories.</summary>
		private const VentCategory Kinds = VentCategory.Closed | VentCategory.ClosedFitting | VentCategory.Open | VentCategory.Vent
			| VentCategory.Dome | VentCategory.Shell | VentCategory.ShellWithVent | VentCategory.ShellWithoutVent;

		/// <summary>The couplings, which take every vent of the model.</summary>
		private const VentCategory Couplings = VentCategory.ConvHsg | VentCategory.Slim | VentCategory.Thin | VentCategory.RitEar | VentCategory.RitThn;

		/// <summary>True when the vent is of one of the category's kinds (if it names any) and fits one of its couplings (if it names any).</summary>
		public static bool IsVentInSortedVentCategory(Vent vent, VentCategory category)
		{
			VentCategory own = GetVentCategory(vent, Receiver.Invalid), kinds = category & Kinds, couplings = category & ~Kinds;
			return (kinds == 0 || (own & kinds) != 0) && (couplings == 0 || (couplings & Couplings) != 0 || (own & couplings) != 0);
		}

		/// <summary>The vents of the range in that category, in the order of the vent table.</summary>
		public IEnumValueRange GetSortedVentValueRange(VentCategory category)
		{
			List<Vent> vents = new List<Vent>();
			foreach (string name in _vents.Values) {
				Vent vent;
				if (Enum.TryParse(name, out vent) && IsVentInSortedVentCategory(vent, category))
					vents.Add(vent);
			}
			vents.Sort();
			EnumValueRange range = new EnumValueRange();
			foreach (Vent vent in vents)
				range.Add(vent.ToString(), _vents.GetByte(vent.ToString()));
			return range;
		}
	}
}
