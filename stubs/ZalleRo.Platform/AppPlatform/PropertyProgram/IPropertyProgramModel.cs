// Stand-in for the platform's model of the wireless fitting devices: detection, pairing and selection.
namespace ZalleRo.AppPlatform.PropertyProgram
{
	public interface IPropertyProgramModel
	{
		PhysicalInterfaceSet SupportedPhysicalInterfaces { get; }
		IWirelessFittingDevice[] DetectFittingDevices(PhysicalInterface physicalInterface);
		IWirelessFittingDevice[] GetAllPairedBTFittingDevices();
		IWirelessFittingDevice GetSelectedWirelessFittingDevice(PhysicalInterface physicalInterface);
		void SelectWirelessFittingDevice(IWirelessFittingDevice device);
		void ClearPairedBTFittingDevice(IWirelessFittingDevice device);
		void ClearSelectedWirelessFittingDevice(PhysicalInterface physicalInterface);
		void AddToPairedBTFittingDevices(IWirelessFittingDevice[] devices);
	}
}
