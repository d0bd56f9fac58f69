// Stand-in for the buttons of the Noah (HIMSA) module frame; the German names are those of the
// German Noah frame for the same buttons.
namespace ZalleRo.AppPlatform.NoahIntegration
{
	public enum HIMSAButton : short
	{
		Client = 1,
		Audiogram = 2,
		Manufacturer = 3,
		Measurement = 4,
		HearingAidAssessment = 5,
		Journal = 6,
		HOMElink = 7,
		btSave = 8,
		btExit = 9,
		Save = btSave,
		Exit = btExit,
		AktuellerClient = Client,
		AktuellerAudiogramm = Audiogram,
		Hersteller = Manufacturer,
		Messplatz = Measurement,
		EinstaErgebnisse = HearingAidAssessment,
		BeendenSFO = btExit
	}
}
