// Stand-in for DevExpress.LookAndFeel.DefaultLookAndFeel: a component that sets the application-wide look and feel.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel()
		{
		}

		public DefaultLookAndFeel(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return UserLookAndFeel.Default; }
		}
	}
}
