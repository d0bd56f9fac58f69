// Stand-in for the platform's workflow context of a facade operation.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IWorkflowContext
	{
		/// <summary>The sides the workflow was prepared for.</summary>
		Side ContextSide { get; }
		BiResult Result { get; }
		bool IsCancelled { get; }
		bool IgnoreUnMute { get; set; }
		void SetCancelled(bool cancelled);
		void RememberProblem(Exception problem, Side side);

		/// <summary>The sides of the given ones that have no problem yet.</summary>
		Side RemainingSides(Side sides);
		bool HasRemainingSides(Side sides);
		void ThrowExceptionIfNoRemainingSides(Side sides);
		void ThrowExceptionIfAnyProblem(Side sides);
		IWorkflowContext CloneContext();
	}
}
