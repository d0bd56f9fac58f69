/*
 * A resizable tool window filled by one IOShapeControl that recolours the control's graph whenever
 * Side changes. Side starts as Both, so the designer's blue-on-white graph stays until a different
 * side is assigned.
 */
namespace ZalleRo.FittingApp.Fentanix {
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using ZalleRo.AppFramework;
	using ZalleRo.AppPlatform.Gui;

	public class FormIOShape : System.Windows.Forms.Form {
		private IOShapeControl ioShapeControl1;
		private System.ComponentModel.Container components;
		private Side _side = Side.Both;

		public FormIOShape() {
			InitializeComponent();
		}

		public IOShapeControl IOShapeCtrl {
			get { return ioShapeControl1; }
		}
		
		public Side Side {
			get { return _side; }
			set {
				if( _side != value) {
					_side = value;
					// The enum value, cast to int, picks the line colour from SideColor.
					IOShapeCtrl.GraphLineColor = SideColor.Get((int) _side);
					// Only Left gets AliceBlue; every other side, including Both, gets SeaShell.
					IOShapeCtrl.GraphBackColor = _side == Side.Left ? Color.AliceBlue : Color.SeaShell;
				}
			}
		}

		private Color GetBgColor(Side side) {
			return Color.White;
		}
		
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormIOShape));
			this.ioShapeControl1 = new ZalleRo.FittingApp.Fentanix.IOShapeControl();
			this.SuspendLayout();
			// 
			// ioShapeControl1
			// 
			this.ioShapeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ioShapeControl1.Frequency = 45;
			this.ioShapeControl1.GraphBackColor = System.Drawing.Color.White;
			this.ioShapeControl1.GraphLineColor = System.Drawing.Color.Blue;
			this.ioShapeControl1.Input = 50;
			this.ioShapeControl1.IOShape = null;
			this.ioShapeControl1.Location = new System.Drawing.Point(0, 0);
			this.ioShapeControl1.Name = "ioShapeControl1";
			this.ioShapeControl1.Size = new System.Drawing.Size(360, 629);
			this.ioShapeControl1.TabIndex = 0;
			// 
			// FormIOShape
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(360, 629);
			this.Controls.Add(this.ioShapeControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormIOShape";
			this.ShowInTaskbar = false;
			this.Text = "FormIOShape";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
