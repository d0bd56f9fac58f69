// Stand-in for the extra data blocks of the current client, kept in its record.
using System.Linq;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class ExtraBlobNode : IExtraBlobAccess
	{
		private readonly CurrentPatient _patient;

		public ExtraBlobNode(CurrentPatient patient)
		{
			_patient = patient;
		}

		public string[] GetExtraBlobNames()
		{
			return _patient.Record.ExtraBlobs.Keys.ToArray();
		}

		public byte[] GetExtraBlob(string name)
		{
			byte[] value;
			return _patient.Record.ExtraBlobs.TryGetValue(name, out value) ? (byte[])value.Clone() : null;
		}

		public void SetExtraBlob(string name, int version, byte[] value)
		{
			_patient.Record.ExtraBlobs[name] = (byte[])value.Clone();
			_patient.UpdatePersonalData();
		}

		public void RemoveExtraBlob(string name)
		{
			if (_patient.Record.ExtraBlobs.Remove(name))
				_patient.UpdatePersonalData();
		}
	}
}
