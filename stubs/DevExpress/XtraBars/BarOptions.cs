// Stand-in for DevExpress.XtraBars.BarOptions: the behaviour options of a bar.
namespace DevExpress.XtraBars
{
	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; }
		public bool DisableCustomization { get; set; }
		public bool DisableClose { get; set; }
		public bool DrawDragBorder { get; set; }
		public bool DrawSizeGrip { get; set; }

		/// <summary>Items wrap to more rows when the bar is too narrow.</summary>
		public bool MultiLine { get; set; }
	}
}
