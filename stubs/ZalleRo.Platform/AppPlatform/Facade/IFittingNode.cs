// Stand-in for the platform's fitting of one side (or both): the selected instrument's programs and features.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IFittingNode : IFitting
	{
		Side Side { get; }
		/// <summary>The fitting of one ear.</summary>
		IFittingNode this[Side side] { get; }
		bool IsReceiverSelectedByFactoryTuning();
		bool IsFittingDeviceConnected();
		ComposedHiid ComposedHiid { get; }
		bool IsBinaural { get; }
		bool IsDirty { get; }
		ushort ActiveProgramId { get; set; }
		ushort BaseProgramId { get; }
		IProgramNode BaseProgramNode { get; }
		IProgramNode[] ProgramNodes { get; }
		ProgramCouplingType FineTuningProgramCouplingType { get; set; }
		bool ExtendedRangeEnabled { get; set; }
		bool IsInExtendedRange { get; }
		bool HasEasyTC { get; }
		bool HasFM { get; }
		bool HasTCoil { get; }
		bool HasRemoteControl { get; }
		bool HasPairingId { get; }
		byte PairingIdHiClass { get; }
		int PairingIdNetworkId { get; set; }
		bool IsFrCEnabled { get; }
		bool IsFrequencyCompressionSupported { get; }
		bool? AutoPilotHasAudibilitySetting { get; set; }
		event MPOChangedDelegate MPOChangedCallback;
		IDataLoggingProvider DataLoggingInterface { get; }
		void UpdateDataLoggingHistory(IDataLoggingProvider provider);
		IProgramNode GetProgramNode(ushort programId);
		IProgramNode GetProgramNode(int programId);
		ushort[] GetProgramIDs(ProgramCategory category);
		ushort[] GetProgramsIDsCoupledFeature(Type featureType);
		List<ushort> GetProgramsIDsCoupledMpo();
		bool IsFeatureAvailable(Type featureType);
		/// <summary>True when the instrument was last written by an application older than the version.</summary>
		bool IsHiFittedWithOldAppVersion(ZalleRo.AppFramework.Utils.CommonTools.VersionInt version);
		IHIFeature GetFeature(Type featureType);
		bool IsFeatureSupported(string featureTag);
		IHIFeature AddFeature(string featureTag);
		void RemoveFeature(IHIFeature feature);
		bool GetHasTuning(TuningType tuningType);
		IInSituNode GetInSituNode();
		Vent GetAcousticOptimizedVent();
		Vent GetAcousticOptimizedVentForFittingAOV(VentCategory category, double aovMass);
		void CalculateAndSetAcousticAckEqualizer();
		void CalculateAndSetAcousticAckEqualizer(ushort programId);
		void ApplyChanges();
		void AudiogramChanged();
		void ResetActualModifier();
		void ResetFineTuning();
		void RebootHI(bool restoreMeasurementSettings);
		void ReconfigureHipVersion(string hiid, string[] options);
		void StartTalkToEndUser(ref IWorkflowContext workflowContext);
		void DumpFeatures(string fileName, bool append, string historyFileName);
		void DumpFeedbackMeasurement(string fileName);
		string[] GetExportList(ExportType exportType);
	}
}
