// Stand-in for the platform's session that writes the client's accessory configurations to connected accessories.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ISaveAccessoriesSession
	{
		IList<ISaveConnectedAccessoryResult> SaveResults { get; }
		void SaveAllConnectedAccessories(bool continueOnError, int timeoutMilliseconds);
	}
}
