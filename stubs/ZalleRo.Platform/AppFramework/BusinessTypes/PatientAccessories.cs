// Stand-in for the platform's accessories chosen for a client and the shell colours of the instruments.
using System.Collections.Generic;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class PatientAccessories : IPatientAccessories
	{
		public PatientAccessories()
		{
			RemoteControl = new PatientAccessory[0];
			RemoteControlHiban = new PatientAccessory[0];
			RemoteControlSmartAccessories = new PatientAccessory[0];
			BridgeHiban = new PatientAccessory[0];
			FMTransmitter = new PatientAccessory[0];
			ShellColorLeft = string.Empty;
			ShellColorRight = string.Empty;
		}

		public PatientAccessory[] RemoteControl { get; set; }
		public PatientAccessory[] RemoteControlHiban { get; set; }
		public PatientAccessory[] RemoteControlSmartAccessories { get; set; }
		public PatientAccessory[] BridgeHiban { get; set; }
		public PatientAccessory[] FMTransmitter { get; set; }
		public PatientAccessory FMReceiverLeft { get; set; }
		public PatientAccessory FMReceiverRight { get; set; }
		public string ShellColorLeft { get; set; }
		public string ShellColorRight { get; set; }
		/// <summary>Length (unit size) of the external receiver of each ear.</summary>
		public string XReceiverLengthLeft { get; set; }
		public string XReceiverLengthRight { get; set; }

		/// <summary>Takes over all choices of the source.</summary>
		public void Assign(IPatientAccessories source)
		{
			RemoteControl = Copy(source.RemoteControl);
			RemoteControlHiban = Copy(source.RemoteControlHiban);
			RemoteControlSmartAccessories = Copy(source.RemoteControlSmartAccessories);
			BridgeHiban = Copy(source.BridgeHiban);
			FMTransmitter = Copy(source.FMTransmitter);
			FMReceiverLeft = source.FMReceiverLeft;
			FMReceiverRight = source.FMReceiverRight;
			ShellColorLeft = source.ShellColorLeft;
			ShellColorRight = source.ShellColorRight;
			XReceiverLengthLeft = source.XReceiverLengthLeft;
			XReceiverLengthRight = source.XReceiverLengthRight;
		}

		public PatientAccessory[] AllRemoteControls
		{
			get
			{
				List<PatientAccessory> all = new List<PatientAccessory>();
				foreach (PatientAccessory[] list in new[] { RemoteControl, RemoteControlHiban, RemoteControlSmartAccessories })
					if (list != null)
						all.AddRange(list);
				return all.ToArray();
			}
		}

		public object Clone()
		{
			PatientAccessories copy = (PatientAccessories)MemberwiseClone();
			copy.RemoteControl = Copy(RemoteControl);
			copy.RemoteControlHiban = Copy(RemoteControlHiban);
			copy.RemoteControlSmartAccessories = Copy(RemoteControlSmartAccessories);
			copy.BridgeHiban = Copy(BridgeHiban);
			copy.FMTransmitter = Copy(FMTransmitter);
			return copy;
		}

		private static PatientAccessory[] Copy(PatientAccessory[] list)
		{
			return list == null ? null : (PatientAccessory[])list.Clone();
		}
	}
}
