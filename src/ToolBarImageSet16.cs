/*
 * Provides one shared set of 16-pixel toolbar images, built once on first access to StaticImageSet
 * and loaded with the same names in the same order as the 24-pixel set. GetImage, the ImageList
 * property and both constructors all reach the images through that property, so whichever comes
 * first triggers the load. BarItemCommandTriggerAgent.SetImageIndex resolves its images here, so
 * an index taken from either class picks the matching icon only while both load orders stay
 * identical.
 */
namespace ZalleRo.FittingApp.Fentanix
{
	using System.ComponentModel;
	using System.Drawing;
	using AppPlatform = ZalleRo.AppPlatform;

	/// <summary>
	/// Class that holds ImageSet for application toolbar with 16x16 Images
	/// </summary>
	[ToolboxItem(true)]
	public class ToolBarImageSet16 : AppPlatform.Gui.ImageSetProxy
	{
		/// <summary>
		/// Each field is assigned when its image is loaded; it stays zero until then, so read it
		/// only after the set exists.
		/// </summary>
		public static int Activate;
		public static int Detect;
		public static int Print;
		public static int Feedback;
		public static int Snapshot;
		public static int Audiogram;
		public static int HiOptions;
		public static int Help;
		public static int HelpContent;
		public static int Recalculate;
		public static int Target;
		public static int Redo;
		public static int Save;
		public static int Session;
		public static int Undo;
		public static int Vent;
		public static int VolumeInaktiveLeft;
		public static int VolumeInaktiveRight;
		public static int VolumeLeft;
		public static int VolumeRight;
		public static int Curve;

		public static int AlertsResolved;
		public static int AlertsUnresolved;
		public static int NoAlerts;

		public static int AccessoryOptions;

		public static int LoggingOn;
		public static int LoggingOff;
		public static int FLogAssessmentOn;
		public static int FLogAssessmentOff;

		public static int AccessoryGrouping;
		public static int AccessoryUpgrade;

		public static int FrCEnabled;
		public static int FrCDisabled;

		public static int ProgramManager;

		/// <summary>
		/// Constructor
		/// </summary>
		public ToolBarImageSet16() : base(StaticImageSet)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="container">Container</param>
		public ToolBarImageSet16(System.ComponentModel.IContainer container) : base(container, StaticImageSet)
		{
		}
		/// <summary>
		/// gets the image at the given index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public static Image GetImage(int index)
		{
			// The first call builds the set and fills every index field as a side effect.
			return StaticImageSet.Images[index];
		}

		/// <summary>
		/// gets the image list of the image set
		/// </summary>
		public static System.Windows.Forms.ImageList ImageList
		{
			// Goes through StaticImageSet, so asking for the list before anything else also loads
			// all images.
			get { return StaticImageSet.ImageList; }
		}


		static AppPlatform.Gui.ImageSet _imageSet = null;
		static AppPlatform.Gui.ImageSet StaticImageSet
		{
			get
			{
				if (_imageSet == null)
				{
					// Assigned before the first Add, since Add writes directly into _imageSet.
					_imageSet = new AppPlatform.Gui.ImageSet();

					_imageSet.TransparentColor = Color.Transparent;

					// This order must match the list in ToolBarImageSet, or the same field name
					// would point at different icons in the two sets.
					Activate = Add("blitz.png");
					Detect = Add("detect.png");
					Print = Add("drucken.png");
					Feedback = Add("feedback.png");
					Snapshot = Add("fotoap.png");
					Audiogram = Add("grafik.png");
					HiOptions = Add("hi_options.png");
					Help = Add("infoman_1.png");
					HelpContent = Add("infoman_2.png");
					Recalculate = Add("recalculate.png");
					Redo = Add("redo.png");
					Save = Add("sichern.png");
					Session = Add("uhr.png");
					Undo = Add("undo.png");
					Vent = Add("vent.png");
					VolumeInaktiveLeft = Add("volume_inak_l.png");
					VolumeInaktiveRight = Add("volume_inak_r.png");
					VolumeLeft = Add("volume_l.png");
					VolumeRight = Add("volume_r.png");
					Curve = Add("curve.png");
					Target = Add("target.png");

					AlertsResolved = Add("AlertsResolved.png");
					AlertsUnresolved = Add("AlertsUnresolved.png");
					NoAlerts = Add("NoAlerts.png");

					AccessoryOptions = Add("accessory_options.png");

					LoggingOn = Add("logging_on.png");
					LoggingOff = Add("logging_off.png");
					FLogAssessmentOn = Add("flog_assessment_on.png");
					FLogAssessmentOff = Add("flog_assessment_off.png");

					// Four unnamed entries still take slots, pushing AccessoryGrouping and
					// everything after it four places on, just as in the 24-pixel set.
					Add("WFD0.png");
					Add("WFD0.png");
					Add("WFD0.png");
					Add("WFD0.png");

					AccessoryGrouping = Add("accessory_grouping.png");
					AccessoryUpgrade = Add("accessory_upgrade.png");

					FrCEnabled = Add("frc_enabled.png");
					FrCDisabled = Add("frc_disabled.png");

					ProgramManager = Add("progmanager.png");
				}
				return _imageSet;
			}
		}

		static private int Add(string imageName)
		{
			// Uses the Images16. prefix with the same file names as the 24-pixel set.
			return _imageSet.Images.Add(GuiTools.GetImage("Images16." + imageName));
		}
	}
}
