// Stand-in for the platform's sound type tuning of a program: sound types and the modifications per sound type.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public interface ISoundTypeTuning
	{
		ISituationInfoGroup[] SoundTypeGroups { get; }
		ISituationInfo[] SoundTypesListing { get; }
		ISituationInfoGroup[] GetSoundTypeGroups(ProgramTypeBaseType programType);
		ISoundTypeInfoGroup GetSoundTypeSelectionUpdate(ProgramTypeBaseType programType);
		ISituationInfoGroup RestoreSoundTypeItems(string headSituationId);
		ISituationInfoGroup AddSoundTypeGroupItems(string headSituationId, string[] soundTypes, bool markAdded);
		string GetDefaultAudioSample(string situationId, ProgramTypeBaseType programType);
		bool GetAutoProgramSelectionUpdate(string situationId, out ushort[] programIds);
		SoundTypeModificationType[] GetSoundTypeModifications(string situationId, SoundTypeModifierSet modifierSet);
		bool IsSoundTypeModificationPossible(string situationId, SoundTypeModificationType modification);
		void ApplySoundTypeModification(string situationId, SoundTypeModificationType modification, int steps);
		System.Collections.Hashtable GetModificationDescription(string situationId, SoundTypeModificationType modification);
	}
}
