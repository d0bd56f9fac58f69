using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{	/// <summary>
	/// Summary description for FormAboutDSL5.
	/// </summary>
	public class FormAboutDSL5 : System.Windows.Forms.Form
	{
		private ZalleRo.AppPlatform.Gui.Label labelCopyright;
		private ZalleRo.AppPlatform.Gui.ToolBarButton toolBarButtonClose;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBoxDSL5Logo;
		private System.ComponentModel.Container components;
		public FormAboutDSL5()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAboutDSL5));
			this.labelCopyright = new ZalleRo.AppPlatform.Gui.Label();
			this.toolBarButtonClose = new ZalleRo.AppPlatform.Gui.ToolBarButton();
			this.pictureBoxDSL5Logo = new ZalleRo.AppPlatform.Gui.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDSL5Logo)).BeginInit();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.BackColor = System.Drawing.Color.White;
			this.labelCopyright.Location = new System.Drawing.Point(8, 16);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(408, 248);
			this.labelCopyright.TabIndex = 0;
			this.labelCopyright.Click += new System.EventHandler(this.FormAbout_Click);
			// 
			// toolBarButtonClose
			// 
			this.toolBarButtonClose.BackColor = System.Drawing.Color.LightGray;
			this.toolBarButtonClose.BorderColor = System.Drawing.Color.WhiteSmoke;
			this.toolBarButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.toolBarButtonClose.Font = new System.Drawing.Font("Marlett", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.toolBarButtonClose.ForeColor = System.Drawing.Color.DimGray;
			this.toolBarButtonClose.Location = new System.Drawing.Point(464, 8);
			this.toolBarButtonClose.Name = "toolBarButtonClose";
			this.toolBarButtonClose.Size = new System.Drawing.Size(24, 23);
			this.toolBarButtonClose.TabIndex = 1;
			this.toolBarButtonClose.Text = "r";
			// 
			// pictureBoxDSL5Logo
			// 
			this.pictureBoxDSL5Logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDSL5Logo.Image")));
			this.pictureBoxDSL5Logo.Location = new System.Drawing.Point(424, 40);
			this.pictureBoxDSL5Logo.Name = "pictureBoxDSL5Logo";
			this.pictureBoxDSL5Logo.RoundBackground = false;
			this.pictureBoxDSL5Logo.Size = new System.Drawing.Size(64, 64);
			this.pictureBoxDSL5Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDSL5Logo.TabIndex = 2;
			this.pictureBoxDSL5Logo.TabStop = false;
			this.pictureBoxDSL5Logo.Click += new System.EventHandler(this.FormAbout_Click);
			// 
			// FormAboutDSL5
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(496, 272);
			this.Controls.Add(this.pictureBoxDSL5Logo);
			this.Controls.Add(this.toolBarButtonClose);
			this.Controls.Add(this.labelCopyright);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAboutDSL5";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAboutDSL5";
			this.Click += new System.EventHandler(this.FormAbout_Click);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDSL5Logo)).EndInit();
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
			InitCopyrightText();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			// Passes true to MainFrame.EnableOwner once the form has closed.
			MainFrame.EnableOwner(this,true);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case (char)Keys.Enter:
				case (char)Keys.Escape:
					Close();
					break;
				default:
					break;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			using(Pen pen = new Pen(Color.LightGray,2f))
			{
				// Inset alignment keeps the 2-pixel border inside the client rectangle, so its
				// full width shows along the right and bottom edges too.
				pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
				e.Graphics.DrawRectangle(pen,ClientRectangle);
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
				// Only on Windows NT version 5 or later is the flat-menu setting queried; when it
				// is on, an extra class style bit is set.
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

		private void InitCopyrightText()
		{
			// The about text is used as given and the rights sentence follows it with no
			// separator, so any line break before it must come from that text.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(Dsl5.GetAboutText());
			sb.Append("All rights reserved.");
			sb.Append("\n\nThis product is licensed to: ").Append(ProductInfo.GetCompany());
			sb.Append("\n\n").Append("Warning: this computer library is protected by copyright law and international treaties. Unauthorized reproduction or distribution of this library or any portion of it may result in severe civil and criminal penalties and will be prosecuted to the maximum extent possible under the law.");
			labelCopyright.Text = sb.ToString();
		}

	}
}
