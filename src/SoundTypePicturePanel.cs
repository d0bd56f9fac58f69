/*
 * A user control that shows a caption panel whose body is either a sound-type picture, drawn as
 * the caption panel's background image, or a binaural curve display docked inside it. Setting
 * SituationId or PanelType, or clicking the caption button, runs UpdatePanelContent. That method
 * swaps the child controls while drawing is suspended, then resets the caption text and button
 * image, copies the parent's back color, refreshes and traces the change. Theme changes only
 * re-sync the caption color.
 */
namespace ZalleRo.FittingApp.Fentanix {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZalleRo.Resources;
	using ZalleRo.AppPlatform.Gui;
	using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

    /// <summary>
    /// Panel that shows either the picture or the curves of a sound type.
    /// </summary>
    public class SoundTypePicturePanel : System.Windows.Forms.UserControl {

		/// <summary>
		/// Raised only after the caption button toggles the view; setting PanelType in code does
		/// not raise it.
		/// </summary>
		public event System.EventHandler ShowPictureChanged;

		private CaptionPanel captionPanel;
		private BinauralCurveDisplay binauralCurveDisplay;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Never holds Modifications when set through PanelType, because the setter maps that value
		/// to Curves.
		/// </summary>
		private PanelType _panelType;
		private BinauralModificationDisplay binauralModificationDisplay;
		/// <summary>
		/// Restored when the caption button is shown again; ScaleControl rescales it so the
		/// restored value matches the scaled layout.
		/// </summary>
		private int _defaultPaddingTop;
		private string _captionTextAddition = "";
		/// <summary>
		/// Key for both the picture resource and the caption string; while empty, UpdatePicture
		/// loads nothing.
		/// </summary>
		private string _situationId = "";

