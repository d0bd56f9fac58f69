/*
 * Shows the classifier sensitivity of the current patient's program manager as a five-step slider
 * and saves it back. Init fills a name-to-position table and loads the stored name. IsChanged and
 * Save compare the slider with the position captured then, and Save writes the matching name,
 * applies it and optionally logs the change.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public class EnvironmentalSensitivity : System.Windows.Forms.UserControl , IAutoPilotPreferenceCtrl
	{
		private CaptionPanel captionPanel2;
		private ZalleRo.AppPlatform.Gui.Label label3;
		private ZalleRo.AppPlatform.Gui.Label label4;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBox5;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBox2;
		private ZalleRo.AppPlatform.Gui.TrackBar trackBarSensitivity;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private int _sensitivity;
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( EnvironmentalSensitivity ) );
			this.captionPanel2 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.label3 = new ZalleRo.AppPlatform.Gui.Label();
			this.label4 = new ZalleRo.AppPlatform.Gui.Label();
			this.pictureBox5 = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.pictureBox2 = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.trackBarSensitivity = new ZalleRo.AppPlatform.Gui.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).BeginInit();
			this.captionPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSensitivity)).BeginInit();
			this.SuspendLayout();
			// captionPanel2
			this.captionPanel2.ButtonImage = null;
			this.captionPanel2.CaptionInflateSize = new Size(2, 2);
			this.captionPanel2.Controls.Add(label3);
			this.captionPanel2.Controls.Add(label4);
			this.captionPanel2.Controls.Add(pictureBox5);
			this.captionPanel2.Controls.Add(pictureBox2);
			this.captionPanel2.Controls.Add(trackBarSensitivity);
			resources.ApplyResources( this.captionPanel2, "captionPanel2" );
			this.captionPanel2.Name = "captionPanel2";
			this.captionPanel2.TextHeight = 20;
			// label3
			resources.ApplyResources( this.label3, "label3" );
			this.label3.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Normal1;
			this.label3.Name = "label3";
			// label4
			this.label4.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Normal1;
			resources.ApplyResources( this.label4, "label4" );
			this.label4.Name = "label4";
			// pictureBox5
			resources.ApplyResources( this.pictureBox5, "pictureBox5" );
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.TabStop = false;
			// pictureBox2
			resources.ApplyResources( this.pictureBox2, "pictureBox2" );
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// trackBarSensitivity
			this.trackBarSensitivity.BorderSize = 5;
			this.trackBarSensitivity.ChannelColor = Color.LightGray;
			this.trackBarSensitivity.LargeChange = 1;
			resources.ApplyResources( this.trackBarSensitivity, "trackBarSensitivity" );
			this.trackBarSensitivity.Maximum = 4;
			this.trackBarSensitivity.Name = "trackBarSensitivity";
			this.trackBarSensitivity.ThumbSize = new Size( 20, 20 );
			this.trackBarSensitivity.TickLength = 6;
			this.trackBarSensitivity.TickStyle = TickStyle.Both;
			// EnvironmentalSensitivity
			this.Controls.Add(captionPanel2);
			this.Name = "EnvironmentalSensitivity";
			resources.ApplyResources( this, "$this" );
			((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).EndInit();
			this.captionPanel2.ResumeLayout(false);
			this.captionPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSensitivity)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Positions run opposite to the names: veryHigh is 0 and veryLow is 4.
		/// </summary>
		private readonly Hashtable _sensitivityValues = new Hashtable(5);

		public EnvironmentalSensitivity()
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
		/// Must be called once, before IsChanged or Save; a second call throws on the duplicate
		/// keys.
		/// </summary>
		public void Init()
		{
			_sensitivityValues.Add( "veryLow", 4 );
			_sensitivityValues.Add( "low", 3);
			_sensitivityValues.Add( "moderate", 2 );
			_sensitivityValues.Add( "high", 1 );
			_sensitivityValues.Add( "veryHigh", 0 );

			InitSensitivityToEnviro();
		}

		public bool IsChanged
		{
			get{ return _sensitivity != trackBarSensitivity.Value; }
		}

		public void Save()
		{	
			SaveSensitivityToEnviro();
		}

		private void InitSensitivityToEnviro()
		{
            IProgramManagerNode enviro = FittingUtils.CurrentPatient.ProgramManagerNode;

            string _sensitivityValue = enviro.ClassifierSensitivity;

			// An empty stored value parks the slider at 0 and disables it, so it cannot differ
			// from the snapshot.
			if(_sensitivityValue != string.Empty)
			{
				trackBarSensitivity.Value = (int)_sensitivityValues[_sensitivityValue];
			}
			else
			{
				trackBarSensitivity.Value = 0;
				trackBarSensitivity.Enabled = false;
			}

			_sensitivity = trackBarSensitivity.Value;
		}

		private void SaveSensitivityToEnviro()
		{
			if(_sensitivity != trackBarSensitivity.Value)
			{
                IProgramManagerNode enviro = FittingUtils.CurrentPatient.ProgramManagerNode;

				// This is a reverse lookup by value; the five positions are distinct, so exactly
				// one name matches each slider position from 0 to 4.
				foreach ( string val in _sensitivityValues.Keys )
				{
					if( (int)_sensitivityValues[val] == trackBarSensitivity.Value )
					{
						enviro.ClassifierSensitivity = val;
					}
				}

				// Committed after the property is set, so the new name is the one applied.
				enviro.ApplyChanges();
				try
				{
					if(GuiConfig.LogAllFittingActions)
					{
						System.Collections.Generic.List<IpfgFittingLogging.TraceParam> loggingParameters = new System.Collections.Generic.List<IpfgFittingLogging.TraceParam>();
						// The log records the numeric position, for example "1" for high, not the
						// name.
						loggingParameters.Add(new IpfgFittingLogging.TraceParam("SensitivityEnvironmentalChanges", new string[] { trackBarSensitivity.Value.ToString() }));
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
