// Stand-in for the exception that carries the per-side result of a failed business operation.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class BiException : ChinookBaseException
	{
		public BiException(BiResult result)
			: base("Msg.OperationFailed")
		{
			Result = result;
		}

		/// <summary>The problem of the sides as a result.</summary>
		public BiException(System.Exception problem, Side side)
			: base(problem != null ? problem.Message : "Msg.OperationFailed", problem)
		{
			Result = new BiResult(side);
			foreach (Side s in side)
				Result.ex[s] = problem;
		}

		public BiResult Result { get; private set; }
	}
}
