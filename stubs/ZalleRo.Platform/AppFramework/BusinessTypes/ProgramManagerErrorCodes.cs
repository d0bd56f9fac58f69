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
		EasyPhoneCollision,
		NoPossibleProgramFound,
		OperationNotPossibleBecauseOfMemoryRestrictions,
		OutOfDynamicPrograms,
		ProgramTypeNotPossible,
		ResourceNotAvailable,
		// Other names that src/ uses for these codes (each program manager screen has its own for a program standing on another
		// slot), listed last so that no code counts on from an alias and takes another's value.
		DuplicatedProgram = DuplicateError,
		MaxNumberProgramsExceeded = NO_PROG_SPACE_AVAILABLE,
		NoMorePrograms = NO_PROG_SPACE_AVAILABLE,
		OperationNotPossibleBecauseAlreadySet = DuplicateError,
		ProgramAlreadyExists = DuplicateError,
		ProgramInUse = DuplicateError,
	}
}
