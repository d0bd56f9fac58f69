// Stand-in for the platform's session (visit) of the data logging history: the values read at that visit.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public class DataLoggingSession : IDataLoggingSession
	{
		private readonly IDataLoggingData[] _data = new IDataLoggingData[2];

		public DataLoggingSession(DateTime timestamp)
		{
			Timestamp = timestamp;
		}

		public DateTime Timestamp { get; private set; }

		public void SetDataLoggingData(Side side, IDataLoggingData data)
		{
			_data[(int)side] = data;
		}

		public IDataLoggingData GetDataLoggingData(Side side)
		{
			return side == Side.Left || side == Side.Right ? _data[(int)side] : null;
		}
	}
}
