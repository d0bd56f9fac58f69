/*
 * Shows a borderless popup, kept out of the taskbar, that describes a selected item in two
 * rich-text columns and fades in and out through the user32 AnimateWindow call. Display asks
 * UpdateToolTip to fill the columns via HiInfoToolTipBuilder, rebuilding only when the item's
 * ProductID changes, and shows the popup only if the left column ends up with text. Visibility
 * changes and closing are routed to Animate.
 */
using System;
using System.Windows.Forms;
using DataFac = ZalleRo.AppFramework.Data.Main.DataFacade;
using ZalleRo.AppFramework.BusinessTypes;
using System.IO;


using System.Drawing;
using System.ComponentModel;

namespace ZalleRo.FittingApp.Fentanix
{
    public class HiInfoToolTip : Form
    {
        #region Animation Properties

        /// <summary>
        /// AnimateWindow flags; Animate uses AW_BLEND to fade in and AW_HIDE with AW_BLEND to fade
        /// out.
        /// </summary>
        const int AW_ACTIVATE = 131072;
        const int AW_HIDE = 65536;
        const int AW_BLEND = 524288;
        const int AW_CENTER = 16;
        const int AW_ROLL = 0;
        const int AW_SLIDE = 262144;
        const int AW_HOR_POSITIVE = 1;
        const int AW_HOR_NEGATIVE = 2;
        const int AW_VER_POSITIVE = 4;
        const int AW_VER_NEGATIVE = 8;

        const int SW_SHOWNOACTIVATE = 4;
        const int HWND_TOPMOST = -1;
        const int HWND_TOP = 0;
        const int SWP_NOACTIVATE = 0x0010;

        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern bool AnimateWindow(IntPtr hWnd, int dwTime, int dwFlags);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        protected static extern bool ShowWindow(IntPtr hWnd, int flags);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        protected static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        #endregion

        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox1;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox2;
        private System.Windows.Forms.RichTextBox richTextBoxHIInfo1;
        private System.Windows.Forms.RichTextBox richTextBoxHIInfo2;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// ProductID whose text is in the columns; empty until the first build.
        /// </summary>
        private string _curProductID = string.Empty;

        public HiInfoToolTip()
        {
            InitializeComponent();

            this.VisibleChanged += new EventHandler(HiInfoToolTip_VisibleChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(HiInfoToolTip_Closing);
        }

        //used for showing the tooltip
        public void Display(Rectangle bounds, IHiSelectionInfo hiInfo)
        {
            if (UpdateToolTip(hiInfo))
            {
                if (!this.Visible)
                {
                    // Bounds apply only while hidden; a popup already on screen keeps its place
                    // and size.
                    SetWindowPos(this.Handle, HWND_TOP, bounds.Left, bounds.Top, bounds.Width, bounds.Height, SWP_NOACTIVATE);
                    // Both calls use no-activate flags so the popup does not take focus.
                    ShowWindow(this.Handle, SW_SHOWNOACTIVATE);

                    Refresh();
                }
            }
            else
            {
                Hide();
            }
        }

        /// <summary>
        /// Hides the base Hide instead of overriding it, so calls through a Form reference skip the
        /// fade; does nothing when already hidden.
        /// </summary>
        public new void Hide()
        {
            if (this.Visible)
            {
                Animate(false);
                base.Hide();
            }
        }

        private bool UpdateToolTip(IHiSelectionInfo hiInfo)
        {
            if (hiInfo == null)
                return false;

            if (_curProductID != hiInfo.ProductID)
            {
                // The builder's constructor clears both columns, so an item that fails the
                // builder's Show test leaves them empty and Display hides the popup.
                HiInfoToolTipBuilder tmpHIInfoTTBuilder = new HiInfoToolTipBuilder(richTextBoxHIInfo1, richTextBoxHIInfo2, hiInfo);

                if (tmpHIInfoTTBuilder.Show)
                    tmpHIInfoTTBuilder.Create();

                // Stored even when nothing was written, so such an item is not rebuilt on its next
                // call either.
                _curProductID = hiInfo.ProductID;
            }

            return (richTextBoxHIInfo1.TextLength > 0);
        }

        private bool Animate(bool show)
        {
            // On Windows NT 4 and earlier, which lack AnimateWindow, Visible is set directly and
            // success is reported.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT &&
                System.Environment.OSVersion.Version.Major <= 4)
            {
                base.Visible = show;
                return true;
            }
            // Fades over 300 milliseconds; the user32 result is returned.
            return AnimateWindow(this.Handle, 300, show ? AW_BLEND : (AW_HIDE | AW_BLEND));
        }

