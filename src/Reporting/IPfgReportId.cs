namespace ZalleRo.FittingApp.Fentanix.Reporting
{
	/// <summary>
	/// The module's reports. The upper-case ids are the names that the hearing page
	/// (FormReportingHearing) uses for its reports.
	/// </summary>
	public enum IPfgReportId
	{
		// fitting
		HearingInstrumentAdjustment,
		AnalogInputLevel,
		MuteAndRampParameterSetting,
		Attack_Response_440Hz,
		MISO,
		FittingSummary,
		FormulaSummary,
		HearingAidDAT,
		ConfigurationReport,
		iCOSI_CombinedReport,
		iCOSI_IndividualReport,

		// passport and instructions
		PassportInformation,
		PassportSoftware,
		PassportHardware,
		InstructionsHA,
		BTEParts1,
		BTEParts2,
		BTEParts3,
		InstructionsBattery1,
		InstructionsBattery2,
		InstructionsFM1,
		InstructionsFM2,
		InstructionsFM3,
		InstructionsiCOSI,

		// care
		CareCleaningChecksDrying,
		CareClearTubingCleaning,
		CareClearTubingChanging,
		CareDomeReceiver,

		// sound recover
		SoundRecoverTreatment,
		SoundRecoverSetting,
		SoundRecoverTrainingHA,

		// junior
		JuniorChildHearingDevelopmentFor0_12Months,
		JuniorChildHearingDevelopmentFor12_24Months,
		JuniorChildHearingDevelopmentFor24_36Months,
		JuniorChildHearingDevelopmentFor36_48Months,
		JuniorChildHearingDevelopmentFor48_60Months,
		JuniorPlayRecordingBeads,
		JuniorPlayRecordingSound,
		JuniorPlayRecordingSentence,
		FamilyDiary,
		ElrotoNatureSounds,

		// hearing page
		REPORT_PASSPORT,
		REPORT_IMPORTANT_INFORMATION,
		REPORT_BTE_BATTERY_INSTRUCTION,
		REPORT_BATTERY_INSTRUCTIONS,
		REPORT_ACCESSORIES,
		REPORT_POSITION_BTE,
		REPORT_POSITION_BTE_GUIDELINES,
		REPORT_FM_OPERATION_INSTRUCTION,
		CONFIRMATION_OF_DELIVERY,
		REPORT_FIT_TO_SR,
		REPORT_PATIENT_GUIDE,
		REPORT_SPEECH_SCORE,
		REPORT_PERSONAL_CARE,
		REPORT_ACCESSORIES_GUIDE
	}
}
