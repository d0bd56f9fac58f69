using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    partial class BinauralStreamingNewControl
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinauralStreamingNewControl));
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxA = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxA)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Image = null;
            this.label1.Name = "label1";
            // 
            // comboBoxA
            // 
            resources.ApplyResources(this.comboBoxA, "comboBoxA");
            this.comboBoxA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxA.FormattingEnabled = true;
            this.comboBoxA.Name = "comboBoxA";
            this.comboBoxA.SelectedIndexChanged += new System.EventHandler(this.comboBoxA_SelectedIndexChanged);
            // 
            // BinauralStreamingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxA);
            this.Name = "BinauralStreamingControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalleRo.AppPlatform.Gui.Label label1;
        private ImageComboBox comboBoxA;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
