using System;
using System.Windows.Forms;
using System.Drawing;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.Resources;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class InfoBoxControl : UserControl
    {
        /// <summary>
        /// Event for OnMouseMove delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        public delegate void OnMouseMoveDelegate(object sender, EventArgs args);
        /// <summary>
        /// Occurs when [on button mouse enter].
        /// </summary>
        public event OnMouseMoveDelegate OnButtonMouseEnter;
        /// <summary>
        /// Occurs when [on button mouse leave].
        /// </summary>
        public event OnMouseMoveDelegate OnButtonMouseLeave;

        /// <summary>
        /// The normal height, height of control without area for overlay
        /// </summary>
        private int _normalHeight;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InfoBoxControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Sets the normal control height.
        /// </summary>
        /// <param name="height">The height.</param>
        public void SetNormalControlHeight(int height)
        {
            this.Height = height;
            this._normalHeight = height;
            panelLine.Height = height;
            bitmapButtonInfo.Top = height / 2 - bitmapButtonInfo.Height / 2;
        }

        /// <summary>
        /// Handles the MouseEnter event of the bitmapButtonInfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bitmapButtonInfo_MouseEnter(object sender, EventArgs e)
        {
            MouseEnter -= new EventHandler(bitmapButtonInfo_MouseEnter);

            if (this.OnButtonMouseEnter != null)
            {
                this.OnButtonMouseEnter(sender, e);
            }

            MouseEnter += new EventHandler(bitmapButtonInfo_MouseEnter);

        }


        /// <summary>
        /// Handles the MouseLeave event of the bitmapButtonInfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bitmapButtonInfo_MouseLeave(object sender, EventArgs e)
        {
            MouseLeave -= new EventHandler(bitmapButtonInfo_MouseLeave);

            if (this.OnButtonMouseLeave != null)
            {
                this.OnButtonMouseLeave(sender, e);
            }

            MouseLeave += new EventHandler(bitmapButtonInfo_MouseLeave);
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoBoxControl));
            this.bitmapButtonInfo = new ZalleRo.AppPlatform.Gui.BitmapButton();
            this.panelLine = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // bitmapButtonInfo
            // 
            this.bitmapButtonInfo.Image = null;
            this.bitmapButtonInfo.Location = new System.Drawing.Point(0, 63);
            this.bitmapButtonInfo.Name = "bitmapButtonInfo";
            this.bitmapButtonInfo.NormalImage = ZalleRo.AppPlatform.Gui.Images.GetImage(24, 0);
            this.bitmapButtonInfo.Size = new System.Drawing.Size(24, 24);
            this.bitmapButtonInfo.TabIndex = 0;
            this.bitmapButtonInfo.UseVisualStyleBackColor = true;
            this.bitmapButtonInfo.MouseLeave += new System.EventHandler(this.bitmapButtonInfo_MouseLeave);
            this.bitmapButtonInfo.MouseEnter += new System.EventHandler(this.bitmapButtonInfo_MouseEnter);
            // 
            // panelLine
            // 
            this.panelLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLine.Location = new System.Drawing.Point(11, 0);
            this.panelLine.Name = "panelLine";
            this.panelLine.Size = new System.Drawing.Size(2, 150);
            this.panelLine.TabIndex = 1;
            // 
            // InfoBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bitmapButtonInfo);
            this.Controls.Add(this.panelLine);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfoBoxControl";
            this.Size = new System.Drawing.Size(24, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalleRo.AppPlatform.Gui.BitmapButton bitmapButtonInfo;
        private System.Windows.Forms.Panel panelLine;

    }
}
