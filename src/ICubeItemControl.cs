/*
 * A list row for one wireless fitting device, showing its UniqueId and CurrentVersion next to a
 * radio-style active indicator and a remove button. Clicking any of the three labels raises
 * OnActivateClick, and clicking the button raises OnRemoveClick. Both events pass this row as
 * sender and null args, so one handler in the owning list can serve every row. The Active setter
 * only swaps the indicator image; it raises no event and does not touch other rows.
 */
#region Using

using System;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.PropertyProgram;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// List item control for a wireless fitting device.
	/// </summary>
	public class ICubeItemControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Current device.
        /// </summary>
        private IWirelessFittingDevice _fittingDevice;

        /// <summary>
        /// Event for remove click event.
        /// </summary>
        public event System.EventHandler OnRemoveClick;

        /// <summary>
        /// Event for activate click event.
        /// </summary>
        public event System.EventHandler OnActivateClick;

        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Label laVersion;
        private ZalleRo.AppPlatform.Gui.Label laSerialNumber;
        private ZalleRo.AppPlatform.Gui.Label laActive;
        private ZalleRo.AppPlatform.Gui.Button bRemove;
        private ZalleRo.AppPlatform.Gui.Panel panel1;
        private ZalleRo.AppPlatform.Gui.Panel panel2;
        private ZalleRo.AppPlatform.Gui.Label labelSeparator;

        #region Constructor

        public ICubeItemControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // The designer's "--" placeholder is cleared so the active column shows only its
            // image.
            this.bRemove.Image = AppPlatform.Gui.Images.GetImage(16, Images.Names.Error16);
            this.laActive.Text = "";
		}

        #endregion

        #region Clean up

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        public bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                _active = value;
                // Active true builds the resource name "ImagesMisc.RadiobuttonChecked.png", and
                // false builds "ImagesMisc.RadiobuttonUnchecked.png".
                string imageName = _active ? "RadiobuttonChecked.png" : "RadiobuttonUnchecked.png";
                this.laActive.Image = GuiTools.GetImage("ImagesMisc." + imageName);
            }
        }

        /// <summary>
        /// The designer sets no image on laActive, so a new row shows no indicator until Active is
        /// assigned once, even for false.
        /// </summary>
        private bool _active = false;

        /// <summary>
        /// Current device.
        /// </summary>
        public IWirelessFittingDevice FittingDevice
        {
            get
            {
                return _fittingDevice;
            }
            set
            {
                _fittingDevice = value;
                // The value is dereferenced at once, so assigning null throws
                // NullReferenceException. The labels are copied only here and do not follow later
                // changes on the device.
                this.laSerialNumber.Text = _fittingDevice.UniqueId;
                this.laVersion.Text = _fittingDevice.CurrentVersion;
            }
        }

        /// <summary>
        /// Event handler for activate click event.
        /// </summary>
        private void Activate_Click(object sender, System.EventArgs e)
        {
            if (this.OnActivateClick != null)
            {
                // The args are null, so handlers must identify the row through sender and must not
                // use e.
                this.OnActivateClick(this, null);
            }
        }

        /// <summary>
        /// Event handler for remove click event.
        /// </summary>
        private void bRemove_Click(object sender, System.EventArgs e)
        {
            if (this.OnRemoveClick != null)
            {
                this.OnRemoveClick(this, null);
            }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.laVersion = new ZalleRo.AppPlatform.Gui.Label();
            this.laSerialNumber = new ZalleRo.AppPlatform.Gui.Label();
            this.laActive = new ZalleRo.AppPlatform.Gui.Label();
            this.bRemove = new ZalleRo.AppPlatform.Gui.Button();
            this.panel1 = new ZalleRo.AppPlatform.Gui.Panel();
            this.panel2 = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelSeparator = new ZalleRo.AppPlatform.Gui.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // laVersion
            // 
            this.laVersion.Dock = System.Windows.Forms.DockStyle.Right;
            this.laVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.laVersion.Location = new System.Drawing.Point(223, 0);
            this.laVersion.Name = "laVersion";
            this.laVersion.Size = new System.Drawing.Size(100, 21);
            this.laVersion.TabIndex = 6;
            this.laVersion.Text = "--";
            this.laVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.laVersion.Click += new System.EventHandler(this.Activate_Click);
            // 
            // laSerialNumber
            // 
            this.laSerialNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.laSerialNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.laSerialNumber.Location = new System.Drawing.Point(49, 0);
            this.laSerialNumber.Name = "laSerialNumber";
            this.laSerialNumber.Size = new System.Drawing.Size(174, 21);
            this.laSerialNumber.TabIndex = 5;
            this.laSerialNumber.Text = "--";
            this.laSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.laSerialNumber.Click += new System.EventHandler(this.Activate_Click);
            // 
            // laActive
            // 
            this.laActive.BorderSize = 2;
            this.laActive.Dock = System.Windows.Forms.DockStyle.Left;
            this.laActive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.laActive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.laActive.Location = new System.Drawing.Point(0, 0);
            this.laActive.Name = "laActive";
            this.laActive.Size = new System.Drawing.Size(49, 21);
            this.laActive.TabIndex = 4;
            this.laActive.Text = "--";
            this.laActive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.laActive.Click += new System.EventHandler(this.Activate_Click);
            // 
            // bRemove
            // 
            this.bRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.bRemove.Location = new System.Drawing.Point(10, 0);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(40, 22);
            this.bRemove.TabIndex = 8;
            this.bRemove.UseVisualStyleBackColor = true;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.laSerialNumber);
            this.panel1.Controls.Add(this.laActive);
            this.panel1.Controls.Add(this.laVersion);
            this.panel1.Controls.Add(this.labelSeparator);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Name = "panel1";
            this.panel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.panel1.Size = new System.Drawing.Size(323, 22);
            this.panel1.TabIndex = 9;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bRemove);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(323, 1);
            this.panel2.Name = "panel2";
            this.panel2.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.panel2.Size = new System.Drawing.Size(50, 22);
            this.panel2.TabIndex = 10;
            // 
            // labelSeparator
            // 
            this.labelSeparator.BackColor = System.Drawing.Color.Gray;
            this.labelSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelSeparator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSeparator.Location = new System.Drawing.Point(0, 21);
            this.labelSeparator.Name = "labelSeparator";
            this.labelSeparator.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.labelSeparator.Size = new System.Drawing.Size(323, 1);
            this.labelSeparator.TabIndex = 18;
            // 
            // ICubeItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "ICubeItemControl";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.Size = new System.Drawing.Size(373, 24);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
