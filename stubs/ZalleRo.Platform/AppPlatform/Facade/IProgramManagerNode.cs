// Stand-in for the platform's program manager: which program sits on which program slot of the instruments.
using System.Collections;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IProgramManagerNode
	{
		int NumberOfDynamicPrograms { get; }
		ProgramSelectorID StartUpProgram { get; set; }
		Side HasProgramToggle { get; }
		Side HasManualToggle { get; }
		Side ManualProgramSide { get; }
		bool HasManualProgramSelected { get; }
		bool HasFMProgramSelected { get; }
		bool HasRemoteControl { get; }
		bool HasClassifier { get; }
		bool IsDirListeningPossible { get; }
		bool OptimizedForRemoteControl { get; set; }
		bool RemoteControlEnabled { get; set; }
		bool LastMuteInToggle { get; set; }
		ArrayList ProgToggleUserSelected { get; }
		string AcousticIntroTiming { get; set; }
		string[] AcousticIntroTimingRange { get; }
		string ClassifierSensitivity { get; set; }
		IProgramItem GetProgramItem(ProgramSelectorID selector);
		IProgramItem GetProgramItemClone(ProgramSelectorID selector);
		IProgramItem[] GetAllProgramItems();
		IProgramItem[] GetAutoPilotProgramItems();
		IProgramItem[] GetAdditionalProgramItems();
		IProgramItem[] GetPossibleProgramItems(ProgramSelectorID selector);
		IProgramItem[] GetPossibleStartUpItems();
		ProgramSelectorID[] GetManualProgramSelectors();
		ProgramSelectorID[] GetPossibleProgramSelectors();
		List<ProgramSelectorID> GetSettableProgramSelectors();
		ProgramSelectorID[] GetProgramSelectorIDs(ushort programId);
		ProgramSelectorID[] GetProgramSelectorIDs(IProgramItem programItem);
		IProgramNode GetProgram(ProgramSelectorID selector);
		IProgramNode GetProgram(ushort programId);
		Side GetProgramItemSide(IProgramItem item);
		bool HasProgramSelector(ProgramSelectorID selector);
		bool IsSelectorEnabled(ProgramSelectorID selector);
		bool IsProgramItemAllowed(ProgramSelectorID selector, IProgramItem item);
		bool IsSwapAllowed(ProgramSelectorID selector1, ProgramSelectorID selector2);
		bool CanMakeZoomControlProgramItemIndependent(ProgramSelectorID selector, IProgramItem item);
		ProgramManagerErrorCodes SetProgramItem(ProgramSelectorID selector, IProgramItem item);
		ProgramManagerErrorCodes SetProgramItem(ProgramSelectorID selector, IProgramItem item, bool keepContent, bool swap);
		ProgramManagerErrorCodes SetProgramItem(ProgramSelectorID selector, IProgramItem item, bool keepContent, bool swap, ref IProgram program);
		void SetNone(ProgramSelectorID selector);
		void SetToDefault(ProgramSelectorID selector);
		void RestoreLastSelectedItem(ProgramSelectorID selector);
		void SwapPrograms(ProgramSelectorID selector1, ProgramSelectorID selector2);
		void ClearManualPrograms();
		void CopyContent(ProgramSelectorID from, ProgramSelectorID to, bool withFineTuning);
		void CopyPrograms(ushort programId, Side copyTo, bool withFeatures);
		void CopyProgramCurves(ushort? programId, Side masterSide);
		bool IsSnifferEnabled(ProgramSelectorID selector);
		void EnableSniffer(ProgramSelectorID selector);
		void DisableSniffer(ProgramSelectorID selector);
		Side GetSnifferSide(ProgramSelectorID selector);
		ICollection GetFittingStrategyValueRange(ProgramSelectorID selector);
		FittingStrategyType GetFittingStrategy(ProgramSelectorID selector);
		void SetFittingStrategy(ProgramSelectorID selector, FittingStrategyType strategy);
		bool HasFittingStrategyChanged();
		bool IsProgramToggleSelected(ProgramSelectorID selector);
		void SetProgramToggle(ProgramSelectorID selector, bool selected);
		List<Side> GetProgramToggleEnabled();
		void SetProgramToggleEnabled(bool enabled);
		RemoteControlType GetRemoteControls();
		void SetRemoteControls(RemoteControlType types, bool apply);
		IIntArray[] GetAcceptedSerialNumbers();
		void SetAcceptedSerialNumbers(IIntArray serialNumbers);
		void ApplyChanges();
		void Reset();
	}
}
