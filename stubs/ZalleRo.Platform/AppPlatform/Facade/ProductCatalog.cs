// Stand-in for the platform's product database: a small set of models of this stand-in, built from a
// few figures per model (style, maximum hearing loss, gain). "SIM.BTE.01" is the model that the
// simulated programming interface holds by default.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;
using HiStyle = ZalleRo.AppFramework.BusinessTypes.Style;

namespace ZalleRo.AppPlatform.Facade
{
	public static partial class ProductCatalog
	{
		/// <summary>The firmware version of every model in the catalog.</summary>
		public const string FirmwareVersion = "1.0";

		/// <summary>The newer firmware that the catalog holds for the power models.</summary>
		public const string NewerFirmwareVersion = "1.1";

		/// <summary>The firmware from which the power models take a slim tube on their hook.</summary>
		public const string SlimTubeFirmwareVersion = NewerFirmwareVersion;

		public static readonly double[] Frequencies = { 250, 500, 1000, 2000, 4000, 6000 };

		private static readonly List<HiSelectionInfo> _products = new List<HiSelectionInfo>
		{
			Product("SIM.BTE.01", "Sim BTE", FamilyInfo.Atlanta, HiStyle.BTE, HiCategory.Standard, 10, 90, 55, 125, SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.FM, SelectionFeatureInfo.Remote, SelectionFeatureInfo.HIDiagnostic),
			Product("SIM.BTE.02", "Sim BTE Power", FamilyInfo.Atlanta, HiStyle.Power, HiCategory.Premium, 20, 110, 75, 138, SelectionFeatureInfo.Power, SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.FM, SelectionFeatureInfo.Remote),
			Product("SIM.RIC.01", "Sim RIC", FamilyInfo.Milan, HiStyle.RIC, HiCategory.Premium, 30, 80, 50, 118, SelectionFeatureInfo.ExternalReceiver, SelectionFeatureInfo.OpenDesign, SelectionFeatureInfo.Remote),
			Product("SIM.ITE.01", "Sim ITE", FamilyInfo.Sonic, HiStyle.ITE, HiCategory.Standard, 40, 85, 50, 120, SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.D_Zoom),
			Product("SIM.CIC.01", "Sim CIC", FamilyInfo.Sonic, HiStyle.CIC, HiCategory.Standard, 50, 70, 40, 112),
			Product("SIM.SLIM.01", "Sim Slim", FamilyInfo.Florence, HiStyle.BteSlim, HiCategory.Standard, 60, 70, 45, 115, SelectionFeatureInfo.SlimUnit, SelectionFeatureInfo.OpenDesign),
		};

		private static HiSelectionInfo Product(string productId, string name, FamilyInfo family, HiStyle style, HiCategory category, int ranking,
			double maxLoss, short peakGain, short peakOutput, params SelectionFeatureInfo[] features)
		{
			// Every model is a time-domain instrument (the selection asks for it); models with the instrument
			// diagnostics offer Insight.
			features = features.Concat(new[] { SelectionFeatureInfo.TimeDomain })
				.Concat(features.Contains(SelectionFeatureInfo.HIDiagnostic) ? new[] { SelectionFeatureInfo.SaviaInsight } : new SelectionFeatureInfo[0]).ToArray();
			HiSelectionInfo p = new HiSelectionInfo(productId, name, family, style, category, ranking, features);
			p.NewestFirmwareVersion = style == HiStyle.Power ? NewerFirmwareVersion : FirmwareVersion;
			p.Colors = new EnumValueRange(new[] { "F01", "F03", "F12", "F33" });
			p.BatterySizes = new EnumValueRange(style == HiStyle.Power ? new[] { "675" } : style == HiStyle.CIC ? new[] { "10A" } : new[] { "312", "13" });
			p.RemoteControls = new EnumValueRange(p.HasFeature(SelectionFeatureInfo.Remote) ? new[] { "SoundPilot2" } : new string[0]);
			p.RemoteControlsHiban = new EnumValueRange(p.RemoteControls.Values);
			p.FMTransmitters = new EnumValueRange(p.HasFeature(SelectionFeatureInfo.FM) ? new[] { "FMTransmitter", "SmartLinkSX_Plus", "ZoomLink_Plus" } : new string[0]);
			p.FMReceivers = new EnumValueRange(p.HasFeature(SelectionFeatureInfo.FM) ? new[] { "FMReceiver" } : new string[0]);
			// Only the wireless models (with a remote control) bridge a CommButton and take the wireless accessories.
			p.BridgesHiban = new EnumValueRange(p.HasFeature(SelectionFeatureInfo.Remote) ? new[] { "CommButton" } : new string[0]);
			p.AccessoriesHiban = new EnumValueRange(p.HasFeature(SelectionFeatureInfo.Remote) ? new[] { "MyPilot", "CommButton" } : new string[0]);
			// The loss range: from 0 dB (low tones) up to maxLoss, a little less in the high tones.
			p.MinHL = Curve(f => 0);
			p.MaxHL = Curve(f => maxLoss - (f >= 4000 ? 10 : 0));
			p.MinFittingCurve = Curve(f => 10);
			p.MaxFittingCurve = Curve(f => maxLoss - 5 - (f >= 4000 ? 10 : 0));
			p.Gain2CC = new[] { peakGain, (short)(peakGain - 5) };
			p.GainRealEar = new[] { (short)(peakGain - 5), (short)(peakGain - 10) };
			p.MPO2CC = new[] { peakOutput, (short)(peakOutput - 3) };
			p.MPORealEar = new[] { (short)(peakOutput - 4), (short)(peakOutput - 7) };
			p.AcousticalCouplingParametersInfo = Coupling(style);
			if (family == FamilyInfo.Sonic)
				p.Qualification = Qualification.Standard;
			return p;
		}

