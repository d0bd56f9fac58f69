/*
 * A fixed-size (287×82) panel that shows a caption, a bordered picture and a list of program names
 * for the current patient. Call Initialize once the control exists: it fills the label and picture
 * first, then sets the caption. UpdateCustomNames refreshes only the caption. IsFullyAutomatic
 * chooses between fixed option strings and data read through
 * FittingUtils.CurrentPatient.ProgramManagerNode; that second path dereferences the current
 * patient, so it needs one to be set. MiddleY gives a vertical position in the parent's
 * coordinates for placing the control next to others.
 */
using System;
using ZalleRo.AppPlatform.Gui;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for AutopilotControl.
	/// </summary>
	public class AutopilotControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Base color from which the caption tint is derived in the constructor.
		/// </summary>
		protected static readonly Color backgroundColor = Color.FromArgb(250, 250, 248);

		private Size _imageSize = new System.Drawing.Size(40, 30);

		public AutopilotControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// set double buffering to remove flickering on repaint (of grey appearance changes)
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// This runs after InitializeComponent, so it replaces the LightGray caption color set
			// there with a grayscale-enhanced shade of backgroundColor.
			captionPanel.BackColor = ColorCalculator.ToGrayscale(backgroundColor, -65, ColorCalculator.Mode.Enhance);
		}

		internal void Initialize()
		{
			// The order matters only for the visible result: the label and picture are filled
			// before the caption text. Both calls read the current patient unless IsFullyAutomatic
			// is true.
			InitProgramNames();
			UpdateTitle();
		}

		internal void UpdateCustomNames()
		{
			// Rebuilds the caption from the current strings; the program list and picture keep
			// their earlier contents.
			UpdateTitle();
		}

		#region Programs

        private void InitProgramNames()
        {
            if (IsFullyAutomatic)
            {
                labelProgramNames.Text = GuiStrings.GetString(GuiOption.AutopilotModeEnum);
            }
            else
            {
                // Names are joined with line breaks and no trailing separator: items "A", "B" and
                // "C" give "A\nB\nC". An empty array leaves the label empty.
                string names = string.Empty;

                IProgramManagerNode programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
                IProgramItem[] programItems = programManager.GetAutoPilotProgramItems();
                foreach (IProgramItem programItem in programItems)
                {
                    string name = GuiStrings.GetString(programItem);
                    if (names == string.Empty)
                    {
                        names = name;
                    }
                    else
                    {
                        names = names + System.Environment.NewLine + name;
                    }
                }
                labelProgramNames.Text = names;

                IProgramItem mainProgram = programManager.GetProgramItem(ProgramSelectorID.Main);

                // With no main program the picture box keeps whatever image it had before.
                if (mainProgram != null)
                {
                    string customIconFileName = null;
                    Image programImage = GuiImages.GetProgramItemPicture(mainProgram, DictionaryOwner.MirageCustomizing, ref customIconFileName);
                    if (programImage != null)
                    {
                        // create image with grey border
                        Size imageSize = programImage.Size;
                        Size edgeSize = new Size(8, 8);
                        // The bitmap is one pixel larger than the source each way, and the image
                        // is drawn into a rectangle one pixel smaller, so the 1-pixel pen border
                        // fits inside. A 40×30 picture gives a 41×31 bitmap with the image scaled
                        // into 39×29.
                        Bitmap image = new Bitmap(imageSize.Width + 1, imageSize.Height + 1);
                        Rectangle bounds = new Rectangle(new Point(0, 0), image.Size);
                        using (Graphics graphics = Graphics.FromImage(image))
                        {
                            using (Pen pen = new Pen(Color.Gray))
                            {
                                using (GraphicsPath gp = PaintShapes.CreateRoundedRectangle(bounds, edgeSize))
                                {
                                    Rectangle rect = new Rectangle(0, 0, imageSize.Width - 1, imageSize.Height - 1);
                                    // Clipping to the rounded path keeps the square corners of the
                                    // picture from showing outside the rounded border.
                                    graphics.SetClip(gp);
                                    graphics.DrawImage(programImage, rect);
                                    ZalleRo.AppPlatform.Gui.ControlPaint.DrawRoundedRectangle(graphics, pen, rect, edgeSize);
                                }
                            }
                        }

                        pictureBox.Image = image;
                    }
                }
            }
        }

        private void UpdateTitle()
        {
            if (IsFullyAutomatic)
            {
                captionPanel.Text = GuiOption.StringAutoPilot;
            }
            else
            {
                IProgramManagerNode programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
                IProgramItem mainProgram = programManager.GetProgramItem(ProgramSelectorID.Main);
                string mainName = GuiStrings.GetProgramItemString(mainProgram, DictionaryOwner.Facade);
                string mainSound = GuiStrings.GetProgramItemString(mainProgram, DictionaryOwner.MirageCustomizing);
                // A non-empty second string is appended in parentheses: "X" and "Y" give "X (Y)";
                // an empty one gives just "X".
                if (mainSound.Length > 0)
                {
                    captionPanel.Text = mainName + " (" + mainSound + ")";
                }
                else
                {
                    captionPanel.Text = mainName;
                }
            }
        }
		#endregion Programs

		#region MiddleY

		/// <summary>
		/// Adding Top converts the midpoint into the parent's coordinates. With Top 100, caption
		/// bottom 20 and panel bottom 82, the result is 100 + 51 - 1 = 150.
		/// </summary>
		internal int MiddleY
		{
			// TOP + (captionBottom + controlBottom) / 2
			get { return Top + (captionPanel.CaptionRectangle.Bottom + captionPanel.Bottom) / 2 - 1; }
		}
		#endregion

		private bool IsFullyAutomatic
		{
			// True when any one of the three option flags is set; both the title and the program
			// area then show fixed option strings.
			get { return GuiOption.IsMicroExtra || GuiOption.IsMini100 || GuiOption.IsNanoBTE_III; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// Do not change the method contents inside the source code editor. The Forms Designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutopilotControl));
			this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.tableControl = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControlMaster = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.pictureBox = new ZalleRo.AppPlatform.Gui.PictureBox();
			this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.labelProgramNames = new ZalleRo.AppPlatform.Gui.Label();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
			this.captionPanel.SuspendLayout();
			this.tableControl.SuspendLayout();
			this.rowControlMaster.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.tableControl1.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.columnControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionPanel
			// 
			this.captionPanel.BackColor = System.Drawing.Color.LightGray;
			this.captionPanel.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Bottom;
			this.captionPanel.ButtonImage = null;
			this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel.Controls.Add(this.tableControl);
			resources.ApplyResources(this.captionPanel, "captionPanel");
			this.captionPanel.Name = "captionPanel";
			this.captionPanel.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopLeft | ZalleRo.AppPlatform.Gui.RoundEdgeStyles.TopRight;
			this.captionPanel.TextHeight = 20;
			// 
			// tableControl
			// 
			this.tableControl.Controls.Add(this.rowControlMaster);
			resources.ApplyResources(this.tableControl, "tableControl");
			this.tableControl.Name = "tableControl";
			this.tableControl.Rows.Add(this.rowControlMaster);
			// 
			// rowControlMaster
			// 
			resources.ApplyResources(this.rowControlMaster, "rowControlMaster");
			this.rowControlMaster.Columns.Add(this.columnControl1);
			this.rowControlMaster.Columns.Add(this.columnControl2);
			this.rowControlMaster.Columns.Add(this.columnControl3);
			this.rowControlMaster.Controls.Add(this.columnControl1);
			this.rowControlMaster.Controls.Add(this.columnControl2);
			this.rowControlMaster.Controls.Add(this.columnControl3);
			this.rowControlMaster.Name = "rowControlMaster";
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Controls.Add(this.tableControl1);
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.WidthPercent = 28;
			this.columnControl1.WidthTypInt = 1;
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			this.tableControl1.Controls.Add(this.rowControl3);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			this.tableControl1.Rows.Add(this.rowControl3);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Name = "rowControl1";
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl4);
			this.rowControl2.Controls.Add(this.columnControl4);
			this.rowControl2.HeightPercent = 54;
			this.rowControl2.HeightTypeInt = 1;
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Controls.Add(this.pictureBox);
			this.columnControl4.Name = "columnControl4";
			// 
			// pictureBox
			// 
			this.pictureBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.EdgeSize = new System.Drawing.Size(1, 1);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.RoundBackground = false;
			this.pictureBox.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
			this.pictureBox.TabStop = false;
			// 
			// rowControl3
			// 
			resources.ApplyResources(this.rowControl3, "rowControl3");
			this.rowControl3.Name = "rowControl3";
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Name = "columnControl2";
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.labelProgramNames);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.WidthPercent = 72;
			this.columnControl3.WidthTypInt = 1;
			// 
			// labelProgramNames
			// 
			resources.ApplyResources(this.labelProgramNames, "labelProgramNames");
			this.labelProgramNames.Image = null;
			this.labelProgramNames.Name = "labelProgramNames";
			// 
			// AutopilotControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.captionPanel);
			this.MaximumSize = new System.Drawing.Size(287, 82);
			this.MinimumSize = new System.Drawing.Size(287, 82);
			this.Name = "AutopilotControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
			this.captionPanel.ResumeLayout(false);
			this.tableControl.ResumeLayout(false);
			this.rowControlMaster.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.tableControl1.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.columnControl3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Of these designer-created fields, only captionPanel, labelProgramNames and pictureBox
		/// are used outside InitializeComponent; the rest exist to lay them out.
		/// </summary>
		private CaptionPanel captionPanel;
		private TableControl tableControl;
		private RowControl rowControlMaster;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private ColumnControl columnControl3;
		private TableControl tableControl1;
		private RowControl rowControl1;
		private RowControl rowControl2;
		private RowControl rowControl3;
		private ZalleRo.AppPlatform.Gui.Label labelProgramNames;
		private ColumnControl columnControl4;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBox;
	}
}
