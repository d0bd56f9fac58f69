/*
 * Reuses the inherited labels and buttons, moves them right to x=24, and adds increase and
 * decrease pictures at x=64 in a control widened to 88.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Modifier control that shows an increase and a decrease icon beside its buttons.
	/// </summary>
	public class ModifierControlWithIcon : ModifierControl, IModifierControl
	{
		private System.Windows.Forms.PictureBox pictureIncrease;
		private System.Windows.Forms.PictureBox pictureDecrease;
		private System.ComponentModel.IContainer components;

		public ModifierControlWithIcon()
		{
			// The base constructor has already created the inherited children, so this call only
			// repositions them.
			InitializeComponent();
		}

		#region Implementation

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

		#region Designer generated code
		/// <summary>
		/// Each SetChildIndex call moves a child to index 0, so pictureDecrease ends up frontmost.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (ModifierControlWithIcon));
			this.pictureIncrease = new System.Windows.Forms.PictureBox();
			this.pictureDecrease = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// labelTop
			// 
			this.labelTop.Location = new System.Drawing.Point(24, 0);
			this.labelTop.Name = "labelTop";
			// 
			// labelBottom
			// 
			this.labelBottom.Location = new System.Drawing.Point(24, 125);
			this.labelBottom.Name = "labelBottom";
			// 
			// buttonUp
			// 
			this.buttonUp.Location = new System.Drawing.Point(24, 19);
			this.buttonUp.Name = "buttonUp";
			// 
			// buttonDown
			// 
			this.buttonDown.Location = new System.Drawing.Point(24, 87);
			this.buttonDown.Name = "buttonDown";
			// 
			// pictureIncrease
			// 
			this.pictureIncrease.Image = ((System.Drawing.Image)(resources.GetObject("pictureIncrease.Image")));
			this.pictureIncrease.Location = new System.Drawing.Point(64, 32);
			this.pictureIncrease.Name = "pictureIncrease";
			this.pictureIncrease.Size = new System.Drawing.Size(15, 15);
			this.pictureIncrease.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureIncrease.TabIndex = 6;
			this.pictureIncrease.TabStop = false;
			// 
			// pictureDecrease
			// 
			this.pictureDecrease.Image = ((System.Drawing.Image)(resources.GetObject("pictureDecrease.Image")));
			this.pictureDecrease.Location = new System.Drawing.Point(64, 96);
			this.pictureDecrease.Name = "pictureDecrease";
			this.pictureDecrease.Size = new System.Drawing.Size(15, 15);
			this.pictureDecrease.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureDecrease.TabIndex = 7;
			this.pictureDecrease.TabStop = false;
			// 
			// ModifierControlWithIcon
			// 
			this.Controls.Add(this.pictureDecrease);
			this.Controls.Add(this.pictureIncrease);
			this.Name = "ModifierControlWithIcon";
			this.Size = new System.Drawing.Size(88, 144);
			this.Controls.SetChildIndex(this.pictureIncrease, 0);
			this.Controls.SetChildIndex(this.labelTop, 0);
			this.Controls.SetChildIndex(this.labelBottom, 0);
			this.Controls.SetChildIndex(this.buttonUp, 0);
			this.Controls.SetChildIndex(this.buttonDown, 0);
			this.Controls.SetChildIndex(this.pictureDecrease, 0);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
