// Stand-in for DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition: an appearance applied to cells (or rows) whose value equals Value1.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
	public class StyleFormatCondition
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();

		public AppearanceObject Appearance
		{
			get { return _appearance; }
		}

		public TreeListColumn Column { get; set; }
		public object Value1 { get; set; }
		public bool ApplyToRow { get; set; }

		/// <summary>True when the condition holds for the value of its column.</summary>
		public bool IsFit(object value)
		{
			return Column != null && Equals(value, Value1);
		}
	}
}
