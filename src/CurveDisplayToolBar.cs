/*
 * A toolbar of four drop-down lists, bound to the list entries and current selections held by the
 * shared CurveDisplayController instance. The constructor subscribes to the controller's events
 * and registers each list with Commands as a trigger item, and Dispose undoes both. When a curve
 * display belonging to this toolbar is added, or the selected display type changes, the lists are
 * unregistered, rebound and shown or hidden, then registered again. The selection changes made
 * during rebinding therefore happen while the lists are not registered as triggers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	public class CurveDisplayToolBar : UserControl
	{
		private ZalleRo.AppPlatform.Gui.ComboBox cbDisplayType;
		private ZalleRo.AppPlatform.Gui.ComboBox cbOutput;
		private ZalleRo.AppPlatform.Gui.ComboBox cbOptionalCurve;
		private ZalleRo.AppPlatform.Gui.ComboBox cbFrequency;
		private System.Windows.Forms.Label labelShow;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Shared controller instance. The constructor, InitControls and Dispose check it for null,
		/// but the public update methods use it directly.
		/// </summary>
		private CurveDisplayController _cdc;

		public CurveDisplayToolBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			_cdc = CurveDisplayController.Instance;
			if (_cdc != null)
			{
				_cdc.CurveDisplayAdded += new CurveDisplayAddedEventHandler(_cdc_CurveDisplayAdded);
				_cdc.CurveDisplayRemoved += new CurveDisplayRemovedEventHandler(_cdc_CurveDisplayRemoved);
				_cdc.SelectedDisplayTypeChanged +=new EventHandler(_cdc_SelectedDisplayTypeChanged);
			}

			// Triggers are only registered when Commands is initialized, and Dispose checks the
			// same flag before removing them.
			if (Commands.Initialized)
			{
				AddTriggers();
			}
		}

		private void AddTriggers()
		{
			Commands.AddTriggerItem(Commands.CmdSelectCurveDisplayType, cbDisplayType);
			Commands.AddTriggerItem(Commands.CmdSelectCurveOutput, cbOutput);
			Commands.AddTriggerItem(Commands.CmdSelectCurveOptionalCurve, cbOptionalCurve);
			Commands.AddTriggerItem(Commands.CmdSelectCurveFrequency, cbFrequency);
		}

		private void RemoveTriggers()
		{
			Commands.RemoveTriggerItem(Commands.CmdSelectCurveDisplayType, cbDisplayType);
			Commands.RemoveTriggerItem(Commands.CmdSelectCurveOutput, cbOutput);
			Commands.RemoveTriggerItem(Commands.CmdSelectCurveOptionalCurve, cbOptionalCurve);
			Commands.RemoveTriggerItem(Commands.CmdSelectCurveFrequency, cbFrequency);
		}
		
		private void InitControls(CurveDisplayControl cd)
		{
			InitControls(cd.DisplayType);
		}
		
		/// <summary>
		/// For the two compression-curve display types, the display-type and frequency lists are
		/// left unbound. The output list is bound for every display type.
		/// </summary>
		private void InitControls(DisplayType displayType)
		{
			if (_cdc != null)
			{
				// init displaytype list
				if (ShowDisplayType(displayType))
				{
					InitComboBox(cbDisplayType, _cdc.DisplayTypeListEntries, _cdc.SelectedDisplayType);
					InitComboBox(cbFrequency, _cdc.FrequencyEntries, _cdc.SelectedFrequency);
				}
				
				// init output list
				InitComboBox(cbOutput, _cdc.OutputListEntries, _cdc.SelectedOutput);

				// init optional curve list
				InitOptionalCurves(displayType);
				
				// set visibility of stuff
				SetVisibility(displayType);
			}
		}

		private bool ShowDisplayType(DisplayType displayType)
		{
			// For example, BTECompressionCurve gives false, which hides the display-type list, the
			// optional-curve list and the label.
			return displayType != DisplayType.MPOWERCompressionCurve
				&& displayType != DisplayType.BTECompressionCurve;
		}

		private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, 
			object selectedValue)
		{
			// An empty entry list leaves the combo box with its previous data source and
			// selection.
			if (entries.Count > 0)
			{
				cb.DataSource = entries;
				cb.DisplayMember = "Key";
				cb.ValueMember = "Value";
				cb.SelectedValue = selectedValue;
				cb.EndUpdate();
				cb.SetAutoDropDownWidth();
			}
		}

		/// <summary>
		/// The lists are rebound first so the selections pushed next can match their entries, and
		/// the controller redraws its curves last.
		/// </summary>
		public void UpdateSelectionAndCurves()
		{
			InitControls(_cdc.SelectedDisplayType);
			UpdateSelection();
			_cdc.UpdateCurves();
		}

		public void UpdateSelection()
		{
			cbDisplayType.SelectedValue = _cdc.SelectedDisplayType;
			cbFrequency.SelectedValue = _cdc.SelectedFrequency;
			cbOutput.SelectedValue = _cdc.SelectedOutput;
			cbOptionalCurve.SelectedValue = _cdc.SelectedOptionalCurve;
		}

		public void SetVisibility(DisplayType displayType)
		{
			cbDisplayType.Visible = ShowDisplayType(displayType);
			cbOptionalCurve.Visible = ShowDisplayType(displayType);
			labelShow.Visible = ShowDisplayType(displayType);

			// The frequency list is shown only for SoundfieldCurve, whatever ShowDisplayType
			// returns.
			cbFrequency.Visible = (displayType == DisplayType.SoundfieldCurve);
		}

		/// <summary>
		/// This getter can change controller state. It returns the controller's selected optional
		/// curve if that curve is in the list. Otherwise, if the list is non-empty and has no
		/// DataLoggingSoundScape entry, it stores the first entry as the selection. In every other
		/// case, including an empty list, it stores DataLoggingSoundScape. For example, with
		/// entries [A, B] and selection C, it stores A. With entries [A, DataLoggingSoundScape], it
		/// stores DataLoggingSoundScape.
		/// </summary>
		private DisplayCurveType SelectedOptionalCurve
		{
			get
			{
				bool isDataLogging  = false;
				foreach (ListEntry le in _cdc.OptionalCurveListEntries)
				{
					if ((DisplayCurveType)le.Value == DisplayCurveType.DataLoggingSoundScape)
					{
						isDataLogging = true;
					}
					if ((DisplayCurveType)le.Value == _cdc.SelectedOptionalCurve)
					{
						return _cdc.SelectedOptionalCurve;
					}
				}
				if (!isDataLogging && _cdc.OptionalCurveListEntries.Count > 0)
				{
						_cdc.SelectedOptionalCurve = (DisplayCurveType)((ListEntry)_cdc.OptionalCurveListEntries[0]).Value;
						return _cdc.SelectedOptionalCurve;
				}
				
				_cdc.SelectedOptionalCurve = DisplayCurveType.DataLoggingSoundScape;
				return DisplayCurveType.DataLoggingSoundScape;
			}
		}


		public void InitOptionalCurves(DisplayType displayType)
		{
			if (ShowDisplayType(displayType))
			{
				// Reading SelectedOptionalCurve here may write a corrected selection back to the
				// controller before binding.
				InitComboBox(cbOptionalCurve, _cdc.OptionalCurveListEntries, SelectedOptionalCurve);
			}
		}

		/// <summary>
		/// Only the display-type list is affected, and the next SetVisibility call overrides it.
		/// </summary>
		public void ShowDisplayTypeBox(bool boolean)
		{
			cbDisplayType.Visible = boolean;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if (Commands.Initialized)
				{
					RemoveTriggers();
				}

				if (_cdc != null)
				{
					// Removal works with new delegate instances because delegates compare equal by
					// target and method.
					_cdc.CurveDisplayAdded -= new CurveDisplayAddedEventHandler(_cdc_CurveDisplayAdded);
					_cdc.CurveDisplayRemoved -= new CurveDisplayRemovedEventHandler(_cdc_CurveDisplayRemoved);
					_cdc.SelectedDisplayTypeChanged -= new EventHandler(_cdc_SelectedDisplayTypeChanged);
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CurveDisplayToolBar));
			this.cbDisplayType = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.cbOutput = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.cbOptionalCurve = new ZalleRo.AppPlatform.Gui.ComboBox();
			this.labelShow = new System.Windows.Forms.Label();
			this.cbFrequency = new ZalleRo.AppPlatform.Gui.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.cbDisplayType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOutput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptionalCurve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbFrequency)).BeginInit();
			this.SuspendLayout();
			// 
			// cbDisplayType
			// 
			this.cbDisplayType.AccessibleDescription = resources.GetString("cbDisplayType.AccessibleDescription");
			this.cbDisplayType.AccessibleName = resources.GetString("cbDisplayType.AccessibleName");
			this.cbDisplayType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbDisplayType.Anchor")));
			this.cbDisplayType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbDisplayType.BackgroundImage")));
			this.cbDisplayType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbDisplayType.Dock")));
			this.cbDisplayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDisplayType.Enabled = ((bool)(resources.GetObject("cbDisplayType.Enabled")));
			this.cbDisplayType.Font = ((System.Drawing.Font)(resources.GetObject("cbDisplayType.Font")));
			this.cbDisplayType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbDisplayType.ImeMode")));
			this.cbDisplayType.IntegralHeight = ((bool)(resources.GetObject("cbDisplayType.IntegralHeight")));
			this.cbDisplayType.ItemHeight = ((int)(resources.GetObject("cbDisplayType.ItemHeight")));
			this.cbDisplayType.Location = ((System.Drawing.Point)(resources.GetObject("cbDisplayType.Location")));
			this.cbDisplayType.MaxDropDownItems = ((int)(resources.GetObject("cbDisplayType.MaxDropDownItems")));
			this.cbDisplayType.MaxLength = ((int)(resources.GetObject("cbDisplayType.MaxLength")));
			this.cbDisplayType.Name = "cbDisplayType";
			this.cbDisplayType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbDisplayType.RightToLeft")));
			this.cbDisplayType.Size = ((System.Drawing.Size)(resources.GetObject("cbDisplayType.Size")));
			this.cbDisplayType.TabIndex = ((int)(resources.GetObject("cbDisplayType.TabIndex")));
			this.cbDisplayType.Text = resources.GetString("cbDisplayType.Text");
			this.cbDisplayType.Visible = ((bool)(resources.GetObject("cbDisplayType.Visible")));
			// 
			// cbOutput
			// 
			this.cbOutput.AccessibleDescription = resources.GetString("cbOutput.AccessibleDescription");
			this.cbOutput.AccessibleName = resources.GetString("cbOutput.AccessibleName");
			this.cbOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbOutput.Anchor")));
			this.cbOutput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbOutput.BackgroundImage")));
			this.cbOutput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbOutput.Dock")));
			this.cbOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOutput.Enabled = ((bool)(resources.GetObject("cbOutput.Enabled")));
			this.cbOutput.Font = ((System.Drawing.Font)(resources.GetObject("cbOutput.Font")));
			this.cbOutput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbOutput.ImeMode")));
			this.cbOutput.IntegralHeight = ((bool)(resources.GetObject("cbOutput.IntegralHeight")));
			this.cbOutput.ItemHeight = ((int)(resources.GetObject("cbOutput.ItemHeight")));
			this.cbOutput.Location = ((System.Drawing.Point)(resources.GetObject("cbOutput.Location")));
			this.cbOutput.MaxDropDownItems = ((int)(resources.GetObject("cbOutput.MaxDropDownItems")));
			this.cbOutput.MaxLength = ((int)(resources.GetObject("cbOutput.MaxLength")));
			this.cbOutput.Name = "cbOutput";
			this.cbOutput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbOutput.RightToLeft")));
			this.cbOutput.Size = ((System.Drawing.Size)(resources.GetObject("cbOutput.Size")));
			this.cbOutput.TabIndex = ((int)(resources.GetObject("cbOutput.TabIndex")));
			this.cbOutput.Text = resources.GetString("cbOutput.Text");
			this.cbOutput.Visible = ((bool)(resources.GetObject("cbOutput.Visible")));
			// 
			// cbOptionalCurve
			// 
			this.cbOptionalCurve.AccessibleDescription = resources.GetString("cbOptionalCurve.AccessibleDescription");
			this.cbOptionalCurve.AccessibleName = resources.GetString("cbOptionalCurve.AccessibleName");
			this.cbOptionalCurve.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbOptionalCurve.Anchor")));
			this.cbOptionalCurve.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbOptionalCurve.BackgroundImage")));
			this.cbOptionalCurve.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbOptionalCurve.Dock")));
			this.cbOptionalCurve.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOptionalCurve.Enabled = ((bool)(resources.GetObject("cbOptionalCurve.Enabled")));
			this.cbOptionalCurve.Font = ((System.Drawing.Font)(resources.GetObject("cbOptionalCurve.Font")));
			this.cbOptionalCurve.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbOptionalCurve.ImeMode")));
			this.cbOptionalCurve.IntegralHeight = ((bool)(resources.GetObject("cbOptionalCurve.IntegralHeight")));
			this.cbOptionalCurve.ItemHeight = ((int)(resources.GetObject("cbOptionalCurve.ItemHeight")));
			this.cbOptionalCurve.Location = ((System.Drawing.Point)(resources.GetObject("cbOptionalCurve.Location")));
			this.cbOptionalCurve.MaxDropDownItems = ((int)(resources.GetObject("cbOptionalCurve.MaxDropDownItems")));
			this.cbOptionalCurve.MaxLength = ((int)(resources.GetObject("cbOptionalCurve.MaxLength")));
			this.cbOptionalCurve.Name = "cbOptionalCurve";
			this.cbOptionalCurve.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbOptionalCurve.RightToLeft")));
			this.cbOptionalCurve.Size = ((System.Drawing.Size)(resources.GetObject("cbOptionalCurve.Size")));
			this.cbOptionalCurve.TabIndex = ((int)(resources.GetObject("cbOptionalCurve.TabIndex")));
			this.cbOptionalCurve.Text = resources.GetString("cbOptionalCurve.Text");
			this.cbOptionalCurve.Visible = ((bool)(resources.GetObject("cbOptionalCurve.Visible")));
			// 
			// labelShow
			// 
			this.labelShow.AccessibleDescription = resources.GetString("labelShow.AccessibleDescription");
			this.labelShow.AccessibleName = resources.GetString("labelShow.AccessibleName");
			this.labelShow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelShow.Anchor")));
			this.labelShow.AutoSize = ((bool)(resources.GetObject("labelShow.AutoSize")));
			this.labelShow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelShow.Dock")));
			this.labelShow.Enabled = ((bool)(resources.GetObject("labelShow.Enabled")));
			this.labelShow.Font = ((System.Drawing.Font)(resources.GetObject("labelShow.Font")));
			this.labelShow.Image = ((System.Drawing.Image)(resources.GetObject("labelShow.Image")));
			this.labelShow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelShow.ImageAlign")));
			this.labelShow.ImageIndex = ((int)(resources.GetObject("labelShow.ImageIndex")));
			this.labelShow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelShow.ImeMode")));
			this.labelShow.Location = ((System.Drawing.Point)(resources.GetObject("labelShow.Location")));
			this.labelShow.Name = "labelShow";
			this.labelShow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelShow.RightToLeft")));
			this.labelShow.Size = ((System.Drawing.Size)(resources.GetObject("labelShow.Size")));
			this.labelShow.TabIndex = ((int)(resources.GetObject("labelShow.TabIndex")));
			this.labelShow.Text = resources.GetString("labelShow.Text");
			this.labelShow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelShow.TextAlign")));
			this.labelShow.Visible = ((bool)(resources.GetObject("labelShow.Visible")));
			// 
			// cbFrequency
			// 
			this.cbFrequency.AccessibleDescription = resources.GetString("cbFrequency.AccessibleDescription");
			this.cbFrequency.AccessibleName = resources.GetString("cbFrequency.AccessibleName");
			this.cbFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbFrequency.Anchor")));
			this.cbFrequency.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbFrequency.BackgroundImage")));
			this.cbFrequency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbFrequency.Dock")));
			this.cbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrequency.Enabled = ((bool)(resources.GetObject("cbFrequency.Enabled")));
			this.cbFrequency.Font = ((System.Drawing.Font)(resources.GetObject("cbFrequency.Font")));
			this.cbFrequency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbFrequency.ImeMode")));
			this.cbFrequency.IntegralHeight = ((bool)(resources.GetObject("cbFrequency.IntegralHeight")));
			this.cbFrequency.ItemHeight = ((int)(resources.GetObject("cbFrequency.ItemHeight")));
			this.cbFrequency.Location = ((System.Drawing.Point)(resources.GetObject("cbFrequency.Location")));
			this.cbFrequency.MaxDropDownItems = ((int)(resources.GetObject("cbFrequency.MaxDropDownItems")));
			this.cbFrequency.MaxLength = ((int)(resources.GetObject("cbFrequency.MaxLength")));
			this.cbFrequency.Name = "cbFrequency";
			this.cbFrequency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbFrequency.RightToLeft")));
			this.cbFrequency.Size = ((System.Drawing.Size)(resources.GetObject("cbFrequency.Size")));
			this.cbFrequency.TabIndex = ((int)(resources.GetObject("cbFrequency.TabIndex")));
			this.cbFrequency.Text = resources.GetString("cbFrequency.Text");
			this.cbFrequency.Visible = ((bool)(resources.GetObject("cbFrequency.Visible")));
			// 
			// CurveDisplayToolBar
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cbFrequency);
			this.Controls.Add(this.labelShow);
			this.Controls.Add(this.cbOptionalCurve);
			this.Controls.Add(this.cbOutput);
			this.Controls.Add(this.cbDisplayType);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CurveDisplayToolBar";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.cbDisplayType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOutput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptionalCurve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbFrequency)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handling

		/// <summary>
		/// Only the optional-curve list and visibility are refreshed here. The display-type, output
		/// and frequency lists keep their bindings.
		/// </summary>
		private void _cdc_SelectedDisplayTypeChanged(object sender, EventArgs e)
		{
			RemoveTriggers();
			InitOptionalCurves(_cdc.SelectedDisplayType);
			SetVisibility(_cdc.SelectedDisplayType);
			AddTriggers();
		}

		private void _cdc_CurveDisplayAdded(object sender, CurveDisplayEventArgs e)
		{			
			// The controller raises this event for every display. The object casts force a
			// reference comparison, so only displays whose ToolBar is this control are handled.
			if ((object)e.CurveDisplay.ToolBar == (object)this)
			{
				RemoveTriggers();
				InitControls(e.CurveDisplay);
				AddTriggers();
			}
		}

		private void _cdc_CurveDisplayRemoved(object sender, CurveDisplayEventArgs e)
		{
		}
		#endregion Event handling

	}
}
