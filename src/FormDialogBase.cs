using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.NoahIntegration;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.FittingApp.SoundScenes;

namespace ZalleRo.FittingApp.Fentanix {
	/// <summary>
	/// Base class for all dialog form
	/// </summary>
	/// 
	public class FormDialogBase : Form {

		#region Private variables

		/// <summary>
		/// Window message ids sent to the main frame, which interprets them; the dialog only
		/// forwards state changes.
		/// </summary>
		private const uint WM_FENTANIX_MESSAGE = 33285;
		private const uint WM_UPDATESYSTEMMETRICS = 33286;
		private const int WM_ACTIVATEAPP = 28;

		/// <summary>
		/// True only while ApplyAutoScaling runs; ScaleControl throws when called outside that
		/// window at runtime.
		/// </summary>
		private bool _isAutoScaling;
		private bool _showHelpButton = true;
		private readonly IWin32Window _activeWindow;
		private IWin32Window _imageViewerOwner;

		#endregion Private variables
		#region Controls

		protected System.Windows.Forms.Panel panelDialogButtons;
		private ZalleRo.AppPlatform.Gui.ToolBarButton helpButton;
		private System.ComponentModel.Container components = null;

		#endregion Controls

		#region Constructor

		/// <summary>
		/// FENTANIX Base form
		/// </summary>
		public FormDialogBase() {
			// Reset tooltips for skipping tooltips in help mode
			ZalleRo.AppPlatform.Gui.ToolBarButton.ResetToolTips();

			// Remember the parent to give back on dispose
			_activeWindow = MainFrame.ActiveWindow;

			// Must run before UpdateThemeColors, which reads panelDialogButtons created here.
			InitializeComponent();

			// Set background colors
			UpdateThemeColors();
			// Theme event handler
			GuiTheme.Changed += new EventHandler(GuiTheme_Changed);
			// RefreshAll is separated because of speed (RefreshAll is only invoked when switching between single form / scenes representation of fitting masks)
			GuiTheme.RefreshAll += new EventHandler(GuiTheme_RefreshAll);
			// Close open GUI by overwrite of owner, otherwise modal dialogs get stucked
			GuiTools.CloseOpenDialogs(this);
		}
		#endregion

		/// <summary>
		/// Setting this before load only stores the flag; OnLoad still hides the button when help
		/// is not enabled for this form.
		/// </summary>
		public bool ShowHelpButton {
			get { return _showHelpButton; }
			set {
				if (_showHelpButton != value) {
					_showHelpButton = value;
					helpButton.Visible = _showHelpButton;
				}
			}
		}

		#region Private data members
		private EventHandler _reloading;
		#endregion Private data members


		#region Public events
		/// <summary>
		/// Occurs when Reloding.
		/// </summary>
		public event EventHandler Reloading {
			// Synchronized accessors lock on the instance, so handlers can be added or removed
			// from other threads without losing updates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_reloading += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_reloading -= value;
			}
		}
		#endregion Public events

