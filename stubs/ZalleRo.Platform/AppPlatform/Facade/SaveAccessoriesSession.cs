// Stand-in for the platform's session that writes the client's accessory configurations to the accessories
// connected to the simulated accessory interface; each accessory is handled once per session.
using System.Collections.Generic;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public class SaveAccessoriesSession : ISaveAccessoriesSession
	{
		private readonly AccessoryManagerNode _manager;
		private readonly List<ISaveConnectedAccessoryResult> _results = new List<ISaveConnectedAccessoryResult>();
		private readonly HashSet<string> _handled = new HashSet<string>();

		public SaveAccessoriesSession(AccessoryManagerNode manager)
		{
			_manager = manager;
		}

		public IList<ISaveConnectedAccessoryResult> SaveResults { get { return _results; } }

		public void SaveAllConnectedAccessories(bool continueOnError, int timeoutMilliseconds)
		{
			foreach (AcPAccessory connected in new List<AcPAccessory>(SimulatedAccessoryInterface.Connected)) {
				AcPAccessoryLinkId link = new AcPAccessoryLinkId(connected.TypeId);
				if (!_handled.Add(link.UniqueId))
					continue;
				_results.Add(new SaveConnectedAccessoryResult(_manager, connected, connected.TypeId, _manager.SaveToConnected(connected)));
			}
		}
	}
}
