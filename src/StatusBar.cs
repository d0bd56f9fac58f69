/*
 * Shows the selected patient's number and name, and the right and left hearing instrument names,
 * in three labels. UpdateItems refreshes them whenever patient, instrument or workflow events
 * fire. Theme colours are applied at construction and on every theme change. Initialize must be
 * called to subscribe to the data events, and Dispose removes those subscriptions along with the
 * theme one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <exclude/>
	public class StatusBar : UserControl
	{
		#region Data Members
		private System.Windows.Forms.Label statusBarItemPatientName;
		private System.Windows.Forms.Label statusBarItemHiLeft;
		private System.Windows.Forms.Label statusBarItemHiRight;

		private System.ComponentModel.Container components = null;
		private bool boldFont;
		private readonly System.Drawing.Font font;
		#endregion

		#region Constructor

		public StatusBar()
		{
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			GuiTheme.Changed += GuiTheme_Changed;
			// Runs after InitializeComponent so that the theme's fore colour replaces the white
			// set on the labels.
			UpdateThemeColors();
		}

		[DefaultValue(false)]
		public bool BoldFont
		{
			get {return boldFont;}
			set
			{
				// Repaints only when the value actually changes.
				if (value != boldFont)
				{
					boldFont = value;
					Invalidate();
				}
			}
		}

		#endregion

		public void Initialize()
		{
			ClientTools.SelectedPatientChanged += ClientTools_SelectedPatientChanged;
			ClientTools.SelectedPatientUpdated += ClientTools_SelectedPatientUpdated;
			CommonData.SelectedHIChanged += CommonData_SelectedHIChanged;
			CommonData.FacadeRoot.OnWorkflowEvent += FacadeRoot_OnWorkflowEvent;

			UpdateItems();
		}

		public void UpdateItems()
		{
			if( ClientTools.HasPatientSelected )
			{
				ZalleRo.AppFramework.BusinessTypes.IPersonalData personalData = FittingUtils.CurrentPatient.GetPersonalData();
				object[] args = new object[3];
				// Under Noah, leading zeros are stripped, so "000123" becomes "123"; otherwise the
				// standalone trimming helper is used.
				if (CommonData.IsNoah)
					args[0] = personalData.PatientNumber.TrimStart('0');
				else
					args[0] = ZalleRo.AppFramework.BusinessTypes.PersonalData.TrimStandAlonePatientNumber(personalData.PatientNumber);

				args[1] = personalData.LastName;
				args[2] = personalData.FirstName;

				// The Text.Client format receives the number, last name and first name as
				// arguments 0, 1 and 2.
				statusBarItemPatientName.Text = GuiStrings.GetString("Text.Client", args);

				statusBarItemHiRight.Text = CommonData.GetCurrentHiName(Side.Right);
				statusBarItemHiLeft.Text = CommonData.GetCurrentHiName(Side.Left);
			}
			else
			{
				// With no patient selected, the instrument labels are blanked rather than left
				// showing the previous patient's devices.
				statusBarItemPatientName.Text = GuiStrings.GetString("Text.NoClientSelected");
				statusBarItemHiRight.Text = "";
				statusBarItemHiLeft.Text = "";
			}
		}

		#region Public overrides

		/// <exclude/>
		///<summary>
		/// Font used to display the text in the control. Possibly make bold by <see cref="BoldFont"/>
		/// Default value is the parent's font
		/// </summary>
		public override System.Drawing.Font Font
		{
			get
			{
				// Precedence is the font field, then the parent's font, then DefaultFont. With
				// BoldFont set, a new bold Font is built from the result on each read.
				System.Drawing.Font returnFont = font ?? ((Parent != null) ? Parent.Font : DefaultFont);
				if (BoldFont)
				{
					return new System.Drawing.Font(returnFont, returnFont.Style | FontStyle.Bold);
				}
				return returnFont;
			}
		}
		/// <summary>
		/// Indicates whether the font of the text displayed by the control
		/// differs from the inherited value.
		/// </summary>
		/// <exclude/>
		protected bool ShouldSerializeFont() {return (font != null);}

		#endregion
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing has no effect if Initialize was never called, since removing a
				// handler that is not attached changes nothing.
				ClientTools.SelectedPatientChanged -= ClientTools_SelectedPatientChanged;
				ClientTools.SelectedPatientUpdated -= ClientTools_SelectedPatientUpdated;
				CommonData.SelectedHIChanged -= CommonData_SelectedHIChanged;
				CommonData.FacadeRoot.OnWorkflowEvent -= FacadeRoot_OnWorkflowEvent;
				GuiTheme.Changed -= GuiTheme_Changed;

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Event handlers

		private void ClientTools_SelectedPatientChanged(object sender, EventArgs e)
		{
			UpdateItems();
		}

		private void CommonData_SelectedHIChanged(object sender, EventArgs e)
		{
			UpdateItems();
		}

		private void ClientTools_SelectedPatientUpdated(object sender, EventArgs e)
		{
			UpdateItems();
		}

		private void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
		{
			// Only deletion, update and activation refresh the labels; other workflow actions are
			// ignored.
			switch (e.Action)
			{
				case WorkflowEventArgs.EAction.DELETE:
				case WorkflowEventArgs.EAction.UPDATE:
				case WorkflowEventArgs.EAction.ACTIVATE:
					UpdateItems();
					break;
			}
		}

		private void GuiTheme_Changed(object sender, EventArgs e)
		{
			UpdateThemeColors();
		}

		#endregion

		private void UpdateThemeColors()
		{
			BackColor = GuiTheme.Current.GetColor(ThemeColors.WindowBack);
			Color fore = GuiTheme.Current.GetColor(ThemeColors.WindowFore);
			// The fore colour goes to every child control, which here means the three labels.
			foreach (Control c in Controls)
			{
				c.ForeColor = fore;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusBar));
			this.statusBarItemPatientName = new System.Windows.Forms.Label();
			this.statusBarItemHiLeft = new System.Windows.Forms.Label();
			this.statusBarItemHiRight = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// statusBarItemPatientName
			// 
			resources.ApplyResources(this.statusBarItemPatientName, "statusBarItemPatientName");
			this.statusBarItemPatientName.ForeColor = System.Drawing.Color.White;
			this.statusBarItemPatientName.Name = "statusBarItemPatientName";
			// 
			// statusBarItemHiLeft
			// 
			resources.ApplyResources(this.statusBarItemHiLeft, "statusBarItemHiLeft");
			this.statusBarItemHiLeft.ForeColor = System.Drawing.Color.White;
			this.statusBarItemHiLeft.Name = "statusBarItemHiLeft";
			// 
			// statusBarItemHiRight
			// 
			resources.ApplyResources(this.statusBarItemHiRight, "statusBarItemHiRight");
			this.statusBarItemHiRight.ForeColor = System.Drawing.Color.White;
			this.statusBarItemHiRight.Name = "statusBarItemHiRight";
			// 
			// StatusBar
			// 
			this.Controls.Add(this.statusBarItemPatientName);
			this.Controls.Add(this.statusBarItemHiLeft);
			this.Controls.Add(this.statusBarItemHiRight);
			this.Name = "StatusBar";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion
	}
}
