// Stand-in for DevExpress.XtraBars.BarManagerCategory: a named group of bar items.
using System;

namespace DevExpress.XtraBars
{
	[Serializable]
	public class BarManagerCategory
	{
		public BarManagerCategory()
		{
			Guid = Guid.NewGuid();
			Name = string.Empty;
		}

		public BarManagerCategory(string name, Guid guid)
		{
			Name = name;
			Guid = guid;
		}

		public string Name { get; set; }
		public Guid Guid { get; set; }
	}
}
