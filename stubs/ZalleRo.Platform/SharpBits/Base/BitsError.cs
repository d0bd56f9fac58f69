// Stand-in for the error of a background transfer job.
namespace SharpBits.Base
{
	public class BitsError
	{
		internal BitsError(ErrorContext errorContext, int errorCode, string description, string contextDescription)
		{
			ErrorContext = errorContext;
			ErrorCode = errorCode;
			Description = description;
			ContextDescription = contextDescription;
		}

		public ErrorContext ErrorContext { get; }
		public int ErrorCode { get; }
		public string Description { get; }
		public string ContextDescription { get; }
	}
}
