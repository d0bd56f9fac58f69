// Stand-in for the platform's vent categories; flags, as a vent and a coupling may belong to several.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	[Flags]
	public enum VentCategory
	{
		Undefined = 0,
		None = 0,
		aeCat_Unknown = 0,
		Closed = 0x1,
		ClosedFitting = 0x2,
		Open = 0x4,
		Vent = 0x8,
		Dome = 0x10,
		Shell = 0x20,
		ShellWithVent = 0x40,
		ShellWithoutVent = 0x80,
		Slim = 0x100,
		Thin = 0x200,
		RitEar = 0x400,
		RitThn = 0x800,
		ConvHsg = 0x1000,
		AoV = 0x2000,
		aeCat_AOV = 0x2000,
		AovDefault = 0x2000,
		AoVSlim = 0x4000,
		AovSlim = 0x4000,
		aeCat_AOV_Slim = 0x4000,
		AovSlimMono = 0x8000,
		AoVXRec = 0x10000,
		AovXRec = 0x10000,
		aeCat_AOV_XRec = 0x10000,
	}
}
