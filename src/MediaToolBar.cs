/*
 * Hosts a PlayerControl as a toolbar whose window region and painted outline follow the player's
 * shape, and toggles a scene-selection window docked under it. Initialize must run after
 * construction; it wires viewer, config, scene-UI and own location and size events only when a
 * SceneManager instance exists, and otherwise leaves the bar disabled. The player's
 * OpenSceneSelection event opens or closes the selection form, whose position is recomputed from
 * the player's bounds whenever the top form, the main frame or the bar moves. Layout takes its
 * height from the player, and painting draws the outline from two regions.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.SoundScenes;

using ZalleRo.FittingApp.SoundScenes;

namespace ZalleRo.FittingApp.Fentanix
{
	// inherit TransparentUserControl, because the Editor complains if Toolbar is
	// inherited from PToolBar. The problem is that we cannot create derived 
	// transparent controls from Abstract class PToolBar. It complains then
	// inheritance security.
	// maybe a bug in the Editor but we do not need to worry since PToolBar also
	// derives from ToolStrip.

	public class MediaToolBar : TransparentUserControl
	{

		

		#region data
		PlayerControl playerControl;
		bool _initialized = false;
		bool _miniPlayer = false;
		/// <summary>
		/// Null whenever no selection window is open; the open/close toggle and the location
		/// updates test it.
		/// </summary>
		FormSceneSelection _formSceneSelection = null;

		/// <summary>
		/// Captured once in InitControls; used as owner for viewer dialogs and the selection
		/// window.
		/// </summary>
		Control _topForm = null;
		/// <summary>
		/// Owned by this control: disposed when replaced and in Dispose.
		/// </summary>
		Region _outlineRegion = null;
		#endregion


		public MediaToolBar()
		{
			InitializeComponent();

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// The flag makes subscriptions happen once, and Dispose unsubscribes only when it is set.
		/// </summary>
		public void Initialize()
		{
			if (!_initialized)
			{
				InitControls();
				_initialized = true;
			}
		}



		[System.ComponentModel.DefaultValue(false)]
		public bool MiniPlayer
		{
			get
			{
				return _miniPlayer;
			}
			set
			{
				if (_miniPlayer != value)
				{
					_miniPlayer = value;
					playerControl.MiniPlayer = value;
				}
			}
		}

		#region Init

		void InitControls()
		{
			//addin guard
			if (SceneManager.Instance != null)
			{
				playerControl.Initialize();
				UpdateWindowRegion();
				_topForm = this.TopForm;

				// eventhandling
				Viewer.Instance.DefaultPrimaryWindowRectangle = new Rectangle(100, 100, 400, 300);
				Viewer.Instance.BeforeShowing += new EventHandler(ViewerInstance_BeforeShowing);
				playerControl.OpenSceneSelection += new EventHandler(playerControl_OpenSceneSelection);

				// Starts hidden; UpdateWaveFormDisplay applies the configured value once sound
				// scenes report ready.
				playerControl.ShowWaveForm = false;
				Config.Instance.ShowWaveFormChanged += new EventHandler(Config_ShowWaveFormChanged);

				this.LocationChanged += new EventHandler(MediaToolBar_LocationChanged);
				this.SizeChanged += new EventHandler(MediaToolBar_SizeChanged);

				this.Enabled = SoundScenesHelper.SoundScenesInitialized;
				// Until sound scenes are initialized the bar stays disabled and waits for
				// UpdateUI.
				SoundScenesUI.UpdateUI += new EventHandler(SoundScenesUI_UpdateUI);
			}
			else
			{
				// disable
				this.Enabled = false;
				playerControl.ShowWaveForm = false;
			}
		}

		void SoundScenesUI_UpdateUI(object sender, EventArgs e)
		{
			this.Enabled = SoundScenesHelper.SoundScenesInitialized;

			if (this.Enabled)
			{
				UpdateWaveFormDisplay();
				// One-shot: once enabled, the handler detaches, so later UpdateUI events leave the
				// bar alone.
				SoundScenesUI.UpdateUI -= new EventHandler(SoundScenesUI_UpdateUI);
			}
		}

		#endregion


		#region EventHandler

		void Config_ShowWaveFormChanged(object sender, EventArgs e)
		{
			UpdateWaveFormDisplay();
		}

		void UpdateWaveFormDisplay()
		{
			playerControl.ShowWaveForm = Config.Instance.ShowWaveForm;
			// PerformLayout reaches OnLayout, which recomputes Height because the waveform changes
			// the player's height.
			PerformLayout();
			this.Refresh();
		}

		void ViewerInstance_BeforeShowing(object sender, EventArgs e)
		{
			// The viewer dialog is given the top form as owner only while that form's window is
			// enabled.
			if (MainFrame.IsWindowEnabled(new System.Runtime.InteropServices.HandleRef(this, _topForm.Handle)))
			{
				ImageDialog currentForm = Viewer.Instance.CurrentForm;
				currentForm.SetOwner(_topForm);
			}
		}

		ISceneSelector SceneSelector
		{
			get
			{
				return SceneManager.Instance.SceneSelector;
			}
		}

        void playerControl_OpenSceneSelection(object sender, EventArgs e)
        {
            // Toggle: with no window open, a new one is built; otherwise Close runs, and
            // FormClosed resets the field so the next click reopens.
            if (_formSceneSelection == null)
            {
                if (SceneSelector.SelectedCategory == null)
                {
                    SceneManager.Instance.SceneSelector.SelectedCategory =
                        new CategoryItem(MainCategory.NatureSounds, SubCategory.Forests);
                }
                _formSceneSelection = new FormSceneSelection();
                _formSceneSelection.DropShadow = true;
                _formSceneSelection.ShowInTaskbar = false;
                if (_topForm != null)
                {
                    // setting owner in the selection window prevents flickering from other parts 
                    // of the application (e.g. fitgroup bar)
                    MainFrame.SetOwner(_formSceneSelection, _topForm);
                    // Removing before adding keeps a single subscription when the window is opened
                    // repeatedly.
                    _topForm.LocationChanged -= new EventHandler(topForm_LocationChanged);
                    _topForm.LocationChanged += new EventHandler(topForm_LocationChanged);
                    // window location changed does not get fired on others than window moving events.(Action = move)
                    MainFrame.Instance.WindowLocationChanged -= new EventHandler(topForm_LocationChanged);
                    MainFrame.Instance.WindowLocationChanged += new EventHandler(topForm_LocationChanged);
                }
                // The location is assigned after showing because it depends on the form's
                // WindowSize.
                _formSceneSelection.Shown += new EventHandler(_formSceneSelection_Shown);                
                _formSceneSelection.FormClosed += new FormClosedEventHandler(_formSceneSelection_FormClosed);
                _formSceneSelection.Show();
            }
            else
            {
                _formSceneSelection.Close();
            }
        }

        void _formSceneSelection_Shown(object sender, EventArgs e)
        {
            _formSceneSelection.DefaultLocation = FormSceneSelectionDefaultLocation;
        }
        #endregion

		#region helpers
		Control TopForm
		{
			get
			{
				Control ctrl = FindForm();
				if (ctrl == null)
				{
					ctrl = MainFrame.Instance.GuiContainerHost;
				}
				return ctrl;
			}
		}

		/// <summary>
		/// Aligns the window's right edge with the scene selector's right edge, one pixel below the
		/// bar in screen Y; right 500 and width 300 give x 200.
		/// </summary>
		Point FormSceneSelectionDefaultLocation
		{
			get
			{
				// selection window right at the right rim of the window
				int xloc = (playerControl.SceneSelectorBounds.Right - _formSceneSelection.WindowSize.Width);
				int yloc = Parent.PointToScreen(new Point(0, this.Bottom + 1)).Y;
				return new Point(xloc, yloc);
			}
		}


		void UpdateWindowRegion()
		{
			// In mini mode the region is left as it was.
			if (!MiniPlayer && playerControl != null)
			{
				Region = playerControl.GetClientRegion(false);
				if (_outlineRegion != null)
				{
					// Frees the previous outline region before replacing it.
					_outlineRegion.Dispose();
				}
				_outlineRegion = playerControl.GetClientRegion(true);

				Invalidate();
			}
		}

		void ResetFormSceneSelectionDefaultLocation()
		{
			if (_formSceneSelection != null)
			{
				_formSceneSelection.DefaultLocation = FormSceneSelectionDefaultLocation;
			}
		}

		void topForm_LocationChanged(object sender, EventArgs e)
		{
			ResetFormSceneSelectionDefaultLocation();
		}

		void MediaToolBar_LocationChanged(object sender, EventArgs e)
		{
			ResetFormSceneSelectionDefaultLocation();
		}

		void MediaToolBar_SizeChanged(object sender, EventArgs e)
		{
			ResetFormSceneSelectionDefaultLocation();
		}

		void _formSceneSelection_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Config is saved on every close; clearing the field lets the next toggle create a
			// fresh window.
			Config.Save();
			_formSceneSelection = null;
			if (_topForm != null)
			{
				// set fitting window back to the foreground
				MainFrame.ActiveWindow = _topForm;
			}
		}
		#endregion

		#region overrides
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (playerControl != null)
			{
				// The waveform only adds height in full mode.
				Height = playerControl.GetHeight(!MiniPlayer && playerControl.ShowWaveForm);
				UpdateWindowRegion();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!MiniPlayer && playerControl != null)
			{
				Color backgroundColor = GuiTheme.Current.GetColor(ThemeColors.Background);
				Color outlineColor = GuiTheme.DefaultStyles.ToolBarButton.BorderColor;
				using (Brush brush = new SolidBrush(outlineColor))
				{
					// The whole clip gets the outline colour first; the background then covers the
					// outline region, leaving a border where the two regions differ.
					e.Graphics.FillRectangle(brush, e.ClipRectangle);
				}
				if (_outlineRegion != null)
				{
					using (Brush brush = new SolidBrush(backgroundColor))
					{
						e.Graphics.FillRegion(brush, _outlineRegion);
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				
				if (_outlineRegion != null)
				{
					_outlineRegion.Dispose();
				}

				if (_initialized)
				{
					// Removing a handler that was never added has no effect, so this is harmless
					// when InitControls skipped subscribing.
					Viewer.Instance.BeforeShowing -= new EventHandler(ViewerInstance_BeforeShowing);
					SoundScenesUI.UpdateUI -= new EventHandler(SoundScenesUI_UpdateUI);
					Config.Instance.ShowWaveFormChanged -= new EventHandler(Config_ShowWaveFormChanged);
				}
				
			}
			base.Dispose(disposing);
		}

		#endregion

        #region Designer generated code
		private void InitializeComponent()
		{
			this.playerControl = new ZalleRo.FittingApp.SoundScenes.PlayerControl();
			this.SuspendLayout();
			// 
			// playerControl
			// 
			this.playerControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.playerControl.Location = new System.Drawing.Point(0, 0);
			this.playerControl.Margin = new System.Windows.Forms.Padding(0);
			this.playerControl.Name = "playerControl";
			this.playerControl.Size = new System.Drawing.Size(342, 66);
			this.playerControl.StandalonePlayer = false;
			this.playerControl.TabIndex = 0;
			// 
			// MediaToolBar
			// 
			this.Controls.Add(this.playerControl);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MediaToolBar";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.Size = new System.Drawing.Size(346, 65);
			this.ResumeLayout(false);

		}


		#endregion


	}
}
