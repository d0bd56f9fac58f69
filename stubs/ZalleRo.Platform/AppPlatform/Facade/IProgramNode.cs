// Stand-in for the platform's program of a fitting: its program item and the feature values of the program.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IProgramNode : IFeatureAccess
	{
		ushort ProgramID { get; }
		Side Side { get; }
		IProgramItem ProgramItem { get; }
		FittingStrategyType FittingStrategy { get; }
		FrCParameter TargetFrequencyCompression { get; }
		IFrequencyResponse ModificationShapeMpo { get; }
		IInputSelection InputSelection { get; }
		IMFTInterface MFTInterface { get; }
		ISoundTypeTuning STTInterface { get; }
		IAutomaticFineTuning AFTInterface { get; }
		IProgram Program { get; }
		FrequencyResponse DeltaFineTuningGainIOShape { get; }
		FrequencyResponse DeltaFineTuningMpo { get; }
		FrequencyResponse DeltaFineTuningExpansionIOShape { get; }
		void ApplyDeltaFineTuning(FrequencyResponse expansionShape, FrequencyResponse gainShape, FrequencyResponse mpo);
		void ApplyChanges();
		bool IsFeatureAvailable(Type featureType);
		IHIFeature GetFeature(Type featureType);
		IValueRange GetFeatureParamDynamicRange(Type featureType, string paramName);
		IFrequencySliceValueRange[] GetFrequencySliceValueRanges();
		ITwoAssociationArray[] GetCurves(CurveArgs curveArgs);
		void ApplyRealEarTarget();
		void ApplyRealEarTarget(FrequencyResponse realEarInsertionGain, FormulaID formula);
		void ResetFineTuning();
		void DumpDisplayIOShape(string fileName);
		/// <summary>Dumps the displayed IO shape to a file named after the program in the temporary folder.</summary>
		void DumpDisplayIOShape();
		void RunAutomatedMFTModifierTests(string testFile);
		void RunAutomatedSTTModifierTests(string testFile);
		void RunAutomatedAFTModifierTests(string testFile);
		void RunCurveDisplayTests(string fileName);
	}
}
