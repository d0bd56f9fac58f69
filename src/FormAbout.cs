using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ZalleRo.AppPlatform.Gui;


namespace ZalleRo.FittingApp.Fentanix
{	/// <summary>
	/// Summary description for FormAbout.
	/// </summary>
	public class FormAbout : System.Windows.Forms.Form
	{
        private System.ComponentModel.Container components;

        private ZalleRo.AppPlatform.Gui.ToolBarButton toolBarButtonClose;
        private ZalleRo.AppPlatform.Gui.ScrollingLabel scrollingLabel;

        string infoText;

		public FormAbout()
		{
			InitializeComponent();
			
			// DPI awareness
			ClientSize = BackgroundImage.Size;
			using (Graphics g=CreateGraphics()) 
			{
				// Divides the point size by the DPI factor so the text keeps its 96-DPI pixel
				// size; at 120 DPI, 8.25pt becomes 8.25*96/120 = 6.6pt.
				Font = new Font(Font.Name,Font.SizeInPoints*96f/g.DpiY,GraphicsUnit.Point);
			}

			infoText = ProductInfo.GetProduct()+"\n"+
				"Version: "+ProductInfo.GetProductVersion()+"\n"+
				ProductInfo.GetCopyright()+"\n"+
				ProductInfo.GetCompany();

			// Size is set to the image size again and automatic scaling is switched off, so form
			// scaling cannot change the image-sized client area.
			ClientSize = BackgroundImage.Size;
			AutoScaleMode = AutoScaleMode.None;

			Help.Enable(this,true);
		}

		private void InitCopyrightText()
		{
			// The whole embedded text is read into the label here; OnLoad turns scrolling on only
			// after this call.
			string txtPath = GuiTools.GetResourcePath("Text.copyright.txt");
			Stream txtStream = GetType().Assembly.GetManifestResourceStream(txtPath);
			StreamReader srStream = new StreamReader(txtStream);
			scrollingLabel.Text = srStream.ReadToEnd();
			srStream.Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			using(Pen pen = new Pen(Color.LightGray,2f))
			using(Brush brush = new SolidBrush(Color.Gray))
			{
				pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
				e.Graphics.DrawRectangle(pen,ClientRectangle);

				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				// Wraps the text to the client width less 20 pixels and bottom-aligns it 10 pixels
				// above the lower edge; with a height of 326 and a measured height of 52, top is
				// 326-52-10 = 264.
				SizeF size = e.Graphics.MeasureString(infoText,Font,ClientSize.Width-20,StringFormat.GenericDefault);
				int top = ClientSize.Height-(int)size.Height-10;
				e.Graphics.DrawString(infoText,Font,brush,new Point(10,top));
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAbout));
            this.toolBarButtonClose = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.scrollingLabel = new ZalleRo.AppPlatform.Gui.ScrollingLabel();
            this.SuspendLayout();
            // 
            // toolBarButtonClose
            // 
            this.toolBarButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolBarButtonClose.BackColor = System.Drawing.Color.LightGray;
            this.toolBarButtonClose.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.toolBarButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.toolBarButtonClose.Font = new System.Drawing.Font("Marlett", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.toolBarButtonClose.ForeColor = System.Drawing.Color.DimGray;
            this.toolBarButtonClose.Location = new System.Drawing.Point(477, 7);
            this.toolBarButtonClose.Name = "toolBarButtonClose";
            this.toolBarButtonClose.Size = new System.Drawing.Size(20, 20);
            this.toolBarButtonClose.TabIndex = 0;
            this.toolBarButtonClose.Text = "r";
            // 
            // scrollingLabel
            // 
            this.scrollingLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.scrollingLabel.ForeColor = System.Drawing.Color.Gray;
            this.scrollingLabel.Location = new System.Drawing.Point(184, 238);
            this.scrollingLabel.Name = "scrollingLabel";
            this.scrollingLabel.ScrollEnabled = false;
            this.scrollingLabel.ScrollInterval = 25;
            this.scrollingLabel.Size = new System.Drawing.Size(312, 72);
            this.scrollingLabel.TabIndex = 1;
            this.scrollingLabel.Click += new System.EventHandler(this.FormAbout_Click);
            // 
            // FormAbout
            // 
            this.AcceptButton = this.toolBarButtonClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(504, 326);
            this.Controls.Add(this.scrollingLabel);
            this.Controls.Add(this.toolBarButtonClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form2";
            this.Click += new System.EventHandler(this.FormAbout_Click);
            this.ResumeLayout(false);

        }
		#endregion
		
		private void FormAbout_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			MainFrame.EnableOwner(this,false);

			InitCopyrightText();
			scrollingLabel.ScrollEnabled = true;
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);

			MainFrame.EnableOwner(this,true);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				// Enter and Escape close the box just as a click or the close button does.
				case (char)Keys.Enter:
				case (char)Keys.Escape:
					Close();
					break;
				default:
					break;
			}
		}

		[DllImport("user32.dll") ]
		private static extern bool SystemParametersInfo(
			uint uiAction,  
			uint uiParam,   
			out bool pvParam,  
			uint fWinIni); 
		const uint SPI_GETFLATMENU = 0X1022;

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams p = base.CreateParams;  
				OperatingSystem os=System.Environment.OSVersion;
				// Only on Windows NT version 5 or later is the flat-menu system setting queried;
				// when it is on, an extra class style bit is added to the window's creation
				// parameters.
				if (os.Platform==PlatformID.Win32NT && os.Version.Major>=5) 
				{
					bool bFlatMenus = false;
					SystemParametersInfo(SPI_GETFLATMENU,0,out bFlatMenus,0);
					if(bFlatMenus) 
						p.ClassStyle |= 0x20000; 
				}
				return p;
			}
		}
	}
}
