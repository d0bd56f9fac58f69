// Stand-in for the platform's product data of one hearing instrument model, kept in memory.
using System.Collections.Generic;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial class HiSelectionInfo : IHiSelectionInfo
	{
		private readonly HashSet<SelectionFeatureInfo> _features;

		public HiSelectionInfo(string productId, string modelName, FamilyInfo family, Style style, HiCategory category, int displayRanking, SelectionFeatureInfo[] features)
		{
			ProductID = productId;
			HIID = productId;
			ModelName = modelName;
			Family = family;
			Style = style;
			Category = category;
			DisplayRanking = displayRanking;
			SAPPartNumber = "SAP-" + productId;
			IsHISupportedInFENTANIX = true;
			_features = new HashSet<SelectionFeatureInfo>(features);
		}

		public string ProductID { get; private set; }
		public string HIID { get; private set; }
		public string ModelName { get; private set; }
		public FamilyInfo Family { get; private set; }
		public Style Style { get; private set; }
		public HiCategory Category { get; private set; }
		public Qualification Qualification { get; set; }
		public int DisplayRanking { get; private set; }
		public string SAPPartNumber { get; private set; }
		public bool IsHISupportedInFENTANIX { get; set; }
		/// <summary>The newest firmware version that the software holds for the model.</summary>
		public string NewestFirmwareVersion { get; set; }

		public bool HasFeature(SelectionFeatureInfo feature)
		{
			return _features.Contains(feature);
		}

		public IEnumerable<SelectionFeatureInfo> Features
		{
			get { return _features; }
		}

		public AcousticalCouplingParametersInfo AcousticalCouplingParametersInfo { get; set; }

		public IEnumValueRange Colors { get; set; }
		public IEnumValueRange BatterySizes { get; set; }
		public IEnumValueRange RemoteControls { get; set; }
		public IEnumValueRange RemoteControlsHiban { get; set; }
		public IEnumValueRange FMTransmitters { get; set; }
		public IEnumValueRange FMReceivers { get; set; }
		public IEnumValueRange BridgesHiban { get; set; }
		public IEnumValueRange AccessoriesHiban { get; set; }

		public ITwoAssociationArray MinHL { get; set; }
		public ITwoAssociationArray MaxHL { get; set; }
		public ITwoAssociationArray MinFittingCurve { get; set; }
		public ITwoAssociationArray MaxFittingCurve { get; set; }

		public short[] MPO2CC { get; set; }
		public short[] MPORealEar { get; set; }
		public short[] Gain2CC { get; set; }
		public short[] GainRealEar { get; set; }
	}
}
