/*
 * Shows a product picture per side that follows the colour chosen in HiSelector's combo boxes. The
 * wiring is the same as the swatch selector. Initialize fills the combo boxes through the base
 * class, orders the caption panels left then right, subscribes to ColorChanged and draws both
 * sides once. Each later change replaces the background image of only the affected side.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Allows the user to select a color for a hi and see a picture for it.
    /// </summary>
    public class HiPictureSelector : HiSelector
    {
        private CaptionPanel[] picturePanels;
        
        private System.ComponentModel.IContainer components = null;
        private CaptionPanel captionPanelRight;
        private CaptionPanel captionPanelLeft;

        public HiPictureSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public override void Initialize()
        {
            base.Initialize();

            // The order must match cbColors (left at index 0), because both arrays are indexed by
            // (int)side.
            picturePanels = new CaptionPanel[2] { this.captionPanelLeft, this.captionPanelRight };
            this.ColorChanged += new SideEventHandler(HiSelector_ColorChanged);
            InitColorPanels();
        }

        protected override void UpdateColorPanel(Side side)
        {
            // CommonData holds the current selection per side. A null entry means there is no
            // product for that side, so its picture is cleared.
            IHiSelectionInfo selInfo = CommonData.CurrentHiSelectionInfo[(int)side];

            if (selInfo == null)
            {
                this.picturePanels[(int)side].BackgroundImage = null;
                return;
            }

            // The picture depends on the product ID, the side and the selected colour code. The
            // code is "" when the side's combo box has no selection.
            this.picturePanels[(int)side].BackgroundImage = CommonData.GetHiPicture(selInfo.ProductID, side, GetSelectedColor(side));
        }
        
        private void HiSelector_ColorChanged(object sender, SideEventArgs e)
        {
            UpdateColorPanel(e.Side);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                this.ColorChanged -= new SideEventHandler(HiSelector_ColorChanged);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiPictureSelector));
            this.captionPanelRight = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.captionPanelLeft = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.columnControl3.SuspendLayout();
            this.columnControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // columnControl3
            // 
            this.columnControl3.Controls.Add(this.captionPanelRight);
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.SetChildIndex(this.comboBoxColorRight, 0);
            this.columnControl3.Controls.SetChildIndex(this.captionPanelRight, 0);
            // 
            // columnControl4
            // 
            this.columnControl4.Controls.Add(this.captionPanelLeft);
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.SetChildIndex(this.captionPanelLeft, 0);
            this.columnControl4.Controls.SetChildIndex(this.comboBoxColorLeft, 0);
            // 
            // comboBoxColorLeft
            // 
            resources.ApplyResources(this.comboBoxColorLeft, "comboBoxColorLeft");
            // 
            // comboBoxColorRight
            // 
            resources.ApplyResources(this.comboBoxColorRight, "comboBoxColorRight");
            // 
            // captionPanelRight
            // 
            resources.ApplyResources(this.captionPanelRight, "captionPanelRight");
            this.captionPanelRight.BackColor = System.Drawing.Color.White;
            this.captionPanelRight.ButtonImage = null;
            this.captionPanelRight.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelRight.Name = "captionPanelRight";
            this.captionPanelRight.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
            this.captionPanelRight.TextHeight = 20;
            // 
            // captionPanelLeft
            // 
            resources.ApplyResources(this.captionPanelLeft, "captionPanelLeft");
            this.captionPanelLeft.BackColor = System.Drawing.Color.White;
            this.captionPanelLeft.ButtonImage = null;
            this.captionPanelLeft.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelLeft.Name = "captionPanelLeft";
            this.captionPanelLeft.TextFontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
            this.captionPanelLeft.TextHeight = 20;
            // 
            // HiPictureSelector
            // 
            this.Name = "HiPictureSelector";
            resources.ApplyResources(this, "$this");
            this.columnControl3.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelLeft)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }            
}
