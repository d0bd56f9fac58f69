// Stand-in for DevExpress.XtraBars.BarAndDockingController: the colours and paint style shared by the bars of managers.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.ViewInfo;

namespace DevExpress.XtraBars
{
	public class BarAndDockingController : Component, ISupportInitialize
	{
		private static BarAndDockingController _default;
		private readonly BarAppearances _appearancesBar = new BarAppearances();
		private readonly BarManagerProperties _propertiesBar = new BarManagerProperties();
		private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
		private ToolStripRenderer _renderer;

		public BarAndDockingController()
		{
			PaintStyleName = "Default";
		}

		public BarAndDockingController(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>The controller of managers that have none of their own.</summary>
		public static BarAndDockingController Default
		{
			get
			{
				if (_default == null)
					_default = new BarAndDockingController();
				return _default;
			}
		}

		public BarAppearances AppearancesBar
		{
			get { return _appearancesBar; }
		}

		public BarManagerProperties PropertiesBar
		{
			get { return _propertiesBar; }
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return _lookAndFeel; }
		}

		public string PaintStyleName { get; set; }

		/// <summary>The renderer that paints the tool strips with this controller's colours.</summary>
		public ToolStripRenderer Renderer
		{
			get
			{
				if (_renderer == null)
					_renderer = new ToolStripProfessionalRenderer(new ControllerColorTable(_appearancesBar));
				return _renderer;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
