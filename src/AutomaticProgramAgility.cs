/*
 * Shows the automatic program speed as a three-step slider and writes it back to the current
 * both-sides fitting. Init maps the stored speed name to a slider position and snapshots it.
 * IsChanged compares against that snapshot. Save writes the mapped name only when the position
 * moved and the switching feature is available, then optionally logs it.
 */
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public class AutomaticProgramAgility : System.Windows.Forms.UserControl , IAutoPilotPreferenceCtrl
	{
		private CaptionPanel captionPanel1;
		private ZalleRo.AppPlatform.Gui.Label label2;
		private ZalleRo.AppPlatform.Gui.Label label1;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBox4;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBox1;
		private ZalleRo.AppPlatform.Gui.TrackBar trackBarAutomatic;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private IFittingNode _fitting;
		/// <summary>
		/// Slider position captured at Init; it is the baseline for IsChanged and Save.
		/// </summary>
		private int _speed;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AutomaticProgramAgility ) );
			this.captionPanel1 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.pictureBox4 = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.pictureBox1 = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.trackBarAutomatic = new ZalleRo.AppPlatform.Gui.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
			this.captionPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAutomatic)).BeginInit();
			this.SuspendLayout();
			// captionPanel1
			this.captionPanel1.ButtonImage = null;
			this.captionPanel1.CaptionInflateSize = new Size(2, 2);
			this.captionPanel1.Controls.Add(label2);
			this.captionPanel1.Controls.Add(label1);
			this.captionPanel1.Controls.Add(pictureBox4);
			this.captionPanel1.Controls.Add(pictureBox1);
			this.captionPanel1.Controls.Add(trackBarAutomatic);
			resources.ApplyResources( this.captionPanel1, "captionPanel1" );
			this.captionPanel1.Name = "captionPanel1";
			this.captionPanel1.TextHeight = 20;
			// label2
			resources.ApplyResources( this.label2, "label2" );
			this.label2.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Normal1;
			this.label2.Name = "label2";
			// label1
			this.label1.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Normal1;
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// pictureBox4
			resources.ApplyResources( this.pictureBox4, "pictureBox4" );
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// pictureBox1
			resources.ApplyResources( this.pictureBox1, "pictureBox1" );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// trackBarAutomatic
			this.trackBarAutomatic.BorderSize = 5;
			this.trackBarAutomatic.ChannelColor = Color.LightGray;
			this.trackBarAutomatic.LargeChange = 1;
			resources.ApplyResources( this.trackBarAutomatic, "trackBarAutomatic" );
			this.trackBarAutomatic.Maximum = 2;
			this.trackBarAutomatic.Name = "trackBarAutomatic";
			this.trackBarAutomatic.ThumbSize = new Size( 20, 20 );
			this.trackBarAutomatic.TickLength = 6;
			this.trackBarAutomatic.TickStyle = TickStyle.Both;
			// AutomaticProgramAgility
			this.Controls.Add(captionPanel1);
			this.Name = "AutomaticProgramAgility";
			resources.ApplyResources( this, "$this" );
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
			this.captionPanel1.ResumeLayout(false);
			this.captionPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAutomatic)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Five stored names fold onto positions 0 to 2, while saving uses only the three middle
		/// names.
		/// </summary>
		private readonly Hashtable _speedLoadValues = new Hashtable(5);
		private readonly Hashtable _speedSaveValues = new Hashtable(3);

		public AutomaticProgramAgility()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code for adding/removing it.

		/// <summary>
		/// Must run only once per instance, because Hashtable.Add throws on a key already present.
		/// </summary>
		public void Init()
		{
			_speedLoadValues.Add( "veryslow", 0 );
			_speedLoadValues.Add( "slow", 0 );
			_speedLoadValues.Add( "moderate", 1 );
			_speedLoadValues.Add( "fast", 2 );
			_speedLoadValues.Add( "veryfast", 2 );
			_speedSaveValues.Add( 0, "slow" );
			_speedSaveValues.Add( 1, "moderate" );
			_speedSaveValues.Add( 2, "fast" );

			_fitting = FittingTools.GetCurrentFitting(Side.Both);

			if ( _fitting.IsFeatureAvailable( typeof( IParameterSwitchingA ) ) )
			{
				IParameterSwitchingA doSA1 = _fitting.GetFeature( typeof( IParameterSwitchingA ) ) as IParameterSwitchingA;
				trackBarAutomatic.Value = (int)_speedLoadValues[ doSA1.Speed.Value ];
			}
			else
			{
				// Without the feature the slider is parked at 0 and disabled, so IsChanged stays
				// false.
				trackBarAutomatic.Value = 0;
				trackBarAutomatic.Enabled = false;
			}

			_speed = trackBarAutomatic.Value;
		}

		public bool IsChanged
		{
			get{ return _speed != trackBarAutomatic.Value; }
		}

		public void Save()
		{
			// A stored extreme survives unless the position changes: "veryfast" loads as 2 and,
			// left at 2, nothing is written; moved to 1, it saves "moderate".
			if( _speed != trackBarAutomatic.Value && _fitting.IsFeatureAvailable( typeof( IParameterSwitchingA ) ) )
			{
				IParameterSwitchingA doSA1 = _fitting.GetFeature( typeof( IParameterSwitchingA ) ) as IParameterSwitchingA;
				doSA1.SetSpeed( (string)_speedSaveValues[trackBarAutomatic.Value] );

				// Any exception from logging is swallowed, so the speed already set stands.
				try
				{
					if(GuiConfig.LogAllFittingActions)
					{
						List<IpfgFittingLogging.TraceParam> loggingParameters = new List<IpfgFittingLogging.TraceParam>();
						loggingParameters.Add(new IpfgFittingLogging.TraceParam("AutomaticProgramChanges", new string[] { (string)_speedSaveValues[trackBarAutomatic.Value] }));
						IpfgFittingLogging.FALogHelper.TraceCommand(
                            TraceAction.AutopilotPreferences, this, loggingParameters);
					}
				}catch
				{
				}



			}
		}
		#endregion
	}
}
