/*
 * Shows one colour swatch per side next to HiSelector's colour combo boxes. Initialize first lets
 * the base fill the combo boxes. It then puts both panels in an array indexed by (int)side,
 * subscribes to ColorChanged and paints each side once. After that, every selection change
 * repaints only the side it came from. Until the owner calls Initialize, colorSelectors is null.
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
    public class HiColorSelector : HiSelector
    {
        private HiColorPanel hiColorPanelLeft;
        private HiColorPanel hiColorPanelRight;
        private HiColorPanel[] colorSelectors;

        private System.ComponentModel.IContainer components = null;

        public HiColorSelector()
		{
			InitializeComponent();
		}

        public override void Initialize()
        {
            base.Initialize();

            // Keep the order left, then right, to match cbColors in the base class, because both
            // arrays are indexed by (int)side.
            this.colorSelectors = new HiColorPanel[2] { this.hiColorPanelLeft, this.hiColorPanelRight };
            this.ColorChanged += new SideEventHandler(HiSelector_ColorChanged);
            InitColorPanels();
        }

        protected override void UpdateColorPanel(Side side)
        {
            string clrCode = GetSelectedColor(side);
            // GetSelectedColor returns "" when that side's combo box has no selection. The panel
            // is then disabled and keeps whatever colours it had.
            if (clrCode == string.Empty)
            {
                this.colorSelectors[(int)side].Enabled = false;
                return;
            }

            // HiColor.GetColors turns the selected code into the panel's colours, and the panel
            // becomes usable again.
            this.colorSelectors[(int)side].SetColor(HiColor.GetColors(clrCode));
            this.colorSelectors[(int)side].Enabled = true;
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiColorSelector));
            this.hiColorPanelLeft = new ZalleRo.FittingApp.Fentanix.HiColorPanel();
            this.hiColorPanelRight = new ZalleRo.FittingApp.Fentanix.HiColorPanel();
            this.columnControl3.SuspendLayout();
            this.columnControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hiColorPanelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hiColorPanelRight)).BeginInit();
            this.SuspendLayout();
            // 
            // columnControl3
            // 
            this.columnControl3.Controls.Add(this.hiColorPanelRight);
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.SetChildIndex(this.comboBoxColorRight, 0);
            this.columnControl3.Controls.SetChildIndex(this.hiColorPanelRight, 0);
            // 
            // columnControl4
            // 
            this.columnControl4.Controls.Add(this.hiColorPanelLeft);
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.SetChildIndex(this.hiColorPanelLeft, 0);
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
            // hiColorPanelLeft
            // 
            resources.ApplyResources(this.hiColorPanelLeft, "hiColorPanelLeft");
            this.hiColorPanelLeft.Color1 = System.Drawing.Color.Silver;
            this.hiColorPanelLeft.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(51)))));
            this.hiColorPanelLeft.Name = "hiColorPanelLeft";
            // 
            // hiColorPanelRight
            // 
            resources.ApplyResources(this.hiColorPanelRight, "hiColorPanelRight");
            this.hiColorPanelRight.Color1 = System.Drawing.Color.Silver;
            this.hiColorPanelRight.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(51)))));
            this.hiColorPanelRight.Name = "hiColorPanelRight";
            // 
            // HiColorSelector
            // 
            this.Name = "HiColorSelector";
            resources.ApplyResources(this, "$this");
            this.columnControl3.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxColorRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hiColorPanelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hiColorPanelRight)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
