// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel: the paint style and skin of a control or of the application.
namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel
	{
		private static readonly UserLookAndFeel _default = new UserLookAndFeel();

		public UserLookAndFeel()
		{
			UseDefaultLookAndFeel = true;
			SkinName = string.Empty;
		}

		/// <summary>The application-wide look and feel that controls with UseDefaultLookAndFeel follow.</summary>
		public static UserLookAndFeel Default
		{
			get { return _default; }
		}

		public LookAndFeelStyle Style { get; set; }
		public string SkinName { get; set; }
		public bool UseDefaultLookAndFeel { get; set; }
	}
}
