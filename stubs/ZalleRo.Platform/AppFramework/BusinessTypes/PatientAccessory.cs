// Stand-in for the platform's accessory chosen for a client: its kind (name) and serial number.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class PatientAccessory
	{
		public PatientAccessory(string name, string serialNumber)
		{
			Name = name;
			SerialNumber = serialNumber;
		}

		public string Name { get; private set; }
		public string SerialNumber { get; private set; }
	}
}
