// Stand-in for the platform's owners of custom string dictionaries.
namespace ZalleRo.AppFramework.CustomResources
{
	public enum DictionaryOwner
	{
		Auto,
		Chinook,
		Client,
		Customer,
		Default,
		Device,
		Dictionary_StringTable,
		Elroto,
		Facade,
		Family,
		Fitter,
		FittingApplication,
		Generic,
		HearingInstrumentModel,
		Manufacturer,
		MirageCustomizing,
		NameUpdated,
		Noah,
		NoahCustom,
		Patient,
		Program,
		ProgramManager,
		REMOTECONTROL,
		ReportText,
		StringResourcesFitting,
		Target,
		User,
	}
}
