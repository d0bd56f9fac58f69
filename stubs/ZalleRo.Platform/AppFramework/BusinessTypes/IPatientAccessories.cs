// Stand-in for the platform's accessories chosen for a client and the shell colours of the instruments.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IPatientAccessories : ICloneable
	{
		PatientAccessory[] RemoteControl { get; set; }
		PatientAccessory[] RemoteControlHiban { get; set; }
		PatientAccessory[] RemoteControlSmartAccessories { get; set; }
		PatientAccessory[] BridgeHiban { get; set; }
		PatientAccessory[] AllRemoteControls { get; }
		PatientAccessory[] FMTransmitter { get; set; }
		PatientAccessory FMReceiverLeft { get; set; }
		PatientAccessory FMReceiverRight { get; set; }
		string ShellColorLeft { get; set; }
		string ShellColorRight { get; set; }
		string XReceiverLengthLeft { get; set; }
		string XReceiverLengthRight { get; set; }
		void Assign(IPatientAccessories source);
	}
}
