/*
 * Hosts the embedded FormSTT view in a dialog with a toolbar, session and snapshot buttons, and a
 * label that shows the current program type. Loading registers the two buttons as command
 * triggers, subscribes to program-type changes and opens the embedded view. Closing closes the
 * view and unregisters the triggers, so the load and close steps must stay paired.
 */
using System;
using System.Windows.Forms;
using ZalleRo.FittingApp.SoundScenes;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using System.ComponentModel;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormSTTDialog : FormDialogBase, IEmbeddedGuiSnapshotSupport
	{
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private DialogToolBar dialogToolBar;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbSession;
		private FormSTT formSTT;
		private System.Windows.Forms.Label labelProgramType;
		private ZalleRo.AppPlatform.Gui.ToolBarButton tbSnapshot;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSTTDialog()
		{			
			// The wait cursor is shown while the controls are built and is released when the using
			// block ends, even if construction throws.
			using (AppCursor.Wait())
			{
				// Required for Windows Form Designer support
				this.InitializeComponent();
				this.dialogToolBar.Initialize();	
			}
		}

		protected override void OnLoad(EventArgs e)
		{
            AddTriggers();


			// The subscription is made before formSTT.Open, so any program-type change raised
			// during opening already reaches the label.
			formSTT.ProgramTypeChangedEvent += new ProgramTypeChangedDelegate(ProgramTypeChangedEvent);

			base.OnLoad(e);
			this.formSTT.Open();

			// GetBrightness returns a value from 0 to 1. A light background (above 0.5) gets -700
			// to darken the text, and a dark one gets +700 to lighten it, which keeps the label
			// readable.
			int brightnessFactor = labelProgramType.BackColor.GetBrightness() > 0.5 ? -700 : 700;
			labelProgramType.ForeColor = ColorCalculator.AdjustLuminance(labelProgramType.BackColor, brightnessFactor, ColorCalculator.Mode.ADDITIVE);

		}


		void ProgramTypeChangedEvent(string programType)
		{
			labelProgramType.Text = programType;
		}
		public void AddTriggers()
		{	
			Commands.AddTriggerItem(Commands.CmdShowSessions, tbSession);
		    Commands.AddTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
		}

		public void RemoveTriggers()
		{
            Commands.RemoveTriggerItem(Commands.CmdShowSessions, tbSession);
            Commands.RemoveTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Reverses OnLoad by closing the view opened there and then removing the triggers
			// added there.
			base.OnClosing (e);
			formSTT.Close();		
			RemoveTriggers();
		}


		#region IEmbeddedGuiSnapshotSupport

		/// <summary>
		/// Snapshots of this dialog are handed to the embedded formSTT.
		/// </summary>
		public IGuiSnapshotSupport EmbeddedGuiSnapshotSupport
		{
			get
			{
				return this.formSTT;
			}
		}


		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSTTDialog));
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.dialogToolBar = new ZalleRo.FittingApp.Fentanix.DialogToolBar();
			this.tbSession = new ZalleRo.AppPlatform.Gui.ToolBarButton();
			this.tbSnapshot = new ZalleRo.AppPlatform.Gui.ToolBarButton();
			this.formSTT = new ZalleRo.FittingApp.Fentanix.FormSTT();
			this.labelProgramType = new System.Windows.Forms.Label();
			this.panelDialogButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.labelProgramType);
			this.panelDialogButtons.Controls.Add(this.tbSnapshot);
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			this.panelDialogButtons.Controls.Add(this.tbSession);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.tbSession, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.tbSnapshot, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.labelProgramType, 0);
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			// 
			// dialogToolBar
			// 
			resources.ApplyResources(this.dialogToolBar, "dialogToolBar");
			this.dialogToolBar.Name = "dialogToolBar";
			this.dialogToolBar.ShowMediaToolbar = true;
			// 
			// tbSession
			// 
			this.tbSession.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.tbSession, "tbSession");
			this.tbSession.Name = "tbSession";
			// 
			// tbSnapshot
			// 
			this.tbSnapshot.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.tbSnapshot, "tbSnapshot");
			this.tbSnapshot.Name = "tbSnapshot";
			// 
			// formSTT
			// 
			resources.ApplyResources(this.formSTT, "formSTT");
			this.formSTT.CanCache = false;
			this.formSTT.Name = "formSTT";
			this.formSTT.Navigator = null;
			// 
			// labelProgramType
			// 
			resources.ApplyResources(this.labelProgramType, "labelProgramType");
			this.labelProgramType.BackColor = System.Drawing.Color.Transparent;
			this.labelProgramType.Name = "labelProgramType";
			// 
			// FormSTTDialog
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.formSTT);
			this.Controls.Add(this.dialogToolBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "FormSTTDialog";
			this.Controls.SetChildIndex(this.dialogToolBar, 0);
			this.Controls.SetChildIndex(this.formSTT, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.panelDialogButtons.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
