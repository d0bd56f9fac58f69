// Stand-in for the platform's product database access; its lines and models are those of the product catalog.
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppFramework.Data.Main
{
	public class DataFacade
	{
		public IHILineInfo[] GetHILines()
		{
			return ProductCatalog.All.Select(p => p.Family.ToString()).Distinct().Select(n => (IHILineInfo)new Entry(n, n)).ToArray();
		}

		public IHIInfo[] GetHIInfos(string lineName)
		{
			return ProductCatalog.All.Where(p => p.Family.ToString() == lineName).Select(p => (IHIInfo)new Entry(p.HIID, p.ModelName)).ToArray();
		}

		/// <summary>The full ids (with firmware version) known for a model.</summary>
		public string[] GetHIIDs(string hiid)
		{
			IHiSelectionInfo model = ProductCatalog.FindByHiid(hiid);
			if (model == null)
				return new string[0];
			return new[] { model.HIID, Utils.IdInterpreter.ConstructId(model.HIID, ProductCatalog.FirmwareVersion),
				Utils.IdInterpreter.ConstructId(model.HIID, ProductCatalog.NewestFirmwareVersion(model.HIID)) }.Distinct().ToArray();
		}

		private class Entry : IHILineInfo, IHIInfo
		{
			public Entry(string hiid, string name)
			{
				HIID = hiid;
				Name = name;
			}

			public string HIID { get; private set; }
			public string Name { get; private set; }
		}
	}
}
