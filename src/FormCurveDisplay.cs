/*
 * Shows the selected program's curves for each fitted side in one form, created on demand through
 * Instance. The constructor builds the layout and places the form over the main form. It then
 * registers the binaural display to get one curve control per side, loads male-voice sound limits
 * into those controls, draws the curves and subscribes to three fitting events. Each of those
 * events redraws the same way. Closing the form unsubscribes, and Dispose clears the static
 * instance so the next Instance call builds a fresh form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Displays the curve of selected program of the current fitting
	/// </summary>
	public class FormCurveDisplay : FormDialogBase
	{
		private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
		private BinauralCurveDisplay binauralCurveDisplay;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The static instance of the class.
		/// </summary>
		public static FormCurveDisplay _instance;
		/// <summary>
		/// Gets the static instance of the class.
		/// </summary>
		public static FormCurveDisplay Instance	 
		{
			get
			{
				// The form is built on first access; once Dispose resets _instance, the next
				// access creates a new one.
				if( _instance == null)
				{
					_instance = new FormCurveDisplay();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Built once in GetSoundTypeInfo from the first side that has a current fitting, then
		/// reused for every later lookup.
		/// </summary>
		private ZalleRo.AppFramework.BusinessTypes.ISTTCatalog _sttCatalog;

		/// <summary>
		/// Filled by binauralCurveDisplay.Register and indexed by casting a Side to int.
		/// </summary>
		private ZalleRo.AppPlatform.Gui.CurveDisplayControl[] _curveDisplay;
		private ZalleRo.AppPlatform.Gui.Button buttonClose;

		private FormCurveDisplay() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			GuiTools.AddToDialogsToClose(this);

            // The form is centred horizontally and its bottom edge is aligned with the main form's
            // bottom. For example, with rect at X=100, Width=1000 and a 600-wide form, X = 100 +
            // 400/2 = 300.
            Rectangle rect = MainFormManager.Instance.CurrentForm.Control.RectangleToScreen(
                MainFormManager.Instance.CurrentForm.Control.Bounds);
            DesktopLocation = new Point(rect.X + (rect.Width - Width) / 2,
                    rect.Y + (rect.Height - Height));
              
			// This must run after InitializeComponent, because it uses binauralCurveDisplay, which
			// that method creates.
			InitControls();

			// Every handler calls UpdateCurveDisplay. These subscriptions are removed again in
			// OnClosing.
			FittingTools.ProgramChanged += new ProgramChangedEventHandler( FittingTools_ProgramChanged );
			FittingTools.SelectedProgramChanged += new EventHandler( FittingTools_SelectedProgramChanged );
			FittingTools.FittingChanged += new SideEventHandler( FittingTools_FittingChanged );
		}


		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
				// Clearing the static reference makes Instance construct a new form instead of
				// returning this disposed one.
				_instance = null;
			}
			base.Dispose( disposing );
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			// The bounds are saved before base.OnLoad, so any change it makes to them is undone
			// and the constructor's placement is kept.
			Rectangle bounds = this.Bounds;
			base.OnLoad (e);
			this.Bounds = bounds;
		}
				
		#region OnClosing FormCurveDisplay
		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			base.OnClosing( e );
			// unregister evt handling

			binauralCurveDisplay.Unregister();

			// Removing a freshly created delegate works because delegates compare equal when they
			// have the same target and method.
			FittingTools.ProgramChanged -= new ProgramChangedEventHandler( FittingTools_ProgramChanged );
			FittingTools.SelectedProgramChanged -= new EventHandler( FittingTools_SelectedProgramChanged );
			FittingTools.FittingChanged -= new SideEventHandler( FittingTools_FittingChanged );
		}
		#endregion

		#region Member Methods
		/// <summary>
		/// Sides of the current fitting.
		/// </summary>
		public SideCollection FittingSides 
		{ 
			get
			{
				return FittingTools.FittingSides;
			}
		}

		public ZalleRo.AppPlatform.Facade.IFittingNode GetCurrentFitting(ZalleRo.AppFramework.Side side)
		{
			return FittingTools.GetCurrentFitting(side);
		}
		public ZalleRo.AppPlatform.Facade.IProgramNode GetSelectedProgram(ZalleRo.AppFramework.Side side)
		{
			// If GetCurrentFitting returns null for this side, this line throws a
			// NullReferenceException.
			return GetCurrentFitting(side).GetProgramNode(GetCurrentFitting(side).ActiveProgramId);
		}

		/// <summary>
		/// Initializes the left, right and binaural tab.
		/// </summary>
		private void InitControls()
		{
			// Register must run first so that _curveDisplay exists before the curves are updated.
			InitCurveDisplay();
			UpdateCurveDisplay();
			binauralCurveDisplay.ShowGraphs(FittingSides);
		}

		/// <summary>
		/// Creates and initializes the right and left curve display.
		/// </summary>
		protected void InitCurveDisplay()
		{
			_curveDisplay = binauralCurveDisplay.Register();
			InitSoundDisplay();
		}

		/// <summary>
		/// Initializes the curve displays with the sound type info.
		/// </summary>
		private void InitSoundDisplay()
		{
			// male voices only for the moment
			UpdateSoundDisplay(GetSoundTypeInfo("MaleVoices"));
		}

		/// <summary>
		/// Sets the program on the [Left|Right]CurveDisplayControl, updates curves and response plot.
		/// </summary>
		private void UpdateCurveDisplay()
		{
			foreach(ZalleRo.AppFramework.Side mySide in FittingSides) 
			{
				// The program is set before UpdateCurves and UpdateResponse so that both redraw
				// from the newly selected program.
				_curveDisplay[(int) mySide].Program = GetSelectedProgram(mySide);
	
				_curveDisplay[(int) mySide].UpdateCurves();
				_curveDisplay[(int) mySide].UpdateResponse();
			}
		}


		/// <summary>
		/// Updates the left and right curves with the sound type info.
		/// </summary>
		/// <param name="stInfo">Actual sound type info</param>
		private void UpdateSoundDisplay(ZalleRo.AppFramework.BusinessTypes.ISoundTypeInfo stInfo)
		{
			// With no sound type info, the curves keep their previous sound input and are not
			// redrawn.
			if (stInfo != null)
			{
				//to be sure that there atr 2 Arrays in the CollectionList, which are the LSL and the USL
				ZalleRo.AppPlatform.Hipi.ITwoAssociationArray[] soundInputs = new ZalleRo.AppPlatform.Hipi.ITwoAssociationArray[2];
				// Index 0 holds the LSL values and index 1 the USL values. Both are paired with
				// the same frequency array.
				soundInputs[0] = new ZalleRo.AppFramework.BusinessTypes.TwoAssociationArray(stInfo.SoundTypeData.Frequencies, stInfo.SoundTypeData.LSL);
				soundInputs[1] = new ZalleRo.AppFramework.BusinessTypes.TwoAssociationArray(stInfo.SoundTypeData.Frequencies, stInfo.SoundTypeData.USL);

				foreach(ZalleRo.AppFramework.Side mySide in FittingSides) 
				{
					// Both sides share the same array instance.
					_curveDisplay[(int) mySide].SoundInput = soundInputs;
					_curveDisplay[(int) mySide].UpdateCurves();

				}
			}
		}

		/// <summary>
		/// Retrieves the actual catalog and creates the stt catalog.
		/// </summary>
		/// <returns>Sound type info of the actual HI device.</returns>
		private ZalleRo.AppFramework.BusinessTypes.ISoundTypeInfo GetSoundTypeInfo(string soundTypeId)
		{
			if (_sttCatalog == null)
			{
				ZalleRo.AppFramework.BusinessTypes.ICatalog catalog;
				catalog = ((ZalleRo.AppFramework.Utils.ComponentManagement.IComponentManagerBase)ZalleRo.AppFramework.ComponentManager.TheManager).GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ZalleRo.AppFramework.BusinessTypes.ICatalog;
				// This value is only used if no side has a current fitting.
				ZalleRo.AppPlatform.Hipi.ComposedHiid hiid = new ZalleRo.AppPlatform.Hipi.ComposedHiid("");

				// The first side in Side.Sides that has a current fitting supplies the device id,
				// and the loop stops there.
				foreach( ZalleRo.AppFramework.Side side in ZalleRo.AppFramework.Side.Sides )
				{
					ZalleRo.AppPlatform.Facade.IFittingNode thisSideFitting = FittingUtils.GetCurrentFitting( side );
					if ( thisSideFitting != null )
					{
						hiid = thisSideFitting.ComposedHiid;
						break;
					}
				}

				// The catalog is cached here, so a later change of device does not rebuild it.
				_sttCatalog = catalog.GetSTTInfo(hiid);
			}
			// This looks up the requested sound type in the cached catalog on every call.
			return _sttCatalog.GetSoundTypeInfo(soundTypeId);
		}



		/// <summary>
		/// Updates the curves when the program has changed (algorithm settings have been adapted).
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">ProgramChanged args.</param>
		private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
		{
			UpdateCurveDisplay();
		}
		/// <summary>
		/// Updates the curves when the selected program has changed.
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">Event args</param>
		private void FittingTools_SelectedProgramChanged(object sender, EventArgs e)
		{
			UpdateCurveDisplay();
		}
		/// <summary>
		/// Updates the curves when the fitting has changed.
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">Event args</param>
		private void FittingTools_FittingChanged(object sender, SideEventArgs e)
		{
			UpdateCurveDisplay();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCurveDisplay));
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.binauralCurveDisplay = new BinauralCurveDisplay();
			this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
			this.panelDialogButtons.SuspendLayout();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonClose);
			this.panelDialogButtons.Location = ((System.Drawing.Point)(resources.GetObject("panelDialogButtons.Location")));
			this.panelDialogButtons.Name = "panelDialogButtons";
			this.panelDialogButtons.Size = ((System.Drawing.Size)(resources.GetObject("panelDialogButtons.Size")));
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
			// 
			// tableControl1
			// 
			this.tableControl1.AccessibleDescription = resources.GetString("tableControl1.AccessibleDescription");
			this.tableControl1.AccessibleName = resources.GetString("tableControl1.AccessibleName");
			this.tableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tableControl1.Anchor")));
			this.tableControl1.AutoScroll = ((bool)(resources.GetObject("tableControl1.AutoScroll")));
			this.tableControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMargin")));
			this.tableControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMinSize")));
			this.tableControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableControl1.BackgroundImage")));
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tableControl1.Dock")));
			this.tableControl1.Enabled = ((bool)(resources.GetObject("tableControl1.Enabled")));
			this.tableControl1.Font = ((System.Drawing.Font)(resources.GetObject("tableControl1.Font")));
			this.tableControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tableControl1.ImeMode")));
			this.tableControl1.Location = ((System.Drawing.Point)(resources.GetObject("tableControl1.Location")));
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tableControl1.RightToLeft")));
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Size = ((System.Drawing.Size)(resources.GetObject("tableControl1.Size")));
			this.tableControl1.Space = 0;
			this.tableControl1.TabIndex = ((int)(resources.GetObject("tableControl1.TabIndex")));
			this.tableControl1.Text = resources.GetString("tableControl1.Text");
			this.tableControl1.Visible = ((bool)(resources.GetObject("tableControl1.Visible")));
			// 
			// rowControl1
			// 
			this.rowControl1.AccessibleDescription = resources.GetString("rowControl1.AccessibleDescription");
			this.rowControl1.AccessibleName = resources.GetString("rowControl1.AccessibleName");
			this.rowControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl1.Anchor")));
			this.rowControl1.AutoScroll = ((bool)(resources.GetObject("rowControl1.AutoScroll")));
			this.rowControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMargin")));
			this.rowControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMinSize")));
			this.rowControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl1.BackgroundImage")));
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl1.Dock")));
			this.rowControl1.Enabled = ((bool)(resources.GetObject("rowControl1.Enabled")));
			this.rowControl1.Font = ((System.Drawing.Font)(resources.GetObject("rowControl1.Font")));
			this.rowControl1.HeightPercent = 0;
			this.rowControl1.HeightPixel = 0;
			this.rowControl1.HeightTypeInt = 0;
			this.rowControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl1.ImeMode")));
			this.rowControl1.Location = ((System.Drawing.Point)(resources.GetObject("rowControl1.Location")));
			this.rowControl1.Name = "rowControl1";
			this.rowControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl1.RightToLeft")));
			this.rowControl1.Size = ((System.Drawing.Size)(resources.GetObject("rowControl1.Size")));
			this.rowControl1.Space = 0;
			this.rowControl1.TabIndex = ((int)(resources.GetObject("rowControl1.TabIndex")));
			this.rowControl1.Text = resources.GetString("rowControl1.Text");
			this.rowControl1.Visible = ((bool)(resources.GetObject("rowControl1.Visible")));
			// 
			// columnControl1
			// 
			this.columnControl1.AccessibleDescription = resources.GetString("columnControl1.AccessibleDescription");
			this.columnControl1.AccessibleName = resources.GetString("columnControl1.AccessibleName");
			this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl1.Anchor")));
			this.columnControl1.AutoScroll = ((bool)(resources.GetObject("columnControl1.AutoScroll")));
			this.columnControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMargin")));
			this.columnControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMinSize")));
			this.columnControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl1.BackgroundImage")));
			this.columnControl1.Controls.Add(this.binauralCurveDisplay);
			this.columnControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl1.Dock")));
			this.columnControl1.Enabled = ((bool)(resources.GetObject("columnControl1.Enabled")));
			this.columnControl1.Font = ((System.Drawing.Font)(resources.GetObject("columnControl1.Font")));
			this.columnControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl1.ImeMode")));
			this.columnControl1.Location = ((System.Drawing.Point)(resources.GetObject("columnControl1.Location")));
			this.columnControl1.Name = "columnControl1";
			this.columnControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl1.RightToLeft")));
			this.columnControl1.Size = ((System.Drawing.Size)(resources.GetObject("columnControl1.Size")));
			this.columnControl1.Space = 0;
			this.columnControl1.TabIndex = ((int)(resources.GetObject("columnControl1.TabIndex")));
			this.columnControl1.Text = resources.GetString("columnControl1.Text");
			this.columnControl1.Visible = ((bool)(resources.GetObject("columnControl1.Visible")));
			this.columnControl1.WidthPercent = 0;
			this.columnControl1.WidthPixel = 0;
			this.columnControl1.WidthTypInt = 0;
			// 
			// binauralCurveDisplay
			// 
			this.binauralCurveDisplay.AccessibleDescription = resources.GetString("binauralCurveDisplay.AccessibleDescription");
			this.binauralCurveDisplay.AccessibleName = resources.GetString("binauralCurveDisplay.AccessibleName");
			this.binauralCurveDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("binauralCurveDisplay.Anchor")));
			this.binauralCurveDisplay.AutoScroll = ((bool)(resources.GetObject("binauralCurveDisplay.AutoScroll")));
			this.binauralCurveDisplay.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("binauralCurveDisplay.AutoScrollMargin")));
			this.binauralCurveDisplay.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("binauralCurveDisplay.AutoScrollMinSize")));
			this.binauralCurveDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("binauralCurveDisplay.BackgroundImage")));
			this.binauralCurveDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("binauralCurveDisplay.Dock")));
			this.binauralCurveDisplay.DockPadding.Bottom = 8;
			this.binauralCurveDisplay.DockPadding.Top = 16;
			this.binauralCurveDisplay.Enabled = ((bool)(resources.GetObject("binauralCurveDisplay.Enabled")));
			this.binauralCurveDisplay.Font = ((System.Drawing.Font)(resources.GetObject("binauralCurveDisplay.Font")));
			this.binauralCurveDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("binauralCurveDisplay.ImeMode")));
			this.binauralCurveDisplay.Location = ((System.Drawing.Point)(resources.GetObject("binauralCurveDisplay.Location")));
			this.binauralCurveDisplay.Name = "binauralCurveDisplay";
			this.binauralCurveDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("binauralCurveDisplay.RightToLeft")));
			this.binauralCurveDisplay.Size = ((System.Drawing.Size)(resources.GetObject("binauralCurveDisplay.Size")));
			this.binauralCurveDisplay.TabIndex = ((int)(resources.GetObject("binauralCurveDisplay.TabIndex")));
			this.binauralCurveDisplay.Visible = ((bool)(resources.GetObject("binauralCurveDisplay.Visible")));
			// 
			// buttonClose
			// 
			this.buttonClose.AccessibleDescription = resources.GetString("buttonClose.AccessibleDescription");
			this.buttonClose.AccessibleName = resources.GetString("buttonClose.AccessibleName");
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonClose.Anchor")));
			this.buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.BackgroundImage")));
			this.buttonClose.BorderSize = 3;
			this.buttonClose.BuddyButton = null;
			this.buttonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonClose.Dock")));
			this.buttonClose.Enabled = ((bool)(resources.GetObject("buttonClose.Enabled")));
			this.buttonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonClose.FlatStyle")));
			this.buttonClose.Font = ((System.Drawing.Font)(resources.GetObject("buttonClose.Font")));
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonClose.ImageAlign")));
			this.buttonClose.ImageIndex = ((int)(resources.GetObject("buttonClose.ImageIndex")));
			this.buttonClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonClose.ImeMode")));
			this.buttonClose.Location = ((System.Drawing.Point)(resources.GetObject("buttonClose.Location")));
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonClose.RightToLeft")));
			this.buttonClose.Size = ((System.Drawing.Size)(resources.GetObject("buttonClose.Size")));
			this.buttonClose.TabIndex = ((int)(resources.GetObject("buttonClose.TabIndex")));
			this.buttonClose.Text = resources.GetString("buttonClose.Text");
			this.buttonClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonClose.TextAlign")));
			this.buttonClose.Visible = ((bool)(resources.GetObject("buttonClose.Visible")));
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormCurveDisplay
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.tableControl1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FormCurveDisplay";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.tableControl1, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
		    // Closing runs OnClosing, which unregisters the display and the event handlers.
		    Close ();
		}
	}
}
