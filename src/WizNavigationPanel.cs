/*
 * A wizard navigation panel: a navigation bar with one group per fitting step, numbered in display
 * order. Initialize stores the WizNavigation, drops the Client and Audiogram groups under Noah,
 * numbers the remaining groups, registers the bar as trigger for the select-form command and
 * subscribes to form-selection and UI-update events. In wizard mode both events run
 * UpdateSelection, which marks the current form's step group and disables every group after it.
 * When the user expands a group, the expand handler starts that step through InitStep. Dispose
 * reverses the subscriptions and the trigger.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;



namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// class for the panel in IPFG wizard with all steps 
	/// </summary>
	public class WizNavigationPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Null until Initialize runs; UpdateSelection and the expand handler dereference it, so
		/// Initialize must come before those events fire.
		/// </summary>
		private WizNavigation _wizNavigation;							// wizard navigation, passed in by Initialize()


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private NavigationBarGroup nbGroupClient;
		private NavigationBarGroup nbGroupInstruments;
		private NavigationBarGroup nbGroupFitting;
		private NavigationBarGroup nbGroupEndFitting;
		private NavigationBar navigationBar;
		private NavigationBarGroup nbGroupAudiogram;
		private NavigationBarItem navigationBarItemClient;
		private NavigationBarItem navigationBarItemAudiogram;
		private NavigationBarItem navigationBarItemInstruments;
		private NavigationBarItem navigationBarItemFitting;
		private NavigationBarItem navigationBarItemEndFitting;

		public WizNavigationPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Called by FormManager
		/// </summary>
		public void Initialize(WizNavigation wizNavigation)
		{
			_wizNavigation = wizNavigation;

			// Removal happens before AddNumbers so the remaining groups are numbered
			// consecutively, e.g. under Noah the Instruments group gets number 1.
			if (CommonData.IsNoah)
			{
				// groups "Client" and "Audiogram" are not shown when running inside Noah
				navigationBar.Groups.Remove(nbGroupClient);
				navigationBar.Groups.Remove(nbGroupAudiogram);
			}

			AddNumbers();
			AddTriggers();

			MainFormManager.Instance.FormSelected += new FormSelectedHandler(formManager_FormSelected);
			Commands.UpdateUI += new EventHandler(Commands_UpdateUI);
		}

		/// <summary>
		/// Prefixes each group's text with its 1-based position; a second call would prefix again,
		/// giving text such as "1 1 Fitting".
		/// </summary>
		public void AddNumbers()
		{
			int i=1;
			foreach(NavigationBarGroup group in navigationBar.Groups)
			{
				group.Text = string.Format("{0} {1}", i, group.Text);
				i ++;
			}
		}

		public void UpdateSelection()
		{
			IFormBase active = MainFormManager.Instance.CurrentForm;
			if (active == null)
				return;

			WizFittingSteps steps = _wizNavigation.FittingSteps;

			// Group tags hold step names, so the loop compares each tag with the enum name of the
			// step found for the active form's type.
			FittingStepKey group = steps.FindGroup( active.GetType() );
			// Groups before the match stay enabled; after the match enable is false, so every
			// later group is disabled. If no tag matches, all groups end up enabled.
			bool enable = true;
			foreach (NavigationBarGroup navigationGroup in navigationBar.Groups)
			{
				if ((string)navigationGroup.Tag == Enum.GetName(typeof(FittingStepKey), group))
				{
					navigationGroup.Enabled = true;
					enable = false;

					if (navigationBar.SelectedItem != navigationGroup.Items[0])
					{
						// temp remove handler, to make sure GroupExpandChanged() is NOT called (and thereby navigation/endSession occuring) from here (just a UI select)
						navigationBar.GroupExpandChanged -= new NavigationBarGroupChangedEventHandler(navigationBar_GroupExpandChanged);

						navigationBar.SelectedItem = navigationGroup.Items[0];

						// add handler
						navigationBar.GroupExpandChanged += new NavigationBarGroupChangedEventHandler(navigationBar_GroupExpandChanged);
					}
				}
				else
				{
					// all groups after selected one:
					navigationGroup.Enabled = enable;
				}
			}
		}


		/// <summary>
		/// Register trigger for form selection
		/// </summary>
		private void AddTriggers()
		{
			Commands.AddTriggerItem(Commands.CmdSelectForm, navigationBar);
		}

		/// <summary>
		/// Remove common trigger 
		/// </summary>
		private void RemoveTriggers()
		{
			Commands.RemoveTriggerItem(Commands.CmdSelectForm, navigationBar);
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// New delegates for the same method compare equal, so these lines detach the
				// handlers added in Initialize and the events stop calling into a disposed panel.
				MainFormManager.Instance.FormSelected -= new FormSelectedHandler(formManager_FormSelected);
				Commands.UpdateUI -= new EventHandler(Commands_UpdateUI);

				if (components != null) 
				{
					components.Dispose();
				}

				// The trigger is removed only while Commands is still initialized.
				if (Commands.Initialized)
				{
					RemoveTriggers();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region event handlers
		private void formManager_FormSelected(object sender, FormSelectedEventArgs e)
		{
			// Outside wizard mode the panel leaves its selection unchanged.
			if (!CommonData.IsWizard)
				return;

			UpdateSelection();
		}

		private void Commands_UpdateUI(object sender, EventArgs e)
		{
			if (!CommonData.IsWizard)
				return;

			UpdateSelection();
		}

		/// <summary>
		/// call InitStep() if a group was expanded
		/// </summary>
		private void navigationBar_GroupExpandChanged(object sender, NavigationBarGroupChangedEventArgs e)
		{
			if (e.Group.Expanded)
			{
				// make sure, the first "inner" item is selected, even this group was already collapsed and reopened
				navigationBar.SelectedItem = e.Group.Items[0];

				// Enum.Parse throws ArgumentException if the tag is not a name of FittingStepKey,
				// so group tags must match the enum names exactly.
				FittingStepKey stepKey = (FittingStepKey)Enum.Parse(typeof(FittingStepKey), (string)e.Group.Tag);	// convert string group names to enum
				_wizNavigation.InitStep(stepKey, null);
			}
		}

		/// <summary>
		/// Don't allow to collapse the selected group
		/// </summary>
		private void navigationBar_GroupExpandChanging(object sender, NavigationBarGroupChangingEventArgs e)
		{
			// Cancelling keeps the group holding the selected item from collapsing, and
			// reselecting its first item keeps the selection on that group.
			if (e.HasSelectedItem)
			{
				navigationBar.SelectedItem = e.Group.Items[0];
				e.Canceled = true;
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizNavigationPanel));
			this.navigationBar = new ZalleRo.AppPlatform.Gui.NavigationBar();
			this.nbGroupClient = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.navigationBarItemClient = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupAudiogram = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.navigationBarItemAudiogram = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupInstruments = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.navigationBarItemInstruments = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupFitting = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.navigationBarItemFitting = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			this.nbGroupEndFitting = new ZalleRo.AppPlatform.Gui.NavigationBarGroup();
			this.navigationBarItemEndFitting = new ZalleRo.AppPlatform.Gui.NavigationBarItem();
			((System.ComponentModel.ISupportInitialize)(this.navigationBar)).BeginInit();
			this.SuspendLayout();
			// 
			// navigationBar
			// 
			this.navigationBar.AccessibleDescription = ((string)(resources.GetObject("navigationBar.AccessibleDescription")));
			this.navigationBar.AccessibleName = ((string)(resources.GetObject("navigationBar.AccessibleName")));
			this.navigationBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("navigationBar.Anchor")));
			this.navigationBar.AutoCollapse = true;
			this.navigationBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("navigationBar.BackgroundImage")));
			this.navigationBar.CurveExtent = 0;
			this.navigationBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("navigationBar.Dock")));
			this.navigationBar.Enabled = ((bool)(resources.GetObject("navigationBar.Enabled")));
			this.navigationBar.Font = ((System.Drawing.Font)(resources.GetObject("navigationBar.Font")));
			this.navigationBar.GapHeight = 4;
			this.navigationBar.GroupFont = new System.Drawing.Font("Tahoma", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.navigationBar.Groups.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarGroup[] {
                                                                                                       this.nbGroupClient,
                                                                                                       this.nbGroupAudiogram,
                                                                                                       this.nbGroupInstruments,
                                                                                                       this.nbGroupFitting,
                                                                                                       this.nbGroupEndFitting});
			this.navigationBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("navigationBar.ImeMode")));
			this.navigationBar.Location = ((System.Drawing.Point)(resources.GetObject("navigationBar.Location")));
			this.navigationBar.Name = "navigationBar";
			this.navigationBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("navigationBar.RightToLeft")));
			this.navigationBar.SelectedGroupBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(171)), ((System.Byte)(87)));
			this.navigationBar.SelectedGroupForeColor = System.Drawing.Color.White;
			this.navigationBar.Size = ((System.Drawing.Size)(resources.GetObject("navigationBar.Size")));
			this.navigationBar.TabIndex = ((int)(resources.GetObject("navigationBar.TabIndex")));
			this.navigationBar.Text = resources.GetString("navigationBar.Text");
			this.navigationBar.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.navigationBar.Visible = ((bool)(resources.GetObject("navigationBar.Visible")));
			this.navigationBar.GroupExpandChanging += new ZalleRo.AppPlatform.Gui.NavigationBarGroupChangingEventHandler(this.navigationBar_GroupExpandChanging);
			this.navigationBar.GroupExpandChanged += new ZalleRo.AppPlatform.Gui.NavigationBarGroupChangedEventHandler(this.navigationBar_GroupExpandChanged);
			// 
			// nbGroupClient
			// 
			this.nbGroupClient.Image = ((System.Drawing.Image)(resources.GetObject("nbGroupClient.Image")));
			this.nbGroupClient.ImageIndex = ((int)(resources.GetObject("nbGroupClient.ImageIndex")));
			this.nbGroupClient.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
                                                                                                      this.navigationBarItemClient});
			this.nbGroupClient.Tag = "Client";
			this.nbGroupClient.Text = resources.GetString("nbGroupClient.Text");
			// 
			// navigationBarItemClient
			// 
			this.navigationBarItemClient.Image = ((System.Drawing.Image)(resources.GetObject("navigationBarItemClient.Image")));
			this.navigationBarItemClient.ImageIndex = ((int)(resources.GetObject("navigationBarItemClient.ImageIndex")));
			this.navigationBarItemClient.Text = resources.GetString("navigationBarItemClient.Text");
			this.navigationBarItemClient.Visible = false;
			// 
			// nbGroupAudiogram
			// 
			this.nbGroupAudiogram.Image = ((System.Drawing.Image)(resources.GetObject("nbGroupAudiogram.Image")));
			this.nbGroupAudiogram.ImageIndex = ((int)(resources.GetObject("nbGroupAudiogram.ImageIndex")));
			this.nbGroupAudiogram.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
                                                                                                         this.navigationBarItemAudiogram});
			this.nbGroupAudiogram.Tag = "Audiogram";
			this.nbGroupAudiogram.Text = resources.GetString("nbGroupAudiogram.Text");
			// 
			// navigationBarItemAudiogram
			// 
			this.navigationBarItemAudiogram.Image = ((System.Drawing.Image)(resources.GetObject("navigationBarItemAudiogram.Image")));
			this.navigationBarItemAudiogram.ImageIndex = ((int)(resources.GetObject("navigationBarItemAudiogram.ImageIndex")));
			this.navigationBarItemAudiogram.Text = resources.GetString("navigationBarItemAudiogram.Text");
			this.navigationBarItemAudiogram.Visible = false;
			// 
			// nbGroupInstruments
			// 
			this.nbGroupInstruments.Image = ((System.Drawing.Image)(resources.GetObject("nbGroupInstruments.Image")));
			this.nbGroupInstruments.ImageIndex = ((int)(resources.GetObject("nbGroupInstruments.ImageIndex")));
			this.nbGroupInstruments.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
                                                                                                           this.navigationBarItemInstruments});
			this.nbGroupInstruments.Tag = "Instruments";
			this.nbGroupInstruments.Text = resources.GetString("nbGroupInstruments.Text");
			// 
			// navigationBarItemInstruments
			// 
			this.navigationBarItemInstruments.Image = ((System.Drawing.Image)(resources.GetObject("navigationBarItemInstruments.Image")));
			this.navigationBarItemInstruments.ImageIndex = ((int)(resources.GetObject("navigationBarItemInstruments.ImageIndex")));
			this.navigationBarItemInstruments.Text = resources.GetString("navigationBarItemInstruments.Text");
			this.navigationBarItemInstruments.Visible = false;
			// 
			// nbGroupFitting
			// 
			this.nbGroupFitting.Image = ((System.Drawing.Image)(resources.GetObject("nbGroupFitting.Image")));
			this.nbGroupFitting.ImageIndex = ((int)(resources.GetObject("nbGroupFitting.ImageIndex")));
			this.nbGroupFitting.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
                                                                                                       this.navigationBarItemFitting});
			this.nbGroupFitting.Tag = "Fitting";
			this.nbGroupFitting.Text = resources.GetString("nbGroupFitting.Text");
			// 
			// navigationBarItemFitting
			// 
			this.navigationBarItemFitting.Image = ((System.Drawing.Image)(resources.GetObject("navigationBarItemFitting.Image")));
			this.navigationBarItemFitting.ImageIndex = ((int)(resources.GetObject("navigationBarItemFitting.ImageIndex")));
			this.navigationBarItemFitting.Text = resources.GetString("navigationBarItemFitting.Text");
			this.navigationBarItemFitting.Visible = false;
			// 
			// nbGroupEndFitting
			// 
			this.nbGroupEndFitting.Expanded = true;
			this.nbGroupEndFitting.Image = ((System.Drawing.Image)(resources.GetObject("nbGroupEndFitting.Image")));
			this.nbGroupEndFitting.ImageIndex = ((int)(resources.GetObject("nbGroupEndFitting.ImageIndex")));
			this.nbGroupEndFitting.Items.AddRange(new ZalleRo.AppPlatform.Gui.NavigationBarItem[] {
                                                                                                          this.navigationBarItemEndFitting});
			this.nbGroupEndFitting.Tag = "EndFitting";
			this.nbGroupEndFitting.Text = resources.GetString("nbGroupEndFitting.Text");
			// 
			// navigationBarItemEndFitting
			// 
			this.navigationBarItemEndFitting.Image = ((System.Drawing.Image)(resources.GetObject("navigationBarItemEndFitting.Image")));
			this.navigationBarItemEndFitting.ImageIndex = ((int)(resources.GetObject("navigationBarItemEndFitting.ImageIndex")));
			this.navigationBarItemEndFitting.Text = resources.GetString("navigationBarItemEndFitting.Text");
			this.navigationBarItemEndFitting.Visible = false;
			// 
			// WizNavigationPanel
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.navigationBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizNavigationPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.navigationBar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
