// Stand-in for the platform's program manager result codes.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum ProgramManagerErrorCodes
	{
		NoError = 0,
		NO_ERROR = 0,
		OK = 0,
		Success = 0,
		None = 0,
		INVALID_PROG_ITEM,
		NO_PROG_SPACE_AVAILABLE,
		DuplicateError,
		DuplicatedProgram = DuplicateError,
		EasyPhoneCollision,
		MaxNumberProgramsExceeded = NO_PROG_SPACE_AVAILABLE,
		NoMorePrograms = NO_PROG_SPACE_AVAILABLE,
		NoPossibleProgramFound,
		OperationNotPossibleBecauseAlreadySet,
		OperationNotPossibleBecauseOfMemoryRestrictions,
		OutOfDynamicPrograms,
		ProgramAlreadyExists = DuplicateError,
		ProgramInUse,
		ProgramTypeNotPossible,
		ResourceNotAvailable,
	}
}