		#region Properties
		/// <summary>
		/// Always returns the theme colour; a value assigned to BackColor is not read back through
		/// this getter.
		/// </summary>
		public override Color BackColor {
			get { return GuiTheme.Current.GetColor(ThemeColors.DIALOG_FORM); }
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Raises the Reloding event.
		/// </summary>
		/// <param name="e">A EventArgs that contains the event data.</param>
		protected virtual void OnReloding(EventArgs e) {
			if (_reloading != null) {
				_reloading(this, e);
			}
		}

		protected void Reload() {
			OnReloding(EventArgs.Empty);
		}

		/// <summary>
		/// Creates a button of the dialog button panel, docked right, with its result and the text of
		/// the given key. Buttons are added in call order.
		/// </summary>
		protected ZalleRo.AppPlatform.Gui.Button AddDialogButton(string name, DialogResult dialogResult, string textKey) {
			ZalleRo.AppPlatform.Gui.Button button = new ZalleRo.AppPlatform.Gui.Button();
			button.DialogResult = dialogResult;
			button.Dock = DockStyle.Right;
			button.Name = name;
			button.Text = GuiStrings.GetString(textKey);
			panelDialogButtons.Controls.Add(button);
			return button;
		}

		protected override void OnLoad(EventArgs e) {
			// The open notification is sent before the design-mode check, so it also goes out at
			// design time.
			WinAPI.SendMessage(MainFrame.Instance.Handle, WM_FENTANIX_MESSAGE, WinAPI.DIALOG_STATE_OPEN, IntPtr.Zero);
			if (DesignMode) {
				base.OnLoad(e);
			}
			else {
				// remove pending input messages, in orter to prevent double input in some cases
				GuiTools.RemovePendingInputMessages();
				// prevent input into Viewer
				ImageDialog imageDialog = Viewer.Instance.CurrentForm;
				// Only dialogs with a DialogToolBar take ownership of the image viewer; the
				// previous owner is kept so OnClosing can hand it back.
				if (HasDialogToolBar() && imageDialog != null) {
					_imageViewerOwner = imageDialog.GetOwner();
					imageDialog.SetOwner(this);
					MainFrame.EnableWindow(new HandleRef(this, imageDialog.Handle), true);
				}
				// prevent input into Noah3MainForm
				MainFrame.EnableOwner(this, false);

				//Set visibility
				helpButton.Visible = ShowHelpButton && Help.IsEnabled(this);

				// If font size is higher than 125% the layout can change after Load
				this.Font = GuiFont;

				// Default client size after OnLoad
				base.OnLoad(e);

				// Auto scaling after OnLoad
				ApplyAutoScaling();

				// Set our form size AFTER font size, because a normal dialog should fit to screen
				SetFormDesktopBounds(GuiTools.MainFormDesktopBounds);

				// Scan dialog for controls with help topics
				Help.Enable(this, true);

				// Subscribed only outside design mode; OnClosed unsubscribes with a new delegate,
				// which removes it because delegates compare by target and method.
				CommonData.FacadeRoot.OnWorkflowEvent += new WorkflowDelegate(FacadeRoot_OnWorkflowEvent);
			}

			// Show minimize and close button if Cancel button is enabled
			int getCountOfEnabled = 0;
			// Counts every button in the panel, not only enabled ones, so a lone Cancel button
			// leaves the control box hidden.
			bool cancelEnabled = false;
			foreach ( Control ctrl in panelDialogButtons.Controls ) {
				ZalleRo.AppPlatform.Gui.Button btn = ctrl as ZalleRo.AppPlatform.Gui.Button;
				if ( btn != null ) {
					if ( btn.DialogResult == System.Windows.Forms.DialogResult.Cancel ) {
						cancelEnabled = true;
					}
					getCountOfEnabled++;
				}
			}
			// The designer sets ControlBox false; it is turned on only when Cancel exists
			// alongside at least one other button.
			if ( cancelEnabled && ( getCountOfEnabled > 1 ) ) {
				ControlBox = true;
			}

			// Paint a possibly overlaped SceneSelectionForm window
			InvalidateCoveredFormPart();
		}

		protected virtual System.Drawing.Font GuiFont {
			get {
				return GuiTools.GetGuiFont();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">A WorkflowEventArgs that contains the event data.</param>
		protected virtual void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e) {
			// Any change of the fitting data or an undo makes the dialog reload its contents
			// through the Reloading event.
			switch ( e.Action ) {
				case WorkflowEventArgs.EAction.AidClientChanged:
				case WorkflowEventArgs.EAction.ProgramDataAktChanged:
				case WorkflowEventArgs.EAction.LastCommandUndone:
				case WorkflowEventArgs.EAction.ResetEditingAfterExtendedUndoAidClient:
					Reload();
					break;
			}
		}

		/// <summary>
		/// Order matters: a sizable form is first maximized to the main form bounds, then centred
		/// within them.
		/// </summary>
		protected virtual void SetFormDesktopBounds(Rectangle mainFormDesktopBounds) {
			// Maximize first if we are resizable
			if ( FormBorderStyle == FormBorderStyle.Sizable ) {
				GuiTools.MaximizeFormBounds(this, mainFormDesktopBounds);
			}
			// Then always center
			GuiTools.CenterFormBounds(this, mainFormDesktopBounds);
		}

		/// <summary>
		/// The flag is cleared in finally so a failing scale pass does not leave later ScaleControl
		/// calls allowed.
		/// </summary>
		protected void ApplyAutoScaling() {
			try {
				_isAutoScaling = true;
				ScalableUserControl.ApplyAutoScaling(this);
			}
			finally {
				_isAutoScaling = false;
			}
		}

		/// <summary>
		/// Runtime scaling is allowed only through ApplyAutoScaling; any other framework scaling
		/// call throws, so the layout is never scaled twice.
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
			if ( _isAutoScaling ) {
				// Default scaling of Form control
				base.ScaleControl(factor, specified);
				// Apply scaling to childs
				foreach ( Control control in this.Controls ) {
					// Children are scaled by hand because ScaleChildren returns false.
					control.Scale(factor);
				}
				// Center after scaling
				CenterToParent();
			}
			else if ( DesignMode ) {
				// Default scaling at design time
				base.ScaleControl(factor, specified);
			}
			else {
				// Prevent default scaling at runtime case
				throw ( new Exception("Invalid scaling call.") );
			}
		}
		/// <summary>
		/// Returning false stops the framework from scaling child controls itself; ScaleControl
		/// does it during auto scaling.
		/// </summary>
		protected override bool ScaleChildren {
			get {
				// Prevent .NET framework scaling
				return false;
			}
		}

		/// <summary>
		/// overloaded version of ShowDialog, which supports undo / redo
		/// </summary>
		/// <returns></returns>
		public DialogResult ShowDialogWithUndoRedo() {
			return ShowDialogWithUndoRedo(_activeWindow);
		}

		/// <summary>
		/// overloaded version of ShowDialog, which supports undo / redo
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		public DialogResult ShowDialogWithUndoRedo(IWin32Window owner) {
			// The command id before and after the dialog shows whether the dialog issued commands.
			ICommandNode commandNode = CommonData.CommandNode;
			int cmdIdBefore = commandNode.CurrentCommandId;
			bool prevFittingDirty = FittingTools.IsFittingDirty(Side.Both);

			DialogResult whatUserPressed;
			// Snapshots are held open for the whole modal session and released before the undo
			// decision.
			using (CommonData.FacadeRoot.TakeSnapshots(Command.UNDO_REDO_SNAPSHOT)) {
				whatUserPressed = ShowDialog(owner);
			}
			int cmdIdAfter = commandNode.CurrentCommandId;
			// Only a Cancel that followed at least one new command is undone; one undo call is
			// issued regardless of how many ids advanced.
			if ( whatUserPressed == DialogResult.Cancel && cmdIdAfter > cmdIdBefore ) {
				using (AppCursor.Wait()) {
					CommonData.FacadeRoot.GetHistoryNode().GetCommandNode().UndoCommand();
					// Sets the dirty flag again when the fitting was dirty before the dialog
					// opened.
					if ( prevFittingDirty ) {
						// make it dirty as it was before the ShowDialog
						CommonData.FacadeRoot.SetFlags(Command.FITTING_DIRTY, Side.Both);
					}
				}

			}
			return whatUserPressed;
		}

		/// <summary>
		/// Hides the Form overload so the owner remembered at construction is used.
		/// </summary>
		public DialogResult ShowDialog() {
			return ShowDialog(_activeWindow);
		}

		/// <summary>
		/// Hides Form.ShowDialog(owner); calls through a Form reference bypass this logic.
		/// </summary>
		public new DialogResult ShowDialog(IWin32Window owner) {
			// Ensure we are visible when dialog is opened
			if (!MainFrame.Instance.Visible) {
				// A modal dialog on a hidden main frame would not be reachable, so the frame is
				// shown and brought forward first.
				MainFrame.Instance.Visible = true;
				MainFrame.Instance.SetForegroundWindow();
				GuiTools.ProcessPendingMessages(false);
			}
			MainFrame.Instance.Minimized = false;

			// close FormSceneSelection when opening a image dialog form
			CloseSceneSelectionFormIfNeeded();

			// remember parent
			MainFrame.ActiveWindow = _activeWindow;
			// When automatic export is active no window is shown and the result is Cancel.
			DialogResult result = DialogResult.None;

			// Log dialog open/close for FA
			FALogFormEnter();


			// In this mode a caller of ShowDialogWithUndoRedo sees Cancel, so any commands issued
			// get undone.
			if ( ZalleRo.AppPlatform.Gui.MsgBox.AutoExporting ) {
				result = DialogResult.Cancel;
			}
			else {
				result = base.ShowDialog(owner);
			}

			// We should handle all pending Input messages at this point (uninitilized picture references)
			GuiTools.ProcessPendingMessages(false);

			return result;
		}

		#region scene selection management

		private void CloseSceneSelectionFormIfNeeded() {
			if (FormSceneSelection.Instance != null && HasDialogToolBar()) {
				FormSceneSelection.Instance.Close();
			}
		}

		/// <summary>
		/// Only direct children are checked; a toolbar nested inside a panel is not found.
		/// </summary>
		private bool HasDialogToolBar() {
			foreach (Control control in this.Controls) {
				if (control is DialogToolBar) {
					return true;
				}
			}
			return false;
		}

		#endregion scene selection management

		#region dialog exit / enter logging

		private void FALogFormEnter() {
			// Log dialog enter for FA
			try {
				// Logging failures are swallowed so tracing can never prevent the dialog from
				// opening.
				if (GuiConfig.LogAllFittingActions) {
					FALogHelper.TraceCommand(TraceAction.FormEnter, this, new TraceParam[0]);
				}
			}
			catch{}
		}

		#endregion dialog exit / enter logging

		/// <summary>
		/// Converts this dialog's screen bounds into the current main form's client coordinates and
		/// repaints that area including children.
		/// </summary>
		private void InvalidateCoveredFormPart() {
			if (MainFormManager.Instance.CurrentForm != null) {
				Control parentControl = MainFormManager.Instance.CurrentForm.Control;
				Rectangle rect = DesktopBounds;
				rect = parentControl.RectangleToClient(rect);
				parentControl.Invalidate(rect, true);
			}
		}

		#region Form Event Handling

		/// <summary>
		/// Every message is still passed to the base; the extra sends only notify the main frame.
		/// </summary>
		protected override void WndProc(ref Message msg) {
			if ( msg.Msg == WinAPI.WM_ENABLE ) {
				WinAPI.SendMessage(MainFrame.Instance.Handle, WM_FENTANIX_MESSAGE, msg.WParam.ToInt32() != 0 ? WinAPI.DIALOG_STATE_ENABLE : WinAPI.DIALOG_STATE_DISABLE, IntPtr.Zero);
			}
			else if ( msg.Msg == WM_ACTIVATEAPP ) {
				WinAPI.SendMessage(MainFrame.Instance.Handle, WM_UPDATESYSTEMMETRICS, msg.WParam, msg.LParam);
			}
			else if ( msg.Msg == WinAPI.WM_CLOSE ) {
				// The close state is sent here and again in OnClosed, so the main frame may
				// receive it twice.
				WinAPI.SendMessage(MainFrame.Instance.Handle, WM_FENTANIX_MESSAGE, WinAPI.DIALOG_STATE_CLOSE, IntPtr.Zero);
			}
			base.WndProc(ref msg);
		}

		/// <summary>
		/// The viewer owner is restored even if a handler set Cancel in e.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
			ImageDialog imageViewer = Viewer.Instance.CurrentForm;
			if (HasDialogToolBar() && imageViewer != null) {
				imageViewer.SetOwner(_imageViewerOwner);
			}
		}

