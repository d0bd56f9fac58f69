// Stand-in for the platform's exchange of fitting data: the data of the current fittings is written to a file
// or to the client's extra blob and read back from them.
using System;
using System.IO;
using System.Text;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class TransferFittingNode : ITransferFittingNode
	{
		public const string BlobName = "TransferFittingData";
		private readonly Func<IExtraBlobAccess> _blob;
		private readonly Func<Side, bool> _hasFitting;
		private TransferFittingData _data;
		private readonly TransferMappingHelper _mappingHelper = new TransferMappingHelper();

		public TransferFittingNode(Func<IExtraBlobAccess> blob, Func<Side, bool> hasFitting)
		{
			_blob = blob;
			_hasFitting = hasFitting;
			Reset();
		}

		public ITransferFittingData TransferData { get { return _data; } }
		public TransferMappingHelper MappingHelper { get { return _mappingHelper; } }

		/// <summary>Starts new data with one instrument entry per fitted ear.</summary>
		public void Reset()
		{
			_data = new TransferFittingData();
			foreach (Side s in new[] { Side.Left, Side.Right })
				if (_hasFitting(s))
					_data.HearingInstrumentData[(int)s] = new HearingInstrumentData();
		}

		public void SaveToFile(string fileName)
		{
			_data.LastModificationTimestamp = DateTime.Now;
			File.WriteAllText(fileName, _data.Write(), Encoding.UTF8);
		}

		public void SaveToBlob()
		{
			_data.LastModificationTimestamp = DateTime.Now;
			IExtraBlobAccess blob = _blob();
			if (blob != null)
				blob.SetExtraBlob(BlobName, 1, Encoding.UTF8.GetBytes(_data.Write()));
		}

		public ITransferFittingData ReadFromFile(string path, string fileName)
		{
			return Read(File.ReadAllText(Path.Combine(path ?? string.Empty, fileName), Encoding.UTF8));
		}

		public ITransferFittingData ReadFromBlob()
		{
			IExtraBlobAccess blob = _blob();
			byte[] bytes = blob == null ? null : blob.GetExtraBlob(BlobName);
			return bytes == null ? null : Read(Encoding.UTF8.GetString(bytes));
		}

		/// <summary>The data in the text; null, as the platform rejects it, when a line can't be read or no instrument is in it.</summary>
		private static ITransferFittingData Read(string text)
		{
			try
			{
				TransferFittingData data = TransferFittingData.Read(text);
				return data.HearingInstrumentData[0] == null && data.HearingInstrumentData[1] == null ? null : data;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
