using System.Drawing;
using System.ComponentModel;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.AppFramework;


namespace ZalleRo.FittingApp.Fentanix
{
	[ToolboxItem(true)]
	public class AppImageSet : ZalleRo.AppPlatform.Gui.ImageSetProxy
	{
		#region constants
		public static int AutoPilotTransitionSeamless;
		public static int AutoPilotTransitionNoticable;
		public static int AutoPilotSensitivityHigh;
		public static int AutoPilotSensitivityLow;
		public static int AutoPilotNoiseAudibility;
		public static int AutoPilotNoiseComfort;

		public static int ButtonAutoPilot;
		public static int ButtonDataLogging;
		public static int ButtonFeedback;
		public static int ButtonProgramManager;
		public static int ButtonProgramOptions;
		public static int ButtonSTT;

		public static int EarExperience;
		public static int EarOcclusion;
		
		public static int EarFeedbackLeft;
		public static int EarFeedbackRight;
		
		static ZalleRo.AppPlatform.Gui.ImageSet _imageSet = null;
		#endregion
		
		static ZalleRo.AppPlatform.Gui.ImageSet StaticImageSet
		{
			get
			{
				if ( _imageSet == null )
				{
					_imageSet = new ZalleRo.AppPlatform.Gui.ImageSet();
		
					AutoPilotTransitionSeamless      	= Add( "autopilot_1.png" );
					AutoPilotTransitionNoticable     	= Add( "autopilot_2.png" );
					AutoPilotSensitivityHigh	      	= Add( "autopilot_3.png" );
					AutoPilotSensitivityLow		      	= Add( "autopilot_4.png" );
					AutoPilotNoiseAudibility	      	= Add( "autopilot_5.png" );
					AutoPilotNoiseComfort	      		= Add( "autopilot_6.png" );
					
					ButtonAutoPilot						= Add( "picto_autop.png" );
					ButtonDataLogging					= Add( "picto_datalog.png" );
					ButtonFeedback						= Add( "picto_feedback.png" );
					ButtonProgramManager				= Add( "picto_program.png" );
					ButtonProgramOptions				= Add( "picto_programo.png" );
					ButtonSTT							= Add( "picto_soundtype.png" );
					
					EarExperience						= Add( "ohr_loud.png" );
					EarOcclusion						= Add( "ohr_occlu.png" );

					EarFeedbackLeft						= Add( "Ohr_feedb_L.png" );
					EarFeedbackRight					= Add( "Ohr_feedb_R.png" );

				}
				return _imageSet; 
			}
		}
		

		public AppImageSet() : base( StaticImageSet )
		{
		}

		public AppImageSet( IContainer container ) : base( container, StaticImageSet )
		{
		}
		
		private static int Add( string imageName )
		{
			return _imageSet.Images.Add( GuiTools.GetImage( "Images200." + imageName ) ); 
		}

		public static Image GetImage( int index )
		{
			return StaticImageSet.Images[ index ]; 
		}
	}
}