		protected override void OnClosed(EventArgs e) {
			// Sent before base.OnClosed, so the main frame knows about the closing before Closed
			// handlers run.
			WinAPI.SendMessage(MainFrame.Instance.Handle, WM_FENTANIX_MESSAGE, WinAPI.DIALOG_STATE_CLOSE, IntPtr.Zero);

			// workaround: removing from open dialogs list because we still have problems loosing keyboard focus
			GuiTools.RemoveFromDialogsToClose(this);

			// close FormSceneSelection when opening a image dialog form
			if (HasDialogToolBar()) {
				CloseSceneSelectionFormIfNeeded();
			}

			// Default closing event execution
			base.OnClosed(e);
			CommonData.FacadeRoot.OnWorkflowEvent -= new WorkflowDelegate(FacadeRoot_OnWorkflowEvent);

			// Allow input into Noah3MainForm again
			MainFrame.EnableOwner(this, true);
			// Give noah focus back first
			if (this.Owner == null || !this.Owner.Modal) {
				if (MainFormManager.Instance.CurrentForm != null) {
					MainFormManager.Instance.CurrentForm.Control.Focus();
				}
			}

			// Reset tooltips for skipping tooltips in help mode
			ZalleRo.AppPlatform.Gui.ToolBarButton.ResetToolTips();

			// Update background after focus change
			GuiTools.ProcessPendingMessages(true);

			// Log dialog close for FA
			FALogFormLeave();
		}

