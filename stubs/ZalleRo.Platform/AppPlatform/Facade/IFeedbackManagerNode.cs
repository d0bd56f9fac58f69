// Stand-in for the platform's feedback manager of a fitting: feedback test and feedback threshold.
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IFeedbackManagerNode
	{
		FrequencyResponse FeedbackThreshold { get; }
		IEnumParam FeedbackThresholdOrigin { get; }
		bool IsEnvironmentNoiseTooLoud { get; }
		bool IsFeedbackCancellerEnabled { get; }
		bool IsFeedbackTestIncomplete { get; }
		bool IsFeedbackTestValid { get; }
		bool IsFeedbackThresholdApplied { get; }
		bool IsFeedbackThresholdMeasured { get; }
		bool IsFeedbackThresholdMeasuredInExtendedRange { get; }
		event StatusEventHandler OnStatus;
		void Initialize();
		void StartFeedbackTest(bool newStrategy);
		void StopFeedbackTest();
		void SetFeedbackThreshold(ITwoAssociationArray curve, FBThresholdType origin);
		void SetCurrentFeedbackThreshold();
		void ResetFeedbackThreshold(bool estimated);
		void RestoreInitialValues();
		void SetFeedbackCancellerEnable(bool enable);
		bool SupportsEstimatedFeedbackThresholds();
		void CheckForApplyEstimatedFBThreshold(bool featureOn, bool isFirstSide);
		bool IsFeedbackMeasureRecommended(SeverityFBMeasureRecommendation severity);
	}
}