		public SoundTypePicturePanel() {
			InitializeComponent();
			AddBinauralModificationDisplay();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// Read after InitializeComponent, so this holds the caption panel's designer padding
			// of 48.
			_defaultPaddingTop = captionPanel.DockPadding.Top;
			// Any exception from subscribing is ignored, so construction still completes but theme
			// changes are not followed.
			try {
				GuiTheme.Changed += new EventHandler(GuiTheme_Changed);
			} catch {}
		}
		public string CaptionText {
			set {
				captionPanel.Text = value;
			}
			get {
				return captionPanel.Text;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaptionButtonVisible {
			set {
				// Hiding the button drops the top padding to 0 so the body fills the caption area;
				// showing it again restores _defaultPaddingTop, for example 48 when unscaled.
				if (captionPanel.ButtonVisible != value) {
					captionPanel.ButtonVisible = value;
					captionPanel.DockPadding.Top = value ? _defaultPaddingTop : 0;
				}
			}
			get {
				return captionPanel.ButtonVisible;
			}
		}
		[DefaultValue("")]
		public string CaptionTextAddition {
			set {
				if (_captionTextAddition != value) {
					_captionTextAddition = value;
				}
				// Rewritten even when the value is unchanged. If the sound-type string is "A" and
				// the value is "B", the caption becomes "A [B]". UpdateCaption later replaces it
				// with the plain sound-type string.
				captionPanel.Text = string.Format("{0} [{1}]", 
					GuiStrings.GetSoundTypeString(_situationId),
					_captionTextAddition);
			}
			get {
				return _captionTextAddition;
			}
		} 
		public Image Image {
			set {
				captionPanel.BackgroundImage = value;
			}
			get {
				return captionPanel.BackgroundImage;
			}
		}
		public BinauralCurveDisplay BinauralCurveDisplay {
			get {
				return binauralCurveDisplay;
			}
		}
		public BinauralModificationDisplay BinauralModificationDisplay {
			get {
				return binauralModificationDisplay;
			}
		}
		public string SituationId {
			set {
				if (_situationId != value) {
					_situationId = value;
					// Content is rebuilt only on a real change, so setting the same id again does
					// not reload the picture.
					UpdatePanelContent();
				}
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PanelType PanelType {
            set
            {
                //#P20502 Keine Änderung im Panel
                PanelType tmp = value == PanelType.Modifications ? PanelType.Curves : value;
                // Compares the mapped value, so asking for Modifications while Curves is shown
                // changes nothing.
                if (_panelType != tmp)
                {
                    _panelType = tmp;
					UpdatePanelContent();
				}
			}
			get {
				return _panelType;
			}
		}
		private void UpdatePicture() {
            // With an empty id, the current background image is kept rather than cleared.
            if (_situationId != "")
            {
                Image = SoundTypesResourceProvider.Instance.GetPicture(_situationId);
            }
		}
		private void UpdateCurveDisplay() {
		}
		private void UpdateCaption() {
			captionPanel.ButtonImage = GuiTools.GetImage("ImagesMisc." + ButtonImageName);
            //#P20442 MultiProg: name of the sound type only, the CaptionTextAddition is used for the side information
			captionPanel.Text = GuiStrings.GetSoundTypeString(_situationId);
		}
		private string ButtonImageName {
			get {
				// Picture selects var_kurve.png; Curves and any other value select var_bild.png.
				switch (_panelType) {
					case PanelType.Picture:
						return "var_kurve.png";
					case PanelType.Curves:
						return "var_bild.png";
					default:
						return "var_bild.png";
				}
			}
		}
		private void UpdateCaptionPanelColor() {
			// captionPanel is added to this control in InitializeComponent, so this copies the
			// control's own back color.
			captionPanel.BackColor = captionPanel.Parent.BackColor;
		}
		private void UpdatePanelContent() {
			ControlCollection controls;
			// Control removal and addition happen while drawing is suspended. Color, refresh and
			// trace follow after drawing resumes.
			using (new SuspendDrawing(this)) {
				controls = captionPanel.Controls;
				switch (PanelType) {
					case PanelType.Picture:
						if (controls.Contains(binauralCurveDisplay)) {
							controls.Remove(binauralCurveDisplay);
						}
						if (controls.Contains(binauralModificationDisplay)) {
							controls.Remove(binauralModificationDisplay);
						}	
						UpdatePicture();
						break;
					case PanelType.Curves:
						if (controls.Contains(binauralModificationDisplay)) {
							controls.Remove(binauralModificationDisplay);
						}
						if (!controls.Contains(binauralCurveDisplay)) {
							controls.Add(binauralCurveDisplay);
							// The toolbar selection is refreshed only when the display is newly
							// attached, not on every update.
							binauralCurveDisplay.CurveDisplayToolBar.UpdateSelection();
						}
						// Cleared so the picture is not drawn behind the curves.
						Image = null;
						UpdateCurveDisplay();
						break;
					case PanelType.Modifications:
						if (controls.Contains(binauralCurveDisplay)) {
							controls.Remove(binauralCurveDisplay);
						}
						if (!controls.Contains(binauralModificationDisplay)) {
							controls.Add(binauralModificationDisplay);
						}
						Image = null;				
						break;
				}
				UpdateCaption();
			}
			UpdateCaptionPanelColor();
			Refresh();
			FALogHelper.TraceCommand(this, "UpdatePanelContent", null, "PanelType", PanelType);
		}
		private void AddBinauralModificationDisplay() {
			// Built in code rather than by the designer and kept detached until the Modifications
			// case adds it. Its bounds copy the curve display's.
			binauralModificationDisplay = new BinauralModificationDisplay();
			binauralModificationDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			binauralModificationDisplay.Location = new System.Drawing.Point(0, 48);
			binauralModificationDisplay.Name = "binauralModificationDisplay";
			binauralModificationDisplay.Size = new System.Drawing.Size(768, 320);
			binauralModificationDisplay.TabIndex = 2;
		}
		private void captionPanel_ButtonClick(object sender, System.EventArgs e) {
			// Computes (current + 1) % 2, so enum value 0 becomes 1 and 1 becomes 0. The field is
			// written directly, bypassing the setter's mapping and change check.
			_panelType = (PanelType)Enum.Parse(typeof(PanelType), (((int)_panelType + 1) % 2).ToString());					// toggle panel type
			UpdatePanelContent();
			if (ShowPictureChanged != null) {
				ShowPictureChanged(this, System.EventArgs.Empty);
			}
		}
		private void GuiTheme_Changed(object sender, System.EventArgs e) {
			UpdateCaptionPanelColor();
		}
		protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified) {
			base.ScaleControl(factor, specified);
			float width = factor.Width;
			float height = factor.Height;
			// Example: 48 at a height factor of 1.25 becomes 60.
			_defaultPaddingTop = (int) System.Math.Round(_defaultPaddingTop * height);
			System.Windows.Forms.Control.ControlCollection controls = captionPanel.Controls;
			// A detached curve display is not reached by the base scaling of child controls, so it
			// is scaled here by hand.
			if(!controls.Contains(binauralCurveDisplay)) {
				binauralCurveDisplay.Scale(new SizeF(width, height));
			}
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				GuiTheme.Changed -= new EventHandler(GuiTheme_Changed);
				// Disposed explicitly because it may be detached from the control tree at this
				// point.
				binauralCurveDisplay.Dispose();
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundTypePicturePanel));
			captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			binauralCurveDisplay = new ZalleRo.FittingApp.Fentanix.BinauralCurveDisplay();
			((System.ComponentModel.ISupportInitialize)(captionPanel)).BeginInit();
			captionPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionPanel
			// 
			captionPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			captionPanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Bottom;
			captionPanel.ButtonImage = ((System.Drawing.Image)(resources.GetObject("captionPanel.ButtonImage")));
			captionPanel.ButtonVisible = true;
			captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
			captionPanel.Controls.Add(binauralCurveDisplay);
			captionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			captionPanel.DockPadding.Top = 48;
			captionPanel.ImageDrawMode = ZalleRo.AppPlatform.Gui.ImageDrawMode.DrawBottomRight;
			captionPanel.Location = new System.Drawing.Point(0, 0);
			captionPanel.Name = "captionPanel";
			captionPanel.Size = new System.Drawing.Size(768, 368);
			captionPanel.TabIndex = 0;
			captionPanel.Text = "captionPanel1";
			captionPanel.TextHeight = 20;
			captionPanel.ButtonClick += new System.EventHandler(captionPanel_ButtonClick);
			// 
			// binauralCurveDisplay
			// 
			binauralCurveDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			binauralCurveDisplay.Location = new System.Drawing.Point(0, 48);
			binauralCurveDisplay.Name = "binauralCurveDisplay";
			binauralCurveDisplay.Size = new System.Drawing.Size(768, 320);
			binauralCurveDisplay.TabIndex = 1;
			// 
			// SoundTypePicturePanel
			// 
			this.Controls.Add(captionPanel);
			this.Name = "SoundTypePicturePanel";
			this.Size = new System.Drawing.Size(768, 368);
			((System.ComponentModel.ISupportInitialize)(captionPanel)).EndInit();
			captionPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
