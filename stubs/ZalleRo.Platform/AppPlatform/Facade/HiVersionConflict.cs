// Stand-in for the platform's conflict of one feature value between a fitting and an instrument version.
namespace ZalleRo.AppPlatform.Facade
{
	public class HiVersionConflict
	{
		public HiVersionConflict(string name, HiVersionConflictSeverity severity, ConflictParam sourceParam)
		{
			Name = name;
			Severity = severity;
			SourceParam = sourceParam;
		}

		public string Name { get; private set; }
		public HiVersionConflictSeverity Severity { get; private set; }
		public ConflictParam SourceParam { get; private set; }
	}
}
