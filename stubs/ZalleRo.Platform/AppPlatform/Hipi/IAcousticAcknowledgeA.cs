// Stand-in for the platform's acoustic acknowledge (beeps) feature.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IAcousticAcknowledgeA : IHIFeature
	{
		IEnumParam Pitch { get; }
		IEnumParam Intensity { get; }
		IParam ActiveEventClasses { get; }
		IParam DemonstrationEvents { get; }
		void SetPitch(string value);
		void SetIntensity(string value);
		void SetActiveEventClasses(IIndexedEnumArray activeEventClasses);
		void Demonstrate(int eventCode);
	}
}
