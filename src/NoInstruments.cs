/*
 * Fills a user control with one docked group box that shows either an InfoSlide or a slideshow of
 * JPEG images. When an images folder exists under the application base directory, every .jpg in it
 * is loaded once in the constructor. Each mouse click on the group box then advances the
 * background image. The index of the next image is kept in GuiConfig under AdvertisementImageIndex
 * rather than in the control, so a new instance continues from the stored index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using ZalleRo.AppFramework.Utils.AppEnvironment;
using ZalleRo.AppPlatform.Gui;
using System.Drawing;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;

namespace ZalleRo.FittingApp.Fentanix
{
    public class NoInstruments : System.Windows.Forms.UserControl
    {
        private IContainer components = null;
        private GroupBox groupBox1;
        private List<Image> images = new List<Image>();
        private InfoSlide infoSlide;
        private const string AdvertisementImageIndex = "AdvertisementImageIndex";
        private void InitializeComponent()
        {
			this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BorderSize = 1;
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.ImageDrawMode = ZalleRo.AppPlatform.Gui.ImageDrawMode.Stretched;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(656, 352);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// NoInstruments
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "NoInstruments";
			this.Size = new System.Drawing.Size(656, 352);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The InfoSlide is used only when the images folder is missing; an existing but empty
        /// folder takes the slideshow path with no images. Both paths set the same paint styles.
        /// </summary>
        public NoInstruments()
        {
            InitializeComponent();
            string demoDirecktory = ApplicationEnvironment.Instance.BaseDirectory + @"\images";
            if (!Directory.Exists(demoDirecktory))
            {
                infoSlide = new InfoSlide();
                groupBox1.Controls.Add(infoSlide);
                infoSlide.Dock = DockStyle.Fill;
                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);
            }
            else
            {
                foreach (String picture in Directory.GetFiles(demoDirecktory, "*.jpg"))
                {
                    images.Add(Image.FromFile(picture));
                }

                SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);
                DisplayNextPicture();
                groupBox1.MouseDown += delegate { DisplayNextPicture(); };
            }
        }

        /// <summary>
        /// Reads the stored index, wraps it to 0 once it passes the end, shows that image and
        /// stores the following index; with three images a stored 3 shows the first and stores 1.
        /// With no images the indexing throws and the empty catch leaves the background unset.
        /// </summary>
        private void DisplayNextPicture()
        {
            try
            {
                int currentPictureIndex = GuiConfig.GetIntValue(AdvertisementImageIndex, 0);
                if (currentPictureIndex >= images.Count)
                {
                    currentPictureIndex = 0;
                }
                groupBox1.BackgroundImage = images[currentPictureIndex];
                GuiConfig.SetValue(AdvertisementImageIndex, currentPictureIndex + 1);
            }
            catch
            {
            }
        }
    }
}