		/// <summary>Behind-the-ear models take hooks and tubes, slim ones the slim tube and the standard one (the module's tubing
		/// Standard takes the model's tube other than Slim, and it reads a stored SlimVent as the slim tubing), receiver-in-canal ones
		/// receivers and domes, in-the-ear ones shells; all take the closed and open vents and the multi-vent domes (the
		/// vent kinds of domes), all but the receiver-in-canal ones the vents of shells (the shell kinds).</summary>
		private static AcousticalCouplingParametersInfo Coupling(HiStyle style)
		{
			bool bte = style == HiStyle.BTE || style == HiStyle.Power;
			bool slim = style == HiStyle.BteSlim;
			bool ric = style == HiStyle.RIC;
			AcousticalCouplingParametersInfo info = new AcousticalCouplingParametersInfo();
			info.Vents = new EnumValueRange(new[] { Vent.Closed.ToString(), Vent.Closed_S2.ToString(), Vent.OpenSingle_S3d5.ToString(), Vent.Open.ToString(),
				Vent.OpenMulti_M3d5_2d8.ToString() }.Concat(ric ? new string[0] : new[] { Vent.cShell.ToString(), Vent.M1c.ToString(), Vent.M2.ToString(), Vent.V03.ToString() }));
			info.Tubes = new EnumValueRange(bte ? new[] { Tube.STD.ToString() } : slim ? new[] { Tube.STD.ToString(), Tube.Slim.ToString() } : new[] { Tube.NotAvailable.ToString() });
			info.Hooks = new EnumValueRange(bte ? new[] { Hook.LockIn2.ToString(), Hook.OpenEar.ToString() } : new[] { Hook.NotApplicable.ToString() });
			info.Shells = new EnumValueRange(ric ? new[] { Shell.DomeWithVent.ToString(), Shell.DomeWithoutVent.ToString(), Shell.xRec.ToString() } : bte || slim ? new[] { Shell.DomeWithVent.ToString() } : new[] { Shell.Det.ToString() });
			info.Receivers = new EnumValueRange(ric ? new[] { Receiver.Standard.ToString(), Receiver.Power.ToString() } : new[] { Receiver.NotSet.ToString() });
			return info;
		}

		private static ITwoAssociationArray Curve(Func<double, double> level)
		{
			return new TwoAssociationArray(Frequencies, Frequencies.Select(level).ToArray());
		}

		public static IHiSelectionInfo[] All
		{
			get { return _products.ToArray(); }
		}

		public static IHiSelectionInfo FindByProductId(string productId)
		{
			return _products.FirstOrDefault(p => p.ProductID == productId);
		}

		/// <summary>The newest firmware version of a model (the catalog's firmware for an unknown one).</summary>
		public static string NewestFirmwareVersion(string productId)
		{
			HiSelectionInfo model = FindByProductId(productId) as HiSelectionInfo;
			return model == null ? FirmwareVersion : model.NewestFirmwareVersion;
		}

		/// <summary>True when the instrument of a full id (without a version: the firmware it ships with) takes a slim tube on its hook:
		/// a power model with the firmware that the slim tube needs.</summary>
		public static bool TakesSlimTube(string hiid)
		{
			IHiSelectionInfo model = FindByHiid(hiid);
			if (model == null || model.Style != HiStyle.Power)
				return false;
			string version = ZalleRo.AppFramework.Utils.IdInterpreter.GetVersion(hiid);
			return string.CompareOrdinal(version == string.Empty ? FirmwareVersion : version, SlimTubeFirmwareVersion) >= 0;
		}

		/// <summary>The model of a full instrument id (product id with or without firmware version).</summary>
		public static IHiSelectionInfo FindByHiid(string hiid)
		{
			return FindByProductId(ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(hiid));
		}
	}
}
