// Stand-in for the root of the platform's business facade: it hands out the nodes.
// Client side here; the instrument side adds its nodes in its own part.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IFacadeRoot : IExceptionProcessing
	{
		IContextNode GetContextNode();
		IPatientNode GetPatientNode();
		IHistoryNode GetHistoryNode();
		ISelectionNode GetSelectionNode();
		IPreferencesNode GetPreferencesNode();
		IFittingFormulaNode GetFittingFormulaNode();
		IResourceProviderNode GetResourceProviderNode();

		/// <summary>Starts a command: the changes until it is disposed form one undoable step; a command that is not
		/// silent is reported to the GUI when it ends.</summary>
		ICommandCaller Command(Command key, Side side, bool silent);
		ICommandCaller Command(Command key, Side side);
		ICommandCaller Command(ZalleRo.AppPlatform.GuiFramework.CommandKey key, Side side, bool silent);
		ICommandCaller CommandNoEnclosingTransaction(Command key, Side side, bool silent);

		/// <summary>The outermost command in progress, ExpectNothing when there is none.</summary>
		Command ActiveCommand { get; }

		/// <summary>Keeps the GUI snapshots of the commands done until disposed together, as one undo step.</summary>
		System.IDisposable TakeSnapshots(Command key);

		/// <summary>Prepares a workflow on the sides (instrument checks before the task group runs).</summary>
		IWorkflowContext PrepareWorkflow(TaskGroupDefinition taskGroup, Side sides, bool showWarnings, bool doUpdate);

		/// <summary>Raised for what the business workflow reports to or asks of the GUI.</summary>
		event WorkflowDelegate OnWorkflowEvent;

		/// <summary>Raised for the workflow events of the tools (fitting device, firmware).</summary>
		event WorkflowDelegate OnWorkflowToolEvent;

		/// <summary>Raises a workflow event to the GUI's handlers.</summary>
		void FireEvent(object sender, WorkflowEventArgs e);

		/// <summary>Tells the facade which command the next changes on the sides belong to.</summary>
		void SetFlags(Command key, Side side);
	}
}
