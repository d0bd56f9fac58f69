// Stand-in for the platform's fitting of both ears (the current fitting for Side.Both when both ears are fitted): its
// side is Both; it reads the left ear's fitting, and sets values, applies and writes changes on both ears' fittings.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class BinauralFittingNode : IFittingNode, IFeatureAccess
	{
		private readonly FittingNode _left;
		private readonly FittingNode _right;

		public BinauralFittingNode(FittingNode left, FittingNode right)
		{
			_left = left;
			_right = right;
		}

		private void Each(Action<FittingNode> action)
		{
			action(_left);
			action(_right);
		}

		public Side Side { get { return Side.Both; } }

		public IFittingNode this[Side side]
		{
			get
			{
				if (side == Side.Both) return this;
				return side == Side.Left ? _left : side == Side.Right ? _right : null;
			}
		}

		public bool HasExtendedRange { get { return _left.HasExtendedRange; } }
		public bool IsReceiverSelectedByFactoryTuning() { return _left.IsReceiverSelectedByFactoryTuning(); }
		public bool IsFittingDeviceConnected() { return _left.IsFittingDeviceConnected(); }
		public ComposedHiid ComposedHiid { get { return _left.ComposedHiid; } }
		public bool IsBinaural { get { return true; } }
		public bool IsDirty { get { return _left.IsDirty || _right.IsDirty; } }
		public ushort ActiveProgramId { get { return _left.ActiveProgramId; } set { Each(f => f.ActiveProgramId = value); } }
		public ushort BaseProgramId { get { return _left.BaseProgramId; } }
		public IProgramNode BaseProgramNode { get { return _left.BaseProgramNode; } }
		public IProgramNode[] ProgramNodes { get { return _left.ProgramNodes; } }
		public ProgramCouplingType FineTuningProgramCouplingType { get { return _left.FineTuningProgramCouplingType; } set { Each(f => f.FineTuningProgramCouplingType = value); } }
		public bool ExtendedRangeEnabled { get { return _left.ExtendedRangeEnabled; } set { Each(f => f.ExtendedRangeEnabled = value); } }
		public bool IsInExtendedRange { get { return _left.IsInExtendedRange; } }
		public bool HasEasyTC { get { return _left.HasEasyTC; } }
		public bool HasFM { get { return _left.HasFM; } }
		public bool HasTCoil { get { return _left.HasTCoil; } }
		public bool HasRemoteControl { get { return _left.HasRemoteControl; } }
		public bool HasPairingId { get { return _left.HasPairingId; } }
		public byte PairingIdHiClass { get { return _left.PairingIdHiClass; } }
		public int PairingIdNetworkId { get { return _left.PairingIdNetworkId; } set { Each(f => f.PairingIdNetworkId = value); } }
		public bool IsFrCEnabled { get { return _left.IsFrCEnabled; } }
		public bool IsFrequencyCompressionSupported { get { return _left.IsFrequencyCompressionSupported; } }
		public bool? AutoPilotHasAudibilitySetting { get { return _left.AutoPilotHasAudibilitySetting; } set { Each(f => f.AutoPilotHasAudibilitySetting = value); } }

		public event MPOChangedDelegate MPOChangedCallback
		{
			add { Each(f => f.MPOChangedCallback += value); }
			remove { Each(f => f.MPOChangedCallback -= value); }
		}

		/// <summary>Reads the logging of the left ear and applies on each ear's own.</summary>
		public IDataLoggingProvider DataLoggingInterface { get { return new BinauralDataLoggingProvider(_left.DataLoggingInterface, _right.DataLoggingInterface); } }
		public void UpdateDataLoggingHistory(IDataLoggingProvider provider) { Each(f => f.UpdateDataLoggingHistory(f.DataLoggingInterface)); }
		public IProgramNode GetProgramNode(ushort programId) { return _left.GetProgramNode(programId); }
		public IProgramNode GetProgramNode(int programId) { return _left.GetProgramNode(programId); }
		public ushort[] GetProgramIDs(ProgramCategory category) { return _left.GetProgramIDs(category); }
		public ushort[] GetProgramsIDsCoupledFeature(Type featureType) { return _left.GetProgramsIDsCoupledFeature(featureType); }
		public List<ushort> GetProgramsIDsCoupledMpo() { return _left.GetProgramsIDsCoupledMpo(); }
		public bool IsFeatureAvailable(Type featureType) { return _left.IsFeatureAvailable(featureType); }
		public bool IsHiFittedWithOldAppVersion(ZalleRo.AppFramework.Utils.CommonTools.VersionInt version) { return _left.IsHiFittedWithOldAppVersion(version) || _right.IsHiFittedWithOldAppVersion(version); }

		/// <summary>The feature of both ears where each ear has it (read from the left, set on both), else the one ear's.</summary>
		public IHIFeature GetFeature(Type featureType)
		{
			IHIFeature left = _left.GetFeature(featureType);
			IHIFeature right = _right.GetFeature(featureType);
			if (left is HiFeature && right is HiFeature)
				return new HiFeature((HiFeature)left, (HiFeature)right);
			return left ?? right;
		}

		public T GetFeature<T>() where T : class { return GetFeature(typeof(T)) as T; }
		public bool IsFeatureSupported(string featureTag) { return _left.IsFeatureSupported(featureTag); }
		public IHIFeature AddFeature(string featureTag) { return _left.AddFeature(featureTag); }
		public void RemoveFeature(IHIFeature feature) { _left.RemoveFeature(feature); }
		public bool GetHasTuning(TuningType tuningType) { return _left.GetHasTuning(tuningType) || _right.GetHasTuning(tuningType); }
		public IInSituNode GetInSituNode() { return _left.GetInSituNode(); }
		public Vent GetAcousticOptimizedVent() { return _left.GetAcousticOptimizedVent(); }
		public Vent GetAcousticOptimizedVentForFittingAOV(VentCategory category, double aovMass) { return _left.GetAcousticOptimizedVentForFittingAOV(category, aovMass); }
		public void CalculateAndSetAcousticAckEqualizer() { Each(f => f.CalculateAndSetAcousticAckEqualizer()); }
		public void CalculateAndSetAcousticAckEqualizer(ushort programId) { Each(f => f.CalculateAndSetAcousticAckEqualizer(programId)); }
		public void ApplyChanges() { Each(f => f.ApplyChanges()); }
		public void AudiogramChanged() { Each(f => f.AudiogramChanged()); }
		public void ResetActualModifier() { Each(f => f.ResetActualModifier()); }
		public void ResetFineTuning() { Each(f => f.ResetFineTuning()); }
		public void RebootHI(bool restoreMeasurementSettings) { Each(f => f.RebootHI(restoreMeasurementSettings)); }
		public void ReconfigureHipVersion(string hiid, string[] options) { Each(f => f.ReconfigureHipVersion(hiid, options)); }
		public void StartTalkToEndUser(ref IWorkflowContext workflowContext) { _left.StartTalkToEndUser(ref workflowContext); _right.StartTalkToEndUser(ref workflowContext); }
		public void DumpFeatures(string fileName, bool append, string historyFileName) { _left.DumpFeatures(fileName, append, historyFileName); }
		public void DumpFeedbackMeasurement(string fileName) { _left.DumpFeedbackMeasurement(fileName); }
		public string[] GetExportList(ExportType exportType) { return _left.GetExportList(exportType); }
	}
}
