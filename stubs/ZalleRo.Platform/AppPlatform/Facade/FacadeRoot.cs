// Stand-in for the platform's business facade: one in-memory instance holds the client store and the nodes.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class FacadeRoot : IFacadeRoot
	{
		private readonly PatientStore _store = new PatientStore();
		private readonly ContextNode _contextNode = new ContextNode();
		private readonly PatientNode _patientNode;
		private readonly HistoryNode _historyNode;
		private readonly SelectionNode _selectionNode = new SelectionNode();
		private readonly PreferencesNode _preferencesNode;

		public FacadeRoot()
		{
			_historyNode = new HistoryNode(this);
			_patientNode = new PatientNode(this);
			_preferencesNode = new PreferencesNode(this);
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

		public ISelectionNode GetSelectionNode()
		{
			return _selectionNode;
		}

		public string GetExceptionString(Exception exception)
		{
			return exception == null ? string.Empty : exception.Message;
		}
	}
}
