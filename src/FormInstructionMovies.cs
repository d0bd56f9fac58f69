/*
 * Lists instruction movies in a list box beside a video area and plays the selected movie on
 * repeat. Opening the form fills the list and only then hooks the selection handler, so picking an
 * entry sets SelectedVideoFile, which creates a player drawn into the movie label, fits it and
 * starts it before closing the previous player. Resizing recomputes the caption panel and video
 * area from the smaller free dimension and refits the player. Disposing unhooks the theme event
 * and closes the current player, and the label background follows the current theme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ZalleRo.AppPlatform.MultiMedia;
using System.Drawing;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.AppEnvironment;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Form listing the instruction movies and playing the selected one.
	/// </summary>
	public class FormInstructionMovies : FormBase
	{
		private ZalleRo.AppPlatform.Gui.Label label1;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel;
		private System.ComponentModel.IContainer components;

		private ListBox listBoxMovies;
		private System.Windows.Forms.Label moviePanel;

        String _videoFile;
        IMediaPlayerEx _mediaPlayer = null;
        /// <summary>
        /// AddMovie appends the file name and ".mpg", so "on_off" becomes BaseDirectory +
        /// "Help\\on_off.mpg".
        /// </summary>
        String _movieDir = ApplicationEnvironment.Instance.BaseDirectory + "Help\\";

		public FormInstructionMovies()
		{
			InitializeComponent();
            // The colour is applied once here; later theme changes reach the label through
            // GuiTheme_Changed.
            UpdateThemeColors();
            GuiTheme.Changed += new EventHandler(GuiTheme_Changed);
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String SelectedVideoFile {
            // Returns null whenever no player exists, for example after a failed start closed it,
            // even though _videoFile still holds the last assigned path.
            get {
                return (_mediaPlayer != null) ? _videoFile : null;
            }
            set {
                if ( _videoFile != value ) {
                    // The new player is created, started and only then is the previous one
                    // closed, so the old video keeps playing until the new one is running; on
                    // failure both the new player and the old one are closed.
                    IMediaPlayerEx oldMediaPlayer = _mediaPlayer;
                    try {
                        _videoFile = value;
                        _mediaPlayer = MultiMediaManager.Instance.MediaPlayerController.GetMediaPlayer();
    				    _mediaPlayer.FileName = _videoFile;
                        _mediaPlayer.Owner = moviePanel;
                        _mediaPlayer.RepeatPlayback = true;
                        AdjustPlayerRectangle();
                        PlayVideo();
                        // Only the local reference is nulled here, so the field keeps pointing at
                        // the new, running player.
                        CloseVideo(ref oldMediaPlayer);
                    } catch (Exception eX) {
                        // If GetMediaPlayer threw, the field still holds the old player, and
                        // closing it by both references would dispose the same object twice.
                        if ( oldMediaPlayer != _mediaPlayer )
                            CloseVideo(ref oldMediaPlayer);
                        CloseVideo();
                        MediaController.DisplayMediaControllerException(eX);
                    }
                }
            }
        }

        /// <summary>
        /// Stop, Play and Pause do nothing without a player and report player errors instead of
        /// letting them propagate.
        /// </summary>
        void StopVideo() {
            try {
			    if ( _mediaPlayer != null )
				    _mediaPlayer.Stop();
            } catch (Exception eX) {
                MediaController.DisplayMediaControllerException(eX);
            }
        }

        void PlayVideo() {
            try {
                if ( _mediaPlayer != null )
                    _mediaPlayer.Play();
            } catch (Exception eX) {
                MediaController.DisplayMediaControllerException(eX);
            }
        }

        void PauseVideo() {
            try {
			    if ( _mediaPlayer != null )
				    _mediaPlayer.Pause();
            } catch (Exception eX) {
                MediaController.DisplayMediaControllerException(eX);
            }
        }

		void CloseVideo() {
            CloseVideo(ref _mediaPlayer);
		}

        /// <summary>
        /// The variable is passed by reference so the caller's field or local is set to null and no
        /// longer points at a disposed player. Errors are swallowed so teardown cannot throw.
        /// </summary>
        void CloseVideo(ref IMediaPlayerEx mediaPlayer) {
			try {
				if ( mediaPlayer != null ) {
					mediaPlayer.Stop();
					mediaPlayer.Dispose();
				    mediaPlayer = null;
				}
			} catch {}
		}

        void AdjustPlayerRectangle() {
            if (_mediaPlayer != null && moviePanel != null) {
                // Only width and height are changed, so the source keeps its origin and is cut to
                // a square of its shorter side: 640x480 becomes 480x480.
                Rectangle rect = _mediaPlayer.SourceRect;
                Int32 dim = Math.Min(rect.Width, rect.Height);
                rect.Width = rect.Height = dim;
                _mediaPlayer.SourceRect = rect;
                // Inflating by zero yields a copy of the label's client area, so the video fills
                // the whole label.
                _mediaPlayer.OutputRect = Rectangle.Inflate(moviePanel.ClientRectangle, 0, 0);
            }
        }

        void AddMovie(String key, String movieFile) {
            // The list shows the localized text for "Movie." + key, and the full path is carried
            // as the entry value.
            listBoxMovies.Items.Add(new ListEntry(GuiStrings.GetString("Movie." + key), _movieDir + movieFile + ".mpg"));
        }

        void AddMovies() {
            // Clearing also removes the two placeholder items that InitializeComponent loads from
            // resources.
            listBoxMovies.Items.Clear();
            AddMovie("OnOff", "on_off");
            AddMovie("ProgramAndVolume", "program_and_volume");
            AddMovie("LeftRightEncoding", "l_r_coding");
            AddMovie("EasyPhoneBTE", "ep_bte");
            AddMovie("EasyPhoneITE", "ep_ite");
            AddMovie("AttachVolumeSwitch", "attach_volume_flat_cover");
            AddMovie("ChangeVolumeSwitch", "change_volume_switch");
            AddMovie("ChangeMicroBteProtection", "mic_protection_microbte");
            AddMovie("WindWeatherProtector", "mic_protection_bte");
            AddMovie("BasicMicProtectionShort", "basic_mic_protection_bte");
            AddMovie("ChangeSmartGuard", "smart_guard");
            AddMovie("ActivateTamperProof", "tamper_proof");
            // No entry is selected before the handler is attached, so opening the form does not
            // start a movie.
            listBoxMovies.SelectedIndex = -1;
            listBoxMovies.SelectedIndexChanged += new EventHandler(listBoxMovies_SelectedIndexChanged);
        }

        void UpdateThemeColors() {
            moviePanel.BackColor = GuiTheme.Current.GetColor(ThemeColors.InputBackground);
        }

        protected override void OnOpening(EventArgs e) {
		    base.OnOpening(e);
            AddMovies();
	    }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            base.OnClosing(e);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // A new delegate with the same target and method matches the one added in the
                // constructor, so this removes that subscription.
                GuiTheme.Changed -= new EventHandler(GuiTheme_Changed);
                CloseVideo();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        void GuiTheme_Changed(object sender, System.EventArgs e) {
            UpdateThemeColors();
        }

        private void FormInstructionMovies_Resize(object sender, EventArgs e) {
            const Int32 spacer = 4;
            ScrollableControl.DockPaddingEdges captionPadding = captionPanel.DockPadding;
            // With 5-pixel padding on each side, a 150-pixel list and a 600x400 display area:
            // width = 164, height = 10, dim = min(436, 390) = 390. The panel becomes 554x400 and
            // the movie label becomes 390 wide.
            Int32 width = captionPadding.Left + captionPadding.Right + listBoxMovies.Width + spacer;
            Int32 height = captionPadding.Top + captionPadding.Bottom;
            Int32 dim = Math.Min(this.DisplayRectangle.Width - width, this.DisplayRectangle.Height - height);
            captionPanel.Width = dim + width;
            captionPanel.Height = dim + height;
            moviePanel.Width = captionPanel.Width - width;
            GuiTools.CenterControlInParent(captionPanel);
            AdjustPlayerRectangle();
        }

        private void listBoxMovies_SelectedIndexChanged(object sender, EventArgs e) {
            // The cast yields null when nothing is selected, so only ListEntry items change the
            // video.
            ListEntry entry = listBoxMovies.SelectedItem as ListEntry;
            if (entry != null)
                SelectedVideoFile = entry.Value as String;
        }

        #region Aufgetrennt wegen Windows-Formular-Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstructionMovies));
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.moviePanel = new System.Windows.Forms.Label();
            this.listBoxMovies = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
            this.captionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Image = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // captionPanel
            // 
            this.captionPanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Border;
            this.captionPanel.ButtonImage = null;
            this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel.Controls.Add(this.moviePanel);
            this.captionPanel.Controls.Add(this.listBoxMovies);
            resources.ApplyResources(this.captionPanel, "captionPanel");
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.All;
            this.captionPanel.TextHeight = 20;
            // 
            // moviePanel
            // 
            resources.ApplyResources(this.moviePanel, "moviePanel");
            this.moviePanel.Name = "moviePanel";
            // 
            // listBoxMovies
            // 
            this.listBoxMovies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listBoxMovies, "listBoxMovies");
            this.listBoxMovies.Items.AddRange(new object[] {
            resources.GetString("listBoxMovies.Items"),
            resources.GetString("listBoxMovies.Items1")});
            this.listBoxMovies.Name = "listBoxMovies";
            // 
            // FormInstructionMovies
            // 
            this.Controls.Add(this.captionPanel);
            this.Name = "FormInstructionMovies";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.FormInstructionMovies_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
