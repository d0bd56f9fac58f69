// Stand-in for the instrument side of the platform's facade root.
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.PropertyProgram;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class FacadeRoot
	{
		/// <summary>Makes the wireless fitting device model known to the component manager.</summary>
		partial void InitParts()
		{
			_hiNode.Root = this;
			ComponentManager.TheManager.RegisterComponent("PropertyProgramModel", () => new PropertyProgramModelComponent());
			ComponentManager.TheManager.RegisterComponent("HipLeft", () => new HipComponent(Side.Left));
			ComponentManager.TheManager.RegisterComponent("HipRight", () => new HipComponent(Side.Right));
		}

		/// <summary>The wireless fitting device in use, as an accessory link; null when none is selected.</summary>
		public AcPAccessoryLinkId GetCurrentUsedWFD(out AccTypeVersion typeVersion)
		{
			typeVersion = null;
			PropertyProgramModelComponent component = ComponentManager.TheManager.GetComponent("PropertyProgramModel") as PropertyProgramModelComponent;
			IPropertyProgramModel model = component == null ? null : component.GetInterface("IPropertyProgramModel") as IPropertyProgramModel;
			IWirelessFittingDevice device = model == null ? null : model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD);
			if (device == null)
				return null;
			typeVersion = new AccTypeVersion(device.Type, device.CurrentVersion, AcDPhysIf.Bluetooth, device.UniqueId);
			return new AcPAccessoryLinkId(typeVersion);
		}
		private readonly HiNode _hiNode = new HiNode();
		private readonly HiDriverNode _hiDriverNode = new HiDriverNode();
		private AccessoryManagerNode _accessoryManagerNode;
		private NonFittingToolsNode _nonFittingToolsNode;

		public string GetErrorStateString(ErrorState errorState, object[] args)
		{
			return GetErrorStateString(errorState);
		}

		public INonFittingToolsNode GetNonFittingNode()
		{
			if (_nonFittingToolsNode == null)
				_nonFittingToolsNode = new NonFittingToolsNode(_hiNode, this);
			return _nonFittingToolsNode;
		}

		/// <summary>The workflow doesn't reach a side without an instrument: its FittingDeviceConnectionLostException is kept in the context,
		/// so that the side doesn't remain.</summary>
		partial void CheckWorkflow(WorkflowContext context, bool showWarnings, bool doUpdate)
		{
			foreach (Side s in context.ContextSide)
				if (SimulatedProgrammingInterface.Get(s) == null)
					context.RememberProblem(new FittingDeviceConnectionLostException(s), s);
		}

		/// <summary>The programs of the software win over what the instruments hold: the fittings are written to them.</summary>
		public void ResolveCurrentHiProgramInconsistency()
		{
			ICurrentPatient patient = GetPatientNode().GetCurrentPatient();
			if (patient != null)
				patient.ProgramManagerNode.ApplyChanges();
		}

		public IHiNode GetHiNode()
		{
			return _hiNode;
		}

		public IHiDriverNode GetHiDriverNode()
		{
			return _hiDriverNode;
		}

		public IAccessoryManagerNode GetAccessoryManagerNode()
		{
			if (_accessoryManagerNode == null)
				_accessoryManagerNode = new AccessoryManagerNode(() =>
				{
					ICurrentPatient patient = GetPatientNode().GetCurrentPatient();
					return patient == null ? System.Guid.Empty : patient.GetPersonalData().PatientID;
				}, id =>
				{
					PatientRecord record = Store.Load(id);
					return record == null ? null : record.ManagedAccessories;
				});
			return _accessoryManagerNode;
		}
	}
}
