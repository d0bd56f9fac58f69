// Stand-in for the Insight demo that the module shows full screen: a page in the host form for the instruments' sides,
// its title with a Close button below it at the top (so that it shows also where the window runs past the screen).
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Insight
{
	public class InsightDemo : IDisposable
	{
		public delegate void ErrorHandler(BiResult result, Side side);

		public static event ErrorHandler ErrorHandlerEvent;

		/// <summary>The workflow the demo talks to the instruments through.</summary>
		public static IWorkflowContext WorkflowContext { get; set; }

		private Panel _page;
		private Form _host;
		private Side _sides = Side.NotSet;

		public Side AvailableSides
		{
			get { return _sides; }
		}

		/// <summary>Puts the demo page into the host form; false when no instrument side is available.</summary>
		public bool Initialize(Form host, IWin32Window owner, Side availableSides)
		{
			if (host == null)
				throw new ArgumentNullException("host");
			_sides = availableSides ?? Side.NotSet;
			if (_sides == Side.NotSet)
				return false;

			_host = host;
			_page = new Panel();
			_page.Dock = DockStyle.Fill;
			Label title = new Label();
			title.Dock = DockStyle.Top;
			title.Height = 40;
			title.TextAlign = ContentAlignment.MiddleCenter;
			title.Text = GuiStrings.GetString("Insight.ApplicationTitle");
			Button close = new Button();
			close.Dock = DockStyle.Top;
			close.Text = GuiStrings.GetString("Text.Close");
			close.Click += delegate { _host.Close(); };
			_page.Controls.Add(close);
			_page.Controls.Add(title);
			host.Controls.Add(_page);
			return true;
		}

		protected static void RaiseError(BiResult result, Side side)
		{
			ErrorHandler handler = ErrorHandlerEvent;
			if (handler != null)
				handler(result, side);
		}

		public void Dispose()
		{
			if (_page != null)
			{
				if (_host != null)
					_host.Controls.Remove(_page);
				_page.Dispose();
				_page = null;
			}
			_host = null;
		}
	}
}
