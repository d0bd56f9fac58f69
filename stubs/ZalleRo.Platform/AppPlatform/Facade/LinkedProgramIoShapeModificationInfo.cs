// Stand-in for the platform's change of the maximum output that a coupled program took over.
namespace ZalleRo.AppPlatform.Facade
{
	public struct LinkedProgramIoShapeModificationInfo
	{
		public LinkedProgramIoShapeModificationInfo(ushort programId, double lowerFrequencyBound, double upperFrequencyBound, double steps)
		{
			ProgramId = programId;
			LowerFrequencyBound = lowerFrequencyBound;
			UpperFrequencyBound = upperFrequencyBound;
			Steps = steps;
		}

		public ushort ProgramId { get; private set; }
		public double LowerFrequencyBound { get; private set; }
		public double UpperFrequencyBound { get; private set; }
		/// <summary>The change in dB.</summary>
		public double Steps { get; private set; }
	}
}
