namespace ZalleRo.FittingApp.Fentanix
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using ZalleRo.AppPlatform.Gui;

  /// <summary>
  /// User control for the selection of a receiver length.
  /// </summary>
  public class XReceiverLength : System.Windows.Forms.UserControl
  {
    #region Fields

    private const int minPositionY = 24; // The lowest position of a radiobutton and the picture, DO NOT EDIT THIS NUMBER!. Used for resizing
    ZalleRo.AppPlatform.Gui.RadioButton[] _radioButtons;
    int[] _radioButtonYOffsets;

    #endregion

    #region Gui declarations

    private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel;
    private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLengthNone;
    private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLength0;
    private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLength1;
    private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLength2;
    private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLength3;
    private ZalleRo.AppPlatform.Gui.PictureBox pictureBox;
    private System.ComponentModel.Container components = null;
    #endregion

    #region Construction and Destruction

    public XReceiverLength()
    {
      InitializeComponent();
      InitControls();
    }

    #endregion

    #region User control properties

    [Category("Appearance"),
    Description("The text of the panel"),
    Browsable(true)]
    public string PanelText
    {
      get
      {
        return captionPanel.Text;
      }
      set
      {
        captionPanel.Text = value;
      }
    }

    [Category("Appearance"),
    Description("The text of lenght 0"),
    Browsable(true)]
    public string TextLength0
    {
      get
      {
        return radioButtonLength0.Text;
      }
      set
      {
        radioButtonLength0.Text = value;
      }
    }


    [Category("Appearance"),
    Description("The text of lenght 1"),
    Browsable(true)]
    public string TextLength1
    {
      get
      {
        return radioButtonLength1.Text;
      }
      set
      {
        radioButtonLength1.Text = value;
      }
    }

    [Category("Appearance"),
    Description("The text of lenght 2"),
    Browsable(true)]
    public string TextLength2
    {
      get
      {
        return radioButtonLength2.Text;
      }
      set
      {
        radioButtonLength2.Text = value;
      }
    }
    [Category("Appearance"),
    Description("The text of lenght 3"),
    Browsable(true)]
    public string TextLength3
    {
      get
      {
        return radioButtonLength3.Text;
      }
      set
      {
        radioButtonLength3.Text = value;
      }
    }

    [Category("Appearance"),
    Description("The image of the panel"),
    Browsable(true)]
    public System.Drawing.Image Image
    {
      get
      {
        return pictureBox.Image;
      }
      set
      {
        pictureBox.Image = value;
      }
    }

    public string TextLengthNone
    {
      get
      {
        return radioButtonLengthNone.Text;
      }
      set
      {
        radioButtonLengthNone.Text = value;
      }
    }

    public string SelectedLength
    {
      get
      {
        foreach (ZalleRo.AppPlatform.Gui.RadioButton btn in _radioButtons)
        {
          if (btn.Checked)
          {
            return btn.Tag.ToString();
          }
        }

        return "";
      }
      set
      {
        bool found = false;

        foreach (ZalleRo.AppPlatform.Gui.RadioButton btn in _radioButtons)
        {
          if (btn.Tag.ToString() == value)
          {
            btn.Checked = true;
            found = true;
            break;
          }
        }
        if (!found) radioButtonLengthNone.Checked = true;
      }
    }

    #endregion

    #region Controller ...

    /// <summary>
    /// Initialize the Control
    /// </summary>
    private void InitControls()
    {
      // define a list of all availables radiobuttons
      _radioButtons = new[] { radioButtonLengthNone, radioButtonLength0, radioButtonLength1, radioButtonLength2, radioButtonLength3 };

      _radioButtonYOffsets = new int[_radioButtons.Length - 2];

      // initialize the offsets of the radiobuttons. The radiobutton with index 1 is the first radiobutton with changeable offset. 
      // The radiobutton with index 0 is the NoneSelection button which will not be moved during Resizing of the usercontrol
      for (int i = 0; i < _radioButtons.Length - 2; i++)
      {
        _radioButtonYOffsets[i] = _radioButtons[i + 1].Location.Y - _radioButtons[i].Location.Y;
      }
    }

    /// <summary>
    /// Resize event of the captionpanel. Resizes the radiobuttons and the pictureBox
    /// </summary>
    private void captionPanel_Resize(object sender, EventArgs e)
    {
      // check if the captionpanel is smaller than the normal height of the picture.
      if (captionPanel.Height < minPositionY + pictureBox.Height)
      {
        pictureBox.Location = new System.Drawing.Point(pictureBox.Location.X, minPositionY);
        radioButtonLengthNone.Location = new System.Drawing.Point(radioButtonLengthNone.Location.X, minPositionY);
      }
      else
      {
        // calculation and positioning of the position of the radiobuttons and picture
        int newY2 = (captionPanel.Height - minPositionY - pictureBox.Height) / 2 + minPositionY;
        pictureBox.Location = new System.Drawing.Point(pictureBox.Location.X, newY2);
        radioButtonLengthNone.Location = new System.Drawing.Point(radioButtonLengthNone.Location.X, newY2);

        for (int i = 1; i < _radioButtons.Length - 1; i++)
        {
          _radioButtons[i].Location = new System.Drawing.Point(_radioButtons[i].Location.X, _radioButtons[i - 1].Location.Y + _radioButtonYOffsets[i - 1]);
        }
      }
    }

    #endregion

    #region Standard Windows Form methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
      this.pictureBox = new ZalleRo.AppPlatform.Gui.PictureBox();
      this.radioButtonLengthNone = new ZalleRo.AppPlatform.Gui.RadioButton();
      this.radioButtonLength0 = new ZalleRo.AppPlatform.Gui.RadioButton();
      this.radioButtonLength1 = new ZalleRo.AppPlatform.Gui.RadioButton();
      this.radioButtonLength2 = new ZalleRo.AppPlatform.Gui.RadioButton();
      this.radioButtonLength3 = new ZalleRo.AppPlatform.Gui.RadioButton();
      ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
      this.captionPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // captionPanel
      // 
      this.captionPanel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.captionPanel.BorderSize = 3;
      this.captionPanel.ButtonImage = null;
      this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
      this.captionPanel.Controls.Add(this.pictureBox);
      this.captionPanel.Controls.Add(this.radioButtonLengthNone);
      this.captionPanel.Controls.Add(this.radioButtonLength0);
      this.captionPanel.Controls.Add(this.radioButtonLength1);
      this.captionPanel.Controls.Add(this.radioButtonLength2);
      this.captionPanel.Controls.Add(this.radioButtonLength3);
      this.captionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.captionPanel.Location = new System.Drawing.Point(0, 0);
      this.captionPanel.Name = "captionPanel";
      this.captionPanel.Size = new System.Drawing.Size(320, 284);
      this.captionPanel.TabIndex = 1;
      this.captionPanel.Text = "Right";
      this.captionPanel.TextHeight = 20;
      this.captionPanel.Resize += new System.EventHandler(this.captionPanel_Resize);
      // 
      // pictureBox
      // 
      this.pictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.pictureBox.Location = new System.Drawing.Point(160, 61);
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.Size = new System.Drawing.Size(136, 184);
      this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox.TabIndex = 2;
      this.pictureBox.TabStop = false;
      // 
      // radioButtonLengthNone
      // 
      this.radioButtonLengthNone.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.radioButtonLengthNone.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.radioButtonLengthNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButtonLengthNone.Location = new System.Drawing.Point(24, 61);
      this.radioButtonLengthNone.Name = "radioButtonLengthNone";
      this.radioButtonLengthNone.Size = new System.Drawing.Size(112, 24);
      this.radioButtonLengthNone.TabIndex = 1;
      this.radioButtonLengthNone.Tag = "0";
      this.radioButtonLengthNone.Text = "No Selection";
      this.radioButtonLengthNone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // radioButtonLength0
      // 
      this.radioButtonLength0.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.radioButtonLength0.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.radioButtonLength0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButtonLength0.Location = new System.Drawing.Point(24, 125);
      this.radioButtonLength0.Name = "radioButtonLength0";
      this.radioButtonLength0.Size = new System.Drawing.Size(112, 24);
      this.radioButtonLength0.TabIndex = 1;
      this.radioButtonLength0.Tag = "10";
      this.radioButtonLength0.Text = "0 yy mm";
      this.radioButtonLength0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // radioButtonLength1
      // 
      this.radioButtonLength1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.radioButtonLength1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.radioButtonLength1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButtonLength1.Location = new System.Drawing.Point(24, 157);
      this.radioButtonLength1.Name = "radioButtonLength1";
      this.radioButtonLength1.Size = new System.Drawing.Size(112, 24);
      this.radioButtonLength1.TabIndex = 1;
      this.radioButtonLength1.Tag = "20";
      this.radioButtonLength1.Text = "1 yx mm";
      this.radioButtonLength1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // radioButtonLength2
      // 
      this.radioButtonLength2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.radioButtonLength2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.radioButtonLength2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButtonLength2.Location = new System.Drawing.Point(24, 189);
      this.radioButtonLength2.Name = "radioButtonLength2";
      this.radioButtonLength2.Size = new System.Drawing.Size(112, 24);
      this.radioButtonLength2.TabIndex = 1;
      this.radioButtonLength2.Tag = "30";
      this.radioButtonLength2.Text = "2 xy mm";
      this.radioButtonLength2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // radioButtonLength3
      // 
      this.radioButtonLength3.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.radioButtonLength3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.radioButtonLength3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButtonLength3.Location = new System.Drawing.Point(24, 221);
      this.radioButtonLength3.Name = "radioButtonLength3";
      this.radioButtonLength3.Size = new System.Drawing.Size(112, 24);
      this.radioButtonLength3.TabIndex = 1;
      this.radioButtonLength3.Tag = "40";
      this.radioButtonLength3.Text = "3 xx mm";
      this.radioButtonLength3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // XReceiverLength
      // 
      this.Controls.Add(this.captionPanel);
      this.Name = "XReceiverLength";
      this.Size = new System.Drawing.Size(320, 284);
      ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
      this.captionPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }

}
