namespace ZalleRo.FittingApp.Fentanix {
   partial class InfoSlide {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoSlide));
         this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
         this.pictureBoxContent = new System.Windows.Forms.PictureBox();
         this.labelExplanation = new ZalleRo.AppPlatform.Gui.Label();
         this.tableLayoutPanelOverall = new System.Windows.Forms.TableLayoutPanel();
         this.labelHeader = new ZalleRo.AppPlatform.Gui.Label();
         this.labelFooter = new ZalleRo.AppPlatform.Gui.Label();
         this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
         this.tableLayoutPanelTop.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContent)).BeginInit();
         this.tableLayoutPanelOverall.SuspendLayout();
         this.SuspendLayout();
         // 
         // tableLayoutPanelTop
         // 
         resources.ApplyResources(this.tableLayoutPanelTop, "tableLayoutPanelTop");
         this.tableLayoutPanelTop.Controls.Add(this.pictureBoxContent, 1, 0);
         this.tableLayoutPanelTop.Controls.Add(this.labelExplanation, 0, 0);
         this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tableLayoutPanelTop, null);
         this.tableLayoutPanelTop.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
         this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
         this.tableLayoutPanelTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelTop_MouseDown);
         // 
         // pictureBoxContent
         // 
         resources.ApplyResources(this.pictureBoxContent, "pictureBoxContent");
         this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxContent, null);
         this.pictureBoxContent.Name = "pictureBoxContent";
         this.pictureBoxContent.TabStop = false;
         this.pictureBoxContent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxContent_MouseDown);
         // 
         // labelExplanation
         // 
         resources.ApplyResources(this.labelExplanation, "labelExplanation");
         this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelExplanation, null);
         this.labelExplanation.Image = null;
         this.labelExplanation.Name = "labelExplanation";
         this.labelExplanation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelExplanation_MouseDown);
         // 
         // tableLayoutPanelOverall
         // 
         resources.ApplyResources(this.tableLayoutPanelOverall, "tableLayoutPanelOverall");
         this.tableLayoutPanelOverall.Controls.Add(this.tableLayoutPanelTop, 0, 1);
         this.tableLayoutPanelOverall.Controls.Add(this.labelHeader, 0, 0);
         this.tableLayoutPanelOverall.Controls.Add(this.labelFooter, 0, 2);
         this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tableLayoutPanelOverall, null);
         this.tableLayoutPanelOverall.Name = "tableLayoutPanelOverall";
         this.tableLayoutPanelOverall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelOverall_MouseDown);
         // 
         // labelHeader
         // 
         resources.ApplyResources(this.labelHeader, "labelHeader");
         this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelHeader, null);
         this.labelHeader.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Font10SemiBold;
         this.labelHeader.Image = null;
         this.labelHeader.Name = "labelHeader";
         this.labelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelHeader_MouseDown);
         // 
         // labelFooter
         // 
         resources.ApplyResources(this.labelFooter, "labelFooter");
         this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelFooter, null);
         this.labelFooter.Image = null;
         this.labelFooter.Name = "labelFooter";
         this.labelFooter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelFooter_MouseDown);
         // 
         // faLogExtenderProvider1
         // 
         this.faLogExtenderProvider1.Description = "InfoSlides (NoInstruments screen)";
         // 
         // InfoSlide
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.tableLayoutPanelOverall);
         this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
         this.Name = "InfoSlide";
         this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InfoSlide_MouseDown);
         this.Resize += new System.EventHandler(this.InfoSlide_Resize);
         this.tableLayoutPanelTop.ResumeLayout(false);
         this.tableLayoutPanelTop.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContent)).EndInit();
         this.tableLayoutPanelOverall.ResumeLayout(false);
         this.tableLayoutPanelOverall.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion

      private ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
      private System.Windows.Forms.PictureBox pictureBoxContent;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOverall;
      private ZalleRo.AppPlatform.Gui.Label labelHeader;
      private ZalleRo.AppPlatform.Gui.Label labelFooter;
      private ZalleRo.AppPlatform.Gui.Label labelExplanation;
   }
}
