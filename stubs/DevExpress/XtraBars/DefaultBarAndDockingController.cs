// Stand-in for DevExpress.XtraBars.DefaultBarAndDockingController: a component that holds the application-wide bar controller.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
	public class DefaultBarAndDockingController : Component
	{
		public DefaultBarAndDockingController()
		{
		}

		public DefaultBarAndDockingController(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public BarAndDockingController Controller
		{
			get { return BarAndDockingController.Default; }
		}
	}
}
