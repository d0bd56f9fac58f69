/*
 * Edits the current fitting's AutoPilotHasAudibilitySetting through a track bar with two
 * positions: position 0 stands for true and position 1 for false. Init reads the setting and
 * stores the starting position in _audibility. IsChanged compares the bar with that stored
 * position. Save writes the setting back, and may log it, only when the position differs. Init
 * must run first because it sets _fitting, which Save uses.
 */
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	public class NoisePreferences : System.Windows.Forms.UserControl, IAutoPilotPreferenceCtrl
	{
        private ZalleRo.AppPlatform.Gui.Label label5;
        private ZalleRo.AppPlatform.Gui.Label label6;
        private ZalleRo.AppPlatform.Gui.TrackBar trackBarSituations;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBox6;
        private ZalleRo.AppPlatform.Gui.PictureBox pictureBox3;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel3;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Track bar position recorded at Init: 0 or 1.
        /// </summary>
        private int _audibility;
        private IFittingNode _fitting;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoisePreferences));
            this.label5 = new ZalleRo.AppPlatform.Gui.Label();
            this.label6 = new ZalleRo.AppPlatform.Gui.Label();
            this.trackBarSituations = new ZalleRo.AppPlatform.Gui.TrackBar();
            this.pictureBox6 = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.pictureBox3 = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.captionPanel3 = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSituations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel3)).BeginInit();
            this.captionPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Font14;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Font14;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // trackBarSituations
            // 
            this.trackBarSituations.BorderSize = 5;
            this.trackBarSituations.ChannelColor = System.Drawing.Color.LightGray;
            this.trackBarSituations.LargeChange = 1;
            resources.ApplyResources(this.trackBarSituations, "trackBarSituations");
            this.trackBarSituations.Maximum = 1;
            this.trackBarSituations.Name = "trackBarSituations";
            this.trackBarSituations.ThumbSize = new System.Drawing.Size(20, 20);
            this.trackBarSituations.TickLength = 6;
            this.trackBarSituations.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // captionPanel3
            // 
            this.captionPanel3.ButtonImage = null;
            this.captionPanel3.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel3.Controls.Add(this.label5);
            this.captionPanel3.Controls.Add(this.label6);
            this.captionPanel3.Controls.Add(this.trackBarSituations);
            this.captionPanel3.Controls.Add(this.pictureBox6);
            this.captionPanel3.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.captionPanel3, "captionPanel3");
            this.captionPanel3.Name = "captionPanel3";
            this.captionPanel3.TextHeight = 20;
            // 
            // NoisePreferences
            // 
            this.Controls.Add(this.captionPanel3);
            this.Name = "NoisePreferences";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSituations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel3)).EndInit();
            this.captionPanel3.ResumeLayout(false);
            this.captionPanel3.PerformLayout();
            this.ResumeLayout(false);

   
        }
  
        public NoisePreferences()
		{
			// This call is required by the Windows.Forms Designer.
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

        public  void Init()
        {
            _fitting = FittingTools.GetCurrentFitting(Side.Both);
            // Reading Value needs a non-null setting. FormAutoPilotPreferences adds this control
            // only when the setting is non-null.
            trackBarSituations.Value = (_fitting.AutoPilotHasAudibilitySetting.Value) ? 0 : 1;
            _audibility = this.trackBarSituations.Value;
        }

        public void Save()
        {
            if (_audibility != this.trackBarSituations.Value)
            {
                // Position 0 maps back to true and position 1 to false, mirroring Init.
                _fitting.AutoPilotHasAudibilitySetting = (this.trackBarSituations.Value == 0) ? true : false;

                // Any exception from logging is caught, so the setting written above stays in
                // place.
                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        System.Collections.Generic.List<TraceParam> analyzeData = new System.Collections.Generic.List<TraceParam>();
                        analyzeData.Add(new TraceParam("NoiseOnlySituations", new string[] { ((this.trackBarSituations.Value == 0) ? Boolean.TrueString : Boolean.FalseString) }));
                        FALogHelper.TraceCommand(TraceAction.AutopilotPreferences, this, analyzeData);
                    }
                }
                catch
                {
                }

            }
        }

        public bool IsChanged
        {
            get
            {
                return !(_audibility == this.trackBarSituations.Value);
            }
        }
     
	}
}
