// Stand-in for the result of a business operation on the sides: the problem of each side, if any.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class BiResult
	{
		public enum Situation
		{
			NotSet,
			Success,
			Warning,
			Error,
			Cancelled
		}

		/// <summary>A result of no operation.</summary>
		public static BiResult NotSet
		{
			get { return new BiResult(AppFramework.Side.NotSet); }
		}

		/// <summary>The problem of each side ([0] left, [1] right), null when there is none.</summary>
		public readonly Exception[] ex = new Exception[2];

		/// <summary>The warning of each side (a problem that did not stop the operation), null when there is none.</summary>
		public readonly Warning[] Warning = new Warning[2];

		public BiResult()
			: this(AppFramework.Side.Both)
		{
		}

		public BiResult(Side side)
		{
			Side = side;
		}

		public Side Side { get; set; }
		public bool IsCancelled { get; private set; }

		public Situation SituationID
		{
			get
			{
				if (IsCancelled) return Situation.Cancelled;
				if (Side == AppFramework.Side.NotSet) return Situation.NotSet;
				foreach (Side s in Side)
					if (ex[s] != null) return Situation.Error;
				return Situation.Success;
			}
		}

		public bool HasProblem(Side side)
		{
			foreach (Side s in side)
				if (ex[s] != null)
					return true;
			return false;
		}

		public bool IsCancelledOrHasProblem(Side side)
		{
			return IsCancelled || HasProblem(side);
		}

		/// <summary>Takes the sides, problems and cancellation of a read result.</summary>
		public void ConfigureFrom(ReadNvmResult readResult)
		{
			Side = readResult.Side;
			for (int i = 0; i < ex.Length; i++)
				ex[i] = readResult.Exception[i];
			IsCancelled = readResult.IsCancelled;
		}

		public void SetCancelled(bool cancelled)
		{
			IsCancelled = cancelled;
		}
	}
}
