// Stand-in for the platform's result of a detection: per side, what was found on the programming interface.
using System;
using System.Collections;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class DetectionResult
	{
		public DetectionResult(Side side)
		{
			Side = side;
			HIID = new string[2];
			HILabel = new string[2];
			HiName = new string[2];
			HiProductID = new string[2];
			SerialNumber = new string[2];
			ComposedHiid = new ComposedHiid[2];
			DetectInfos = new IDetectInfo[2];
			DetailedException = new Exception[2];
			DetailedSituationID = new DetailedSituation[2];
			Info = new ArrayList[] { new ArrayList(), new ArrayList() };
			IsUpgradeMandatory = new bool[2];
			IsUpgradeRecommended = new bool[2];
			SituationID = DetectSituation.DetectNotSet;
			Action = DetectAction.None;
		}

		public Side Side { get; set; }
		public FittingDevice Device { get; set; }
		public FittingDevice LastDevice { get; set; }
		public DetectSituation SituationID { get; set; }
		public DetectAction Action { get; set; }
		public string[] HIID { get; private set; }
		public string[] HILabel { get; private set; }
		public string[] HiName { get; private set; }
		public string[] HiProductID { get; private set; }
		public string[] SerialNumber { get; private set; }
		public ComposedHiid[] ComposedHiid { get; private set; }
		public IDetectInfo[] DetectInfos { get; private set; }
		public Exception[] DetailedException { get; private set; }
		public DetailedSituation[] DetailedSituationID { get; private set; }
		public ArrayList[] Info { get; private set; }
		public bool[] IsUpgradeMandatory { get; private set; }
		public bool[] IsUpgradeRecommended { get; private set; }
		public bool IsAvailableDataLoggingValid { get; set; }
		public IDetectInfoCollection DetectInfoCollection { get; set; }

		public IDetectInfoCollection DetectInfoList
		{
			get { return DetectInfoCollection; }
		}

		public bool UpgradeMandatory()
		{
			return IsUpgradeMandatory[0] || IsUpgradeMandatory[1];
		}

		public bool UpgradeRecommended()
		{
			return IsUpgradeRecommended[0] || IsUpgradeRecommended[1];
		}
	}
}
