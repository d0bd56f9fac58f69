// Stand-in for the platform's business facade: one in-memory instance holds the client store and the nodes.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class FacadeRoot : IFacadeRoot, IExceptionProcessingEx
	{
		private readonly PatientStore _store = new PatientStore(PatientStore.DefaultFileName);
		private readonly ContextNode _contextNode = new ContextNode();
		private readonly PatientNode _patientNode;
		private readonly HistoryNode _historyNode;
		private readonly SelectionNode _selectionNode = new SelectionNode();
		private readonly PreferencesNode _preferencesNode;
		private readonly FittingFormulaNode _fittingFormulaNode = new FittingFormulaNode();
		private readonly ResourceProviderNode _resourceProviderNode = new ResourceProviderNode();

		public FacadeRoot()
		{
			_historyNode = new HistoryNode(this);
			_patientNode = new PatientNode(this);
			_preferencesNode = new PreferencesNode(this);
			HiNode.SelectionInfoLookup = ProductCatalog.FindByHiid;
			InitParts();
		}

		/// <summary>Lets the other parts of the facade create their nodes.</summary>
		partial void InitParts();

		public PatientStore Store
		{
			get { return _store; }
		}

		public PatientNode PatientNodeImpl
		{
			get { return _patientNode; }
		}

		public HistoryNode HistoryNodeImpl
		{
			get { return _historyNode; }
		}

		public bool IsUnderNoah
		{
			get
			{
				ChinookLauncherType launcher = _contextNode.GetEnvironment().LauncherType;
				return launcher == ChinookLauncherType.Noah2 || launcher == ChinookLauncherType.Noah3;
			}
		}

		public IContextNode GetContextNode()
		{
			return _contextNode;
		}

		public IPatientNode GetPatientNode()
		{
			return _patientNode;
		}

		public IHistoryNode GetHistoryNode()
		{
			return _historyNode;
		}

		public IPreferencesNode GetPreferencesNode()
		{
			return _preferencesNode;
		}

		public IFittingFormulaNode GetFittingFormulaNode()
		{
			return _fittingFormulaNode;
		}

		public IResourceProviderNode GetResourceProviderNode()
		{
			return _resourceProviderNode;
		}

		public ISelectionNode GetSelectionNode()
		{
			return _selectionNode;
		}

		#region commands

		private CommandScope _activeScope;

		public ICommandCaller Command(Command key, Side side, bool silent)
		{
			_activeScope = new CommandScope(this, _activeScope, key, side, silent);
			return _activeScope;
		}

		public ICommandCaller Command(Command key, Side side)
		{
			return Command(key, side, false);
		}

		/// <summary>The command of a key named after a facade command.</summary>
		public ICommandCaller Command(ZalleRo.AppPlatform.GuiFramework.CommandKey key, Side side, bool silent)
		{
			return Command((Command)key, side, silent);
		}

		/// <summary>A command on its own, outside any command in progress.</summary>
		public ICommandCaller CommandNoEnclosingTransaction(Command key, Side side, bool silent)
		{
			CommandScope saved = _activeScope;
			_activeScope = null;
			CommandScope scope = new CommandScope(this, null, key, side, silent);
			_activeScope = saved;
			return scope;
		}

		/// <summary>Ends a command: the one in progress becomes its enclosing command.</summary>
		public void EndCommand(CommandScope scope)
		{
			if (_activeScope == scope)
				_activeScope = scope.Outer;
		}

		public Command ActiveCommand
		{
			get
			{
				CommandScope scope = _activeScope;
				while (scope != null && scope.Outer != null)
					scope = scope.Outer;
				return scope != null ? scope.Key : AppFramework.GUIResource.Command.ExpectNothing;
			}
		}

		public System.IDisposable TakeSnapshots(Command key)
		{
			return Command(key, Side.Both, true);
		}

		/// <summary>The command and sides last announced with SetFlags.</summary>
		public Command FlagsCommand { get; private set; }
		public Side FlagsSide { get; private set; }

		public void SetFlags(Command key, Side side)
		{
			FlagsCommand = key;
			FlagsSide = side;
		}

		#endregion

		#region workflow

		public event WorkflowDelegate OnWorkflowEvent;
		public event WorkflowDelegate OnWorkflowToolEvent;

		/// <summary>The stand-in's instruments need no update before a task, so every requested side with an instrument remains;
		/// the instrument side of the facade may add its checks.</summary>
		public IWorkflowContext PrepareWorkflow(TaskGroupDefinition taskGroup, Side sides, bool showWarnings, bool doUpdate)
		{
			WorkflowContext context = new WorkflowContext(taskGroup, sides);
			CheckWorkflow(context, showWarnings, doUpdate);
			return context;
		}

		partial void CheckWorkflow(WorkflowContext context, bool showWarnings, bool doUpdate);

		/// <summary>Raises a workflow event; UpdateScreens then reloads the screen that the form manager shows.</summary>
		public void FireEvent(object sender, WorkflowEventArgs e)
		{
			WorkflowDelegate handlers = OnWorkflowEvent;
			if (handlers != null)
				handlers(sender ?? this, e);
			if (e.Action == WorkflowEventArgs.EAction.UpdateScreens)
				ZalleRo.AppPlatform.GuiFramework.MainFormManager.Instance.ReloadAll();
		}

		/// <summary>Raises a workflow event of the tools.</summary>
		public void FireToolEvent(object sender, WorkflowEventArgs e)
		{
			WorkflowDelegate handlers = OnWorkflowToolEvent;
			if (handlers != null)
				handlers(sender ?? this, e);
		}

		#endregion

		public string GetErrorStateString(ZalleRo.AppPlatform.Hipi.ErrorState errorState)
		{
			return "ErrorState." + errorState;
		}

		/// <summary>The exception's message key; its type and message as debug information.</summary>
		public MessageDescription GetDescription(Exception exception)
		{
			return exception == null ? null : new MessageDescription(GetExceptionString(exception), exception.GetType().Name + ": " + exception.Message);
		}

		public string GetExceptionString(Exception exception)
		{
			return exception == null ? string.Empty : exception.Message;
		}
	}
}
