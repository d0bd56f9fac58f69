// Stand-in for the owners of the customisable string dictionaries.
namespace ZalleRo.AppFramework.CustomResources
{
	public enum DictionaryOwner
	{
		Auto,
		Default,
		Dictionary,
		Generic,
		Chinook,
		Elroto,
		Facade,
		FittingApplication,
		StringResourcesFitting,
		Manufacturer,
		Family,
		HearingInstrumentModel,
		Device,
		Program,
		ProgramManager,
		REMOTECONTROL,
		Target,
		Noah,
		NoahCustom,
		MirageCustomizing,
		Customer,
		Fitter,
		User,
		Client,
		Patient,
		ReportText,
		NameUpdated
	}
}
