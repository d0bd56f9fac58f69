/*
 * Shows a rotating series of info topics, each with a localized text and an image. The index of
 * the next topic is read from and written back to GuiConfig, so every click and every new instance
 * moves on by one topic. A mouse press on any part of the control shows the next topic. Resizing
 * picks a font size and a fixed picture size from size classes based on height and width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.FittingApp.Fentanix.Properties;

namespace ZalleRo.FittingApp.Fentanix {
   /// <summary>
   /// Infoslides shown in eventlog at startup 
   /// and when there is no HI running
   /// </summary>
   public partial class InfoSlide : UserControl {
      /// <summary>
      /// GuiConfig key that stores the index of the topic to show next.
      /// </summary>
      private const string AdvertisementImageIndex = "AdvertisementImageIndex";
      /// <summary>
      /// Each name builds the text resource key "Text.InfoSlide.&lt;name&gt;" and the image name
      /// "InfoSlide.&lt;name&gt;.jpg" or ".gif".
      /// </summary>
      private readonly List<string> topics = new List<string>();

      public InfoSlide() {
         InitializeComponent();
         topics.Add ("JuniorReportsNew");
         topics.Add ("MyScenes");
         topics.Add ("SoundScenes");

         InitFooterText ();
         ShowNextTopic();
      }

      private void ShowNextTopic() {
         pictureBoxContent.BackgroundImage = null;

         // A stored index at or past the end wraps to 0. With three topics, a stored 2 shows the
         // third topic and stores 3, and the next call resets to 0.
         int myScenesImageIndex = GuiConfig.GetIntValue(AdvertisementImageIndex, 0);
         if (myScenesImageIndex >= topics.Count) {
            myScenesImageIndex = 0;
         }

         // update text
         labelExplanation.Text = string.Format(GuiStrings.GetString("Text.InfoSlide." + topics[myScenesImageIndex]), ProductInfo.GetProduct());

         // update the image
         try {
            pictureBoxContent.Image = GuiTools.GetImage("InfoSlide." + topics[myScenesImageIndex] + ".jpg");
         }
         catch {
            // Used only when loading the .jpg image throws.
            pictureBoxContent.Image = GuiTools.GetImage("InfoSlide." + topics[myScenesImageIndex] + ".gif");
         }

         pictureBoxContent.Update();
         pictureBoxContent.Show();

         FALogHelper.TraceCommand(this, "ShowNextTopic", null, "Topic", topics[myScenesImageIndex]);

         // Stores the index of the following topic; wrapping happens when it is read back.
         GuiConfig.SetValue(AdvertisementImageIndex, myScenesImageIndex + 1);
      }

      private void InitFooterText() {
         labelFooter.Text = string.Format(GuiStrings.GetString("InfoSlide.WhatsNew", ProductInfo.GetProduct()));
      }

      #region Local Enums
      private enum InfoSlideSize {
         BelowMinimal = 0, Minimal = 1, Normal = 2, AboveNormal = 3
      }
      #endregion

      #region Private Properties

      /// <summary>
      /// The thresholds are checked from smallest upward, and either dimension below a limit picks
      /// that class. For 450x800 (height x width), the Minimal checks fail (450 is not below 410,
      /// 800 is not below 770), but 450 is below 600, so the class is Normal.
      /// </summary>
      private InfoSlideSize CurrentInfoSlideSize {
         get {
            if (this.Size.Height < 350 || this.Size.Width < 500) {
               return InfoSlideSize.BelowMinimal;
            }
            else if (this.Size.Height < 410 || this.Size.Width < 770) {
               return InfoSlideSize.Minimal;
            }
            else if (this.Size.Height < 600 || this.Size.Width < 900) {
               return InfoSlideSize.Normal;
            }

            return InfoSlideSize.AboveNormal;
         }
      }
      #endregion

      #region Events

      /// <summary>
      /// All of the control's mouse-down handlers only advance the topic.
      /// </summary>
      private void InfoSlide_MouseDown(object sender, MouseEventArgs e) {

         ShowNextTopic();
      }

      private void labelHeader_MouseDown(object sender, MouseEventArgs e) {
         ShowNextTopic();
      }

      private void labelExplanation_MouseDown(object sender, MouseEventArgs e) {
         ShowNextTopic();
      }

      private void labelFooter_MouseDown(object sender, MouseEventArgs e) {
         ShowNextTopic();
      }

      private void pictureBoxContent_MouseDown(object sender, MouseEventArgs e) {
         ShowNextTopic();
      }

      private void tableLayoutPanelOverall_MouseDown(object sender, MouseEventArgs e) {
         ShowNextTopic();
      }

      private void tableLayoutPanelTop_MouseDown(object sender, MouseEventArgs e) {
         ShowNextTopic();
      }

      #endregion

      #region Resize
      private void InfoSlide_Resize(object sender, EventArgs e) {
         FontSize fontSizeLabelExplanation;
         Size picContentSize;

         // Normal has no case of its own and falls to default: 11-point semibold font and a
         // 220x260 picture.
         switch (this.CurrentInfoSlideSize) {
         case InfoSlideSize.BelowMinimal:
            fontSizeLabelExplanation = FontSize.Font8SemiBold;
            picContentSize = new Size(100, 140);
            break;
         case InfoSlideSize.Minimal:
            fontSizeLabelExplanation = FontSize.Font10SemiBold;
            picContentSize = new Size(220, 260);
            break;
         case InfoSlideSize.AboveNormal:
            fontSizeLabelExplanation = FontSize.Font12SemiBold;
            picContentSize = new Size(250, 300);
            break;
         default:
            fontSizeLabelExplanation = FontSize.Font11SemiBold;
            picContentSize = new Size(220, 260);
            break;
         }
         labelExplanation.FontSize = fontSizeLabelExplanation;
         // Setting the minimum, maximum and size to the same value keeps the layout panel from
         // resizing the picture.
         pictureBoxContent.MinimumSize = picContentSize;
         pictureBoxContent.MaximumSize = picContentSize;
         pictureBoxContent.Size = picContentSize;
      }
      #endregion
   }
}