		/// <summary>
		/// Logs the final DialogResult; exceptions are swallowed like in the other logging helpers.
		/// </summary>
		private void FALogFormLeave() {
			// Log dialog close for FA
			try {
				if (GuiConfig.LogAllFittingActions) {
					List<TraceParam> pars = new List<TraceParam>();
					pars.Add(new TraceParam("FormResult", DialogResult.ToString()));

					FALogHelper.TraceCommand(TraceAction.FormLeave, this, pars);
				}
			}
			catch { }
		}


		#endregion

		#region Theme
		/// <summary>
		/// Only the button panel is coloured here; the form background comes from the BackColor
		/// override.
		/// </summary>
		private void UpdateThemeColors() {
			// Main dialog background
			panelDialogButtons.BackColor = GuiTheme.Current.GetColor(ThemeColors.DIALOG_BUTTONS);
		}
		#endregion Theme

		#region Help Menu Item

		private void helpButton_Click(object sender, EventArgs e) {
			FALogHelp();
			Help.Show(this);
		}

		private void FALogHelp() {
			// Log help for FA
			try {
				if (GuiConfig.LogAllFittingActions) {
					FittingLoggingGuiWorkflow.TriggerAssessmentFirstOnly("Help");
					FALogHelper.TraceCommand(Commands.CmdHelpContext, this, new TraceParam[0]);
				}
			}
			catch{}
		}
		#endregion Help Menu Item

		#endregion Methods

		#region Component Designer generated code

		#region Event handling

		#region Theme

		private void GuiTheme_Changed(object sender, EventArgs e) {
			UpdateThemeColors();
			// Raising BackColorChanged makes children that inherit the background redraw with the
			// new theme colour.
			this.OnBackColorChanged(EventArgs.Empty);
		}

		private void GuiTheme_RefreshAll(object sender, EventArgs e) {
			this.Invalidate();
			this.Refresh();
		}

		#endregion Theme

		#endregion Event handling

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Static theme events would otherwise keep this form alive after disposal.
			if (disposing) {
				// Unregister
			
				GuiTheme.Changed -= new EventHandler(GuiTheme_Changed);
				GuiTheme.RefreshAll -= new EventHandler(GuiTheme_RefreshAll);

				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDialogBase));
            this.panelDialogButtons = new System.Windows.Forms.Panel();
            this.helpButton = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.panelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.BackColor = System.Drawing.Color.DarkGray;
            this.panelDialogButtons.Controls.Add(this.helpButton);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Name = "panelDialogButtons";
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.TabStop = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // FormDialogBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.panelDialogButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDialogBase";
            this.ShowInTaskbar = false;
            this.panelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code

		#endregion Component Designer generated code
	}

}