        private void HiInfoToolTip_VisibleChanged(object sender, EventArgs e)
        {
            Animate(this.Visible);
        }

        private void HiInfoToolTip_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Animate(false);
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.richTextBoxHIInfo1 = new System.Windows.Forms.RichTextBox();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.groupBox2 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.richTextBoxHIInfo2 = new System.Windows.Forms.RichTextBox();
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControl1
            // 
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableControl1.Location = new System.Drawing.Point(0, 0);
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Size = new System.Drawing.Size(742, 167);
            this.tableControl1.Space = 0;
            this.tableControl1.TabIndex = 5;
            // 
            // rowControl1
            // 
            this.rowControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Columns.Add(this.columnControl2);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl2);
            this.rowControl1.HeightPercent = 0;
            this.rowControl1.HeightPixel = 0;
            this.rowControl1.HeightTypeInt = 0;
            this.rowControl1.Location = new System.Drawing.Point(0, 0);
            this.rowControl1.Name = "rowControl1";
            this.rowControl1.Size = new System.Drawing.Size(742, 167);
            this.rowControl1.Space = 0;
            this.rowControl1.TabIndex = 0;
            // 
            // columnControl1
            // 
            this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.columnControl1.Controls.Add(this.groupBox1);
            this.columnControl1.Location = new System.Drawing.Point(0, 0);
            this.columnControl1.Name = "columnControl1";
            this.columnControl1.Size = new System.Drawing.Size(371, 167);
            this.columnControl1.Space = 0;
            this.columnControl1.TabIndex = 0;
            this.columnControl1.WidthPercent = 0;
            this.columnControl1.WidthPixel = 0;
            this.columnControl1.WidthTypInt = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Info;
            this.groupBox1.BorderColor = System.Drawing.Color.Gray;
            this.groupBox1.BorderSize = 1;
            this.groupBox1.Controls.Add(this.richTextBoxHIInfo1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomLeft;
            this.groupBox1.Size = new System.Drawing.Size(371, 167);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // richTextBoxHIInfo1
            // 
            this.richTextBoxHIInfo1.AcceptsTab = true;
            this.richTextBoxHIInfo1.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBoxHIInfo1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxHIInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxHIInfo1.Location = new System.Drawing.Point(4, 4);
            this.richTextBoxHIInfo1.Name = "richTextBoxHIInfo1";
            this.richTextBoxHIInfo1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBoxHIInfo1.Size = new System.Drawing.Size(363, 159);
            this.richTextBoxHIInfo1.TabIndex = 5;
            this.richTextBoxHIInfo1.Text = "fdsfasdfasdfasd\nasdf sadfasd fsad";
            // 
            // columnControl2
            // 
            this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.columnControl2.Controls.Add(this.groupBox2);
            this.columnControl2.Location = new System.Drawing.Point(371, 0);
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.Size = new System.Drawing.Size(371, 167);
            this.columnControl2.Space = 0;
            this.columnControl2.TabIndex = 1;
            this.columnControl2.WidthPercent = 0;
            this.columnControl2.WidthPixel = 0;
            this.columnControl2.WidthTypInt = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.SystemColors.Info;
            this.groupBox2.BorderColor = System.Drawing.Color.Gray;
            this.groupBox2.BorderSize = 1;
            this.groupBox2.Controls.Add(this.richTextBoxHIInfo2);
            this.groupBox2.Location = new System.Drawing.Point(-1, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopRight | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomRight;
            this.groupBox2.Size = new System.Drawing.Size(371, 167);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // richTextBoxHIInfo2
            // 
            this.richTextBoxHIInfo2.AcceptsTab = true;
            this.richTextBoxHIInfo2.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBoxHIInfo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxHIInfo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxHIInfo2.Location = new System.Drawing.Point(4, 4);
            this.richTextBoxHIInfo2.Name = "richTextBoxHIInfo2";
            this.richTextBoxHIInfo2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBoxHIInfo2.Size = new System.Drawing.Size(363, 159);
            this.richTextBoxHIInfo2.TabIndex = 5;
            this.richTextBoxHIInfo2.Text = "";
            // 
            // HiInfoToolTip
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(742, 167);
            this.ControlBox = false;
            this.Controls.Add(this.tableControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HiInfoToolTip";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
