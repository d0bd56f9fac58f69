/*
 * Wraps a fixed-size FormAcousticParams control as a wizard page and keeps it centered on every
 * layout. Opening initializes the inner control. A data update applies the control's changes
 * before the base update runs. Closing closes the control before the base close.
 */
using System;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using System.Drawing;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.Models;
using System.ComponentModel;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormAcousticParamsWiz : FormBase
	{
		private System.ComponentModel.IContainer components;
		private FormAcousticParams formAcousticParams;
		#region constructors
		public FormAcousticParamsWiz()
		{
			InitializeComponent();
		}
		#endregion

        #region FormBase
        protected override void OnOpening(EventArgs e)
        {
            base.OnOpening(e);
            formAcousticParams.Initialize();
        }
        protected override void OnUpdatingData(UpdateEventArgs e)
        {
            this.formAcousticParams.ApplyChanges();
            base.OnUpdatingData(e);
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            formAcousticParams.Close();
            base.OnClosing(e);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Hooked to Layout in InitializeComponent. It recenters the inner control each time the
        /// page is laid out, and the control's 530 by 536 size is left unchanged.
        /// </summary>
        private void FormAcousticParamsWiz_Layout(object sender, LayoutEventArgs e)
        {
            GuiTools.CenterControlInParent(this.formAcousticParams);
        }
        #endregion

        #region properties
        /// <summary>
        /// Returning false keeps the base class from scaling child controls, so the inner control
        /// is only moved by the layout handler and never resized.
        /// </summary>
        protected override bool ScaleChildren
		{
			get {return false;}
		}
		#endregion

		#region IDispose Method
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
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.formAcousticParams = new ZalleRo.FittingApp.Fentanix.FormAcousticParams();
			this.SuspendLayout();
			// 
			// formAcousticParams
			// 
			this.formAcousticParams.CanCache = false;
			this.formAcousticParams.Location = new System.Drawing.Point(80, 16);
			this.formAcousticParams.Name = "formAcousticParams";
			this.formAcousticParams.Navigator = null;
			this.formAcousticParams.Size = new System.Drawing.Size(530, 536);
			this.formAcousticParams.TabIndex = 0;
			// 
			// FormAcousticParamsWiz
			// 
			this.Controls.Add(this.formAcousticParams);
			this.Name = "FormAcousticParamsWiz";
			this.Size = new System.Drawing.Size(680, 568);
            this.Layout += new LayoutEventHandler(FormAcousticParamsWiz_Layout);
            this.ResumeLayout(false);

		}
		#endregion		
	}

}
