// Stand-in for the platform's workflow context: the sides of a facade operation and the problems met on them.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class WorkflowContext : IWorkflowContext
	{
		private BiResult _result;

		public WorkflowContext(TaskGroupDefinition taskGroup, Side side)
		{
			TaskGroup = taskGroup;
			ContextSide = side;
			_result = new BiResult(side);
		}

		public TaskGroupDefinition TaskGroup { get; private set; }
		public Side ContextSide { get; private set; }
		public bool IgnoreUnMute { get; set; }

		public BiResult Result
		{
			get { return _result; }
		}

		public bool IsCancelled
		{
			get { return _result.IsCancelled; }
		}

		public void SetCancelled(bool cancelled)
		{
			_result.SetCancelled(cancelled);
		}

		public void RememberProblem(Exception problem, Side side)
		{
			foreach (Side s in side)
				_result.ex[s] = problem;
		}

		public Side RemainingSides(Side sides)
		{
			if (IsCancelled)
				return Side.NotSet;
			Side remaining = Side.NotSet;
			foreach (Side s in sides & ContextSide)
				if (_result.ex[s] == null)
					remaining = remaining | s;
			return remaining;
		}

		public bool HasRemainingSides(Side sides)
		{
			return RemainingSides(sides) != Side.NotSet;
		}

		public void ThrowExceptionIfNoRemainingSides(Side sides)
		{
			if (!HasRemainingSides(sides))
				throw new BiException(_result);
		}

		public void ThrowExceptionIfAnyProblem(Side sides)
		{
			if (IsCancelled || _result.HasProblem(sides))
				throw new BiException(_result);
		}

		public IWorkflowContext CloneContext()
		{
			WorkflowContext copy = (WorkflowContext)MemberwiseClone();
			copy._result = new BiResult(ContextSide);
			Array.Copy(_result.ex, copy._result.ex, _result.ex.Length);
			copy._result.SetCancelled(_result.IsCancelled);
			return copy;
		}
	}
}
