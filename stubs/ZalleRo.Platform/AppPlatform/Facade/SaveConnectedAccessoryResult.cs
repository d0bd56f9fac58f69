// Stand-in for the platform's result of saving the configuration to one connected accessory.
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public class SaveConnectedAccessoryResult : ISaveConnectedAccessoryResult
	{
		private readonly AccessoryManagerNode _manager;
		private readonly AcPAccessory _connected;

		public SaveConnectedAccessoryResult(AccessoryManagerNode manager, AcPAccessory connected, AccTypeVersion typeVersion, SaveConnectedAccessoryResultType resultType)
		{
			_manager = manager;
			_connected = connected;
			Warnings = new System.Collections.Generic.List<Warning>();
			AccTypeVersion = typeVersion;
			ResultType = resultType;
		}

		public AccTypeVersion AccTypeVersion { get; private set; }
		public string SerialNumber { get { return AccTypeVersion.SerialNumber; } }
		public SaveConnectedAccessoryResultType ResultType { get; private set; }
		public AcPFirmwareUpdateRecommendation FirmwareUpdateRecommendation { get { return AccTypeVersion.AcPFirmwareUpdateRecommendation; } }
		public AcPFirmwareUpdateRecommendation UpdateRecommendation { get { return AccTypeVersion.AcPFirmwareUpdateRecommendation; } }
		public bool Considered { get; set; }
		public System.Collections.Generic.IList<Warning> Warnings { get; private set; }

		/// <summary>The key of the result's message (GuiStrings.GetString of a result): its kind.</summary>
		public override string ToString()
		{
			return "Accessories.SaveResult." + ResultType;
		}

		/// <summary>A connected accessory the client has none of yet may be added when the client may have one more of its type.</summary>
		public bool MayAddThisAccessoryType()
		{
			return ResultType == SaveConnectedAccessoryResultType.Unknown && _manager.MayAddAccessory(AccTypeVersion.Type);
		}

		/// <summary>Adds the connected accessory to the client's accessories and writes the configuration to it.</summary>
		public void AddAndSynchonizeAccessory()
		{
			_manager.AddAccessory(AccTypeVersion.Type);
			ResultType = _manager.SaveToConnected(_connected);
		}
	}
}
