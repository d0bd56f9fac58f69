namespace ZalleRo.FittingApp.Fentanix
{
    partial class WizToolBar
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizToolBar));
            this.tbMuteRight = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.toolBarImageSet1 = new ZalleRo.FittingApp.Fentanix.ToolBarImageSet(this.components);
            this.tbMuteLeft = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbUndo = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbRecalculate = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.SuspendLayout();
            // 
            // tbMuteRight
            // 
            this.tbMuteRight.AccessibleDescription = resources.GetString("tbMuteRight.AccessibleDescription");
            this.tbMuteRight.AccessibleName = resources.GetString("tbMuteRight.AccessibleName");
            this.tbMuteRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbMuteRight.Anchor")));
            this.tbMuteRight.BackColor = System.Drawing.Color.LightGray;
            this.tbMuteRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbMuteRight.BackgroundImage")));
            this.tbMuteRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbMuteRight.Dock")));
            this.tbMuteRight.Enabled = ((bool)(resources.GetObject("tbMuteRight.Enabled")));
            this.tbMuteRight.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("tbMuteRight.FlatStyle")));
            this.tbMuteRight.Font = ((System.Drawing.Font)(resources.GetObject("tbMuteRight.Font")));
            this.tbMuteRight.Image = ((System.Drawing.Image)(resources.GetObject("tbMuteRight.Image")));
            this.tbMuteRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbMuteRight.ImageAlign")));
            this.tbMuteRight.ImageIndex = ((int)(resources.GetObject("tbMuteRight.ImageIndex")));
            this.tbMuteRight.ImageSet = this.toolBarImageSet1;
            this.tbMuteRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbMuteRight.ImeMode")));
            this.tbMuteRight.Location = ((System.Drawing.Point)(resources.GetObject("tbMuteRight.Location")));
            this.tbMuteRight.Name = "tbMuteRight";
            this.tbMuteRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbMuteRight.RightToLeft")));
            this.tbMuteRight.Size = ((System.Drawing.Size)(resources.GetObject("tbMuteRight.Size")));
            this.tbMuteRight.TabIndex = ((int)(resources.GetObject("tbMuteRight.TabIndex")));
            this.tbMuteRight.Text = resources.GetString("tbMuteRight.Text");
            this.tbMuteRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbMuteRight.TextAlign")));
            this.tbMuteRight.ToolTipText = resources.GetString("tbMuteRight.ToolTipText");
            this.tbMuteRight.Visible = ((bool)(resources.GetObject("tbMuteRight.Visible")));
            // 
            // tbMuteLeft
            // 
            this.tbMuteLeft.AccessibleDescription = resources.GetString("tbMuteLeft.AccessibleDescription");
            this.tbMuteLeft.AccessibleName = resources.GetString("tbMuteLeft.AccessibleName");
            this.tbMuteLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbMuteLeft.Anchor")));
            this.tbMuteLeft.BackColor = System.Drawing.Color.LightGray;
            this.tbMuteLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbMuteLeft.BackgroundImage")));
            this.tbMuteLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbMuteLeft.Dock")));
            this.tbMuteLeft.Enabled = ((bool)(resources.GetObject("tbMuteLeft.Enabled")));
            this.tbMuteLeft.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("tbMuteLeft.FlatStyle")));
            this.tbMuteLeft.Font = ((System.Drawing.Font)(resources.GetObject("tbMuteLeft.Font")));
            this.tbMuteLeft.Image = ((System.Drawing.Image)(resources.GetObject("tbMuteLeft.Image")));
            this.tbMuteLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbMuteLeft.ImageAlign")));
            this.tbMuteLeft.ImageIndex = ((int)(resources.GetObject("tbMuteLeft.ImageIndex")));
            this.tbMuteLeft.ImageSet = this.toolBarImageSet1;
            this.tbMuteLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbMuteLeft.ImeMode")));
            this.tbMuteLeft.Location = ((System.Drawing.Point)(resources.GetObject("tbMuteLeft.Location")));
            this.tbMuteLeft.Name = "tbMuteLeft";
            this.tbMuteLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbMuteLeft.RightToLeft")));
            this.tbMuteLeft.Size = ((System.Drawing.Size)(resources.GetObject("tbMuteLeft.Size")));
            this.tbMuteLeft.TabIndex = ((int)(resources.GetObject("tbMuteLeft.TabIndex")));
            this.tbMuteLeft.Text = resources.GetString("tbMuteLeft.Text");
            this.tbMuteLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbMuteLeft.TextAlign")));
            this.tbMuteLeft.ToolTipText = resources.GetString("tbMuteLeft.ToolTipText");
            this.tbMuteLeft.Visible = ((bool)(resources.GetObject("tbMuteLeft.Visible")));
            // 
            // tbUndo
            // 
            this.tbUndo.AccessibleDescription = resources.GetString("tbUndo.AccessibleDescription");
            this.tbUndo.AccessibleName = resources.GetString("tbUndo.AccessibleName");
            this.tbUndo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbUndo.Anchor")));
            this.tbUndo.BackColor = System.Drawing.Color.LightGray;
            this.tbUndo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbUndo.BackgroundImage")));
            this.tbUndo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbUndo.Dock")));
            this.tbUndo.Enabled = ((bool)(resources.GetObject("tbUndo.Enabled")));
            this.tbUndo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("tbUndo.FlatStyle")));
            this.tbUndo.Font = ((System.Drawing.Font)(resources.GetObject("tbUndo.Font")));
            this.tbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tbUndo.Image")));
            this.tbUndo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbUndo.ImageAlign")));
            this.tbUndo.ImageIndex = ((int)(resources.GetObject("tbUndo.ImageIndex")));
            this.tbUndo.ImageSet = this.toolBarImageSet1;
            this.tbUndo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbUndo.ImeMode")));
            this.tbUndo.Location = ((System.Drawing.Point)(resources.GetObject("tbUndo.Location")));
            this.tbUndo.Name = "tbUndo";
            this.tbUndo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbUndo.RightToLeft")));
            this.tbUndo.Size = ((System.Drawing.Size)(resources.GetObject("tbUndo.Size")));
            this.tbUndo.TabIndex = ((int)(resources.GetObject("tbUndo.TabIndex")));
            this.tbUndo.Text = resources.GetString("tbUndo.Text");
            this.tbUndo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbUndo.TextAlign")));
            this.tbUndo.ToolTipText = resources.GetString("tbUndo.ToolTipText");
            this.tbUndo.Visible = ((bool)(resources.GetObject("tbUndo.Visible")));
            // 
            // tbRecalculate
            // 
            this.tbRecalculate.AccessibleDescription = resources.GetString("tbRecalculate.AccessibleDescription");
            this.tbRecalculate.AccessibleName = resources.GetString("tbRecalculate.AccessibleName");
            this.tbRecalculate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbRecalculate.Anchor")));
            this.tbRecalculate.BackColor = System.Drawing.Color.LightGray;
            this.tbRecalculate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbRecalculate.BackgroundImage")));
            this.tbRecalculate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbRecalculate.Dock")));
            this.tbRecalculate.Enabled = ((bool)(resources.GetObject("tbRecalculate.Enabled")));
            this.tbRecalculate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("tbRecalculate.FlatStyle")));
            this.tbRecalculate.Font = ((System.Drawing.Font)(resources.GetObject("tbRecalculate.Font")));
            this.tbRecalculate.Image = ((System.Drawing.Image)(resources.GetObject("tbRecalculate.Image")));
            this.tbRecalculate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbRecalculate.ImageAlign")));
            this.tbRecalculate.ImageIndex = ((int)(resources.GetObject("tbRecalculate.ImageIndex")));
            this.tbRecalculate.ImageSet = this.toolBarImageSet1;
            this.tbRecalculate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbRecalculate.ImeMode")));
            this.tbRecalculate.Location = ((System.Drawing.Point)(resources.GetObject("tbRecalculate.Location")));
            this.tbRecalculate.Name = "tbRecalculate";
            this.tbRecalculate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbRecalculate.RightToLeft")));
            this.tbRecalculate.Size = ((System.Drawing.Size)(resources.GetObject("tbRecalculate.Size")));
            this.tbRecalculate.TabIndex = ((int)(resources.GetObject("tbRecalculate.TabIndex")));
            this.tbRecalculate.Text = resources.GetString("tbRecalculate.Text");
            this.tbRecalculate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tbRecalculate.TextAlign")));
            this.tbRecalculate.ToolTipText = resources.GetString("tbRecalculate.ToolTipText");
            this.tbRecalculate.Visible = ((bool)(resources.GetObject("tbRecalculate.Visible")));
            // 
            // WizToolBar
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));

            this.Controls.Add(this.tbRecalculate);
            this.Controls.Add(this.tbUndo);
            this.Controls.Add(this.tbMuteLeft);
            this.Controls.Add(this.tbMuteRight);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizToolBar";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_initialized)
                {
                    RemoveTriggers();
                }
            }
            base.Dispose(disposing);
        }

        private AppPlatform.Gui.ToolBarButton tbMuteRight;


        private AppPlatform.Gui.ToolBarButton tbMuteLeft;

        private AppPlatform.Gui.ToolBarButton tbUndo;
        private ToolBarImageSet toolBarImageSet1;
        private AppPlatform.Gui.ToolBarButton tbRecalculate;
    }
}
