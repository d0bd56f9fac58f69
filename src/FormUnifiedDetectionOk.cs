/*
 * Shows the outcome of a device detection as a left and a right group box, each holding one or two
 * detected HI entries, or, when more than two are in range, a failure view that lists them with a
 * Retry button. Detection data enters through either InitializeForm overload and is split into
 * per-side lists of HiGuiComponentData. RefreshDialogState then redraws names, warnings, logging
 * hints and button states, and finally calls CalculateSizeAndPosition. The change-side button and
 * drag and drop move entries between the per-side lists, mark the result as changed and refresh
 * again. Each closing button sets Action and DialogResult. The caller then reads
 * FinalDetectInfoArray, which takes the first entry of each side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.Resources;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Dialog built on FormDialogBase. It relies on the inherited panelDialogButtons, which holds
	/// OK, Cancel, Read, Accept and Retry.
	/// </summary>
	public class FormUnifiedDetectionOk : FormDialogBase
	{
		private ZalleRo.AppPlatform.Gui.Label HiNameRight;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxRight;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxLeft;
		private ZalleRo.AppPlatform.Gui.Button buttonReadHi;
		private ZalleRo.AppPlatform.Gui.Button buttonAcceptHi;
		private ZalleRo.AppPlatform.Gui.Label labelUseSettingsFrom;
		/// <summary>
		/// Set only by the closing button handlers, so the caller can tell which button ended the
		/// dialog. DialogResult alone cannot do this, because Read, Accept and OK all return OK.
		/// </summary>
		public DetectAction Action;
		private ZalleRo.AppPlatform.Gui.Button buttonChangeSide;
		private ZalleRo.AppPlatform.Gui.Button buttonRefreshDetectResult;
		private ZalleRo.AppPlatform.Gui.Button buttonPlayBeepRight;
		private ZalleRo.AppPlatform.Gui.Panel panelLeftComponents;
		
		/// <summary>
		/// Supplied by the caller. Its IsManualDetect flag chooses between the OK button and the
		/// Read/Accept pair, and it picks the refresh path. When it is null, OK stays hidden and
		/// the refresh runs a fresh Detect.
		/// </summary>
		private UnifiedDetectionResult _workflowDetectionResult = null;
		private ZalleRo.AppPlatform.Gui.Label WarningLeft;
		private ZalleRo.AppPlatform.Gui.Label HiNameLeft;
		private ZalleRo.AppPlatform.Gui.Label labelInfoLeft;
		private ZalleRo.AppPlatform.Gui.Panel panelRightComponents;
		private ZalleRo.AppPlatform.Gui.Label labelInfoRight;
		/// <summary>
		/// Recorded from result.Device each time the normal view is built. The refresh button later
		/// passes it back to Detect.
		/// </summary>
		private FittingDevice _lastRequestedDevice;

		/// <summary>
		/// Vertical gap in pixels between stacked labels, and between the change-side and refresh
		/// buttons.
		/// </summary>
		private const int _FieldSpace = 8;
		/// <summary>
		/// Smallest height given to the warning or info label row whenever either label of that row
		/// is visible.
		/// </summary>
		private const int _minLabelHeight = 24;

		private System.ComponentModel.Container components = null;
		private ZalleRo.AppPlatform.Gui.Panel panelInterfaceInfo;
		private ZalleRo.AppPlatform.Gui.Label labelTitel;
		private ZalleRo.AppPlatform.Gui.Label labelInterface;
		private ZalleRo.AppPlatform.Gui.Button buttonPlayBeepLeft;
		private ZalleRo.AppPlatform.Gui.Panel panelDoubleHiViewLeft;
		private ZalleRo.AppPlatform.Gui.RadioButton rbnSecondHiLeft;
		private ZalleRo.AppPlatform.Gui.RadioButton rbnFirstHiLeft;
		private ZalleRo.AppPlatform.Gui.Panel panelDoubleHiViewRight;
		private ZalleRo.AppPlatform.Gui.RadioButton rbnSecondHiRight;
		private ZalleRo.AppPlatform.Gui.RadioButton rbnFirstHiRight;
		/// <summary>
		/// One list per side, indexed by Side. After RefreshDialogState each list holds at least
		/// one entry. A side with no device gets a placeholder without DetectInfo whose name is
		/// "Msg.NoHiConnected". Two entries on a side switch that side to the radio-button view.
		/// </summary>
		private List<HiGuiComponentData>[] _HiDataLists = new System.Collections.Generic.List<HiGuiComponentData>[2] { new List<HiGuiComponentData>(), new List<HiGuiComponentData>() };
		/// <summary>
		/// Records whether labelIncompatibilityWarning had text before UpdateButtonStates last
		/// replaced it. CalculateSizeAndPosition uses it to remove the 30 pixels that the earlier
		/// warning added to the form height.
		/// </summary>
		private bool _wasSetCompatibilityWarning = false;

		/// <summary>
		/// Resource key set by the compatibility checks when a check fails. It is only read right
		/// after CheckCompatibility returns false, so the key shown always comes from the check
		/// that just failed.
		/// </summary>
		string _incompatibleMsg = string.Empty;
		/// <summary>
		/// Each of these four flags is set on MouseDown over its radio button and cleared on
		/// MouseUp or MouseLeave. While a flag is set, a mouse move over that button starts a drag.
		/// </summary>
		private bool _isFirstHiLeftDragging = false;
		private bool _isSecondHiLeftDragging = false;
		private bool _isFirstHiRightDragging = false;
		private bool _isSecondHiRightDragging = false;
		/// <summary>
		/// Defaults to true. When the caller sets it to false, RefreshDialogState hides the
		/// logging-data hint on both sides.
		/// </summary>
		private bool _isAvailableDataLoggingValidFlag = true;

		public FormUnifiedDetectionOk()
		{
			InitializeComponent();			
		}


		/// <summary>
		/// Only stored here. UpdateButtonStates, CalculateSizeAndPosition and the refresh handler
		/// read it.
		/// </summary>
		public UnifiedDetectionResult WorkflowDetectionResult
		{
			get { return _workflowDetectionResult; }
			set { _workflowDetectionResult = value; }
		}

		public bool IsAvailableDataLoggingValid
		{
			get { return _isAvailableDataLoggingValidFlag; }
			set { _isAvailableDataLoggingValidFlag = value; }
		}

		/// <summary>
		/// Returns two elements: the left side's first entry, then the right side's first entry.
		/// The element for a side is null when that side holds only the placeholder. It depends on
		/// RefreshDialogState having ensured that both lists are non-empty.
		/// </summary>
		public ZalleRo.AppPlatform.Hipi.IDetectInfo[] FinalDetectInfoArray
		{
			get
			{
				return new ZalleRo.AppPlatform.Hipi.IDetectInfo[] {
					_HiDataLists[Side.Left][0].DetectInfo,
					_HiDataLists[Side.Right][0].DetectInfo};
			}
		}

		/// <summary>
		/// Set by the change-side button and by drag and drop, and cleared by the refresh button.
		/// While it is set, the logging-data hint is hidden on both sides.
		/// </summary>
		private bool _isChangePerformed = false;
		public bool IsChangePerformed
		{
			get { return _isChangePerformed; }
		}

		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Label WarningRight;
		private ZalleRo.AppPlatform.Gui.Panel panelDetectionFailed;
		private ZalleRo.AppPlatform.Gui.Label labelHeader;
		private ZalleRo.AppPlatform.Gui.Label labelMessage;
		private ZalleRo.AppPlatform.Gui.Label labelHiData;
		private ZalleRo.AppPlatform.Gui.Label labelIncompatibilityWarning;
		private ZalleRo.AppPlatform.Gui.Button buttonRetry;

		/// <summary>
		/// Re-lays out the normal view from the current label texts. First it picks, for each side,
		/// the panel that is visible: the components panel with fewer than two entries, the radio
		/// view otherwise. It then sizes the warning and info rows and the group boxes, and finally
		/// the form height.
		/// </summary>
		private void CalculateSizeAndPosition()
		{
			ZalleRo.AppPlatform.Gui.Panel panelLeftHi = null;
			ZalleRo.AppPlatform.Gui.Panel panelRightHi = null;

			if (_HiDataLists[ZalleRo.AppFramework.Side.Left].Count < 2)
			{
				panelLeftHi = panelLeftComponents;
			}
			else
			{
				panelLeftHi = panelDoubleHiViewLeft;
			}

            if (_HiDataLists[ZalleRo.AppFramework.Side.Right].Count < 2)
            {
				panelRightHi = panelRightComponents;
			}
			else
			{
				panelRightHi = panelDoubleHiViewRight;
			}
			// The bigger of the two warning heights, but at least _minLabelHeight when either
			// warning is visible.
			int maxWarningHeight = 0;
			if (WarningLeft.Visible || WarningRight.Visible)
			{
				maxWarningHeight = Math.Max(GetLabelHeight(this.WarningLeft), GetLabelHeight(this.WarningRight));
				if (maxWarningHeight < _minLabelHeight)
				{
					maxWarningHeight = _minLabelHeight;
				}
			}
			// Same rule for the info row. For example, measured heights of 18 and 20 give 24. When
			// neither info label is visible the row height stays 0.
			int maxInfoHeight = 0;
			if (labelInfoLeft.Visible || labelInfoRight.Visible)
			{
				maxInfoHeight = Math.Max(GetLabelHeight(this.labelInfoLeft), GetLabelHeight(this.labelInfoRight));
				if (maxInfoHeight < _minLabelHeight)
				{
					maxInfoHeight = _minLabelHeight;
				}
			}

			// Both warning labels get the same 232-pixel width and a shared height, so the content
			// below them starts at the same Y on both sides. The height is 0 when no warning
			// shows.
			if (!WarningLeft.Visible && !WarningRight.Visible)
			{
				WarningLeft.Size = WarningRight.Size = new Size(232, 0);
			}
			else
			{
				WarningLeft.Size = WarningRight.Size = new Size(232, Math.Max(GetLabelHeight(this.WarningLeft), GetLabelHeight(this.WarningRight)));
			}
			labelInfoLeft.Top = WarningLeft.Bottom + _FieldSpace;
			labelInfoRight.Top = WarningRight.Bottom + _FieldSpace;
			labelInfoLeft.Height = labelInfoRight.Height = maxInfoHeight;
            // Panel height is the lower of the two info bottoms, but at least 85, plus the 8-pixel
            // gap. Info bottoms of 60 and 70 give max(85, 70) + 8 = 93.
            panelLeftHi.MinimumSize = panelRightHi.MinimumSize = new Size(groupBoxLeft.Width - 10, Math.Max(Math.Max(85, labelInfoLeft.Bottom), labelInfoRight.Bottom) + _FieldSpace);

			// Measures the space below the group boxes before their heights change on the
			// following lines, so the old bottom is used. The 30 pixels added for an earlier
			// incompatibility warning are taken off, so the warning is not counted twice when the
			// height is added up again at the end.
			int panelDialogButtonsHeight = this.Height - Math.Max(groupBoxLeft.Bottom, groupBoxRight.Bottom) - (_wasSetCompatibilityWarning ? 30 : 0);

            groupBoxLeft.Height = HiNameLeft.Height + panelLeftHi.MinimumSize.Height + buttonPlayBeepLeft.Height;
            groupBoxRight.Height = HiNameRight.Height + panelRightHi.MinimumSize.Height + buttonPlayBeepRight.Height;

            // Both group boxes take the taller of the two heights, so the left and right columns
            // line up.
            groupBoxRight.Height = groupBoxLeft.Height = Math.Max(groupBoxRight.Height, groupBoxLeft.Height);

            // The refresh button is bottom-aligned with the right group box. The change-side
            // button sits one gap above it.
            buttonRefreshDetectResult.Top = groupBoxRight.Bottom - buttonRefreshDetectResult.Height; 
			buttonChangeSide.Top = buttonRefreshDetectResult.Top - buttonChangeSide.Height - _FieldSpace;

			// In a non-manual workflow the form height is rebuilt from the dialog-button panel
			// height plus a fixed 40. Otherwise the space measured earlier below the group boxes
			// is kept. In both cases 30 pixels are added when the incompatibility label has text.
			if (_workflowDetectionResult != null && _workflowDetectionResult.IsManualDetect == false)
			{
				this.Height = Math.Max(groupBoxLeft.Bottom, groupBoxRight.Bottom) + this.panelDialogButtons.Size.Height +  
                    40 + (string.IsNullOrEmpty(labelIncompatibilityWarning.Text) ? 0 : 30);
			}
			else
			{
				this.Height = Math.Max(groupBoxLeft.Bottom, groupBoxRight.Bottom) + panelDialogButtonsHeight + 
					(string.IsNullOrEmpty(labelIncompatibilityWarning.Text) ? 0 : 30);
			}
		}

		/// <summary>
		/// True only for a non-null list with at least one key.
		/// </summary>
		private bool HasWarning(List<string> infoList)
		{
			return infoList != null && infoList.Count > 0;
		}

		/// <summary>
		/// Puts the logging-data label back into the side's panel, because HideDataLoggingInfo
		/// removes it from the panel instead of hiding it.
		/// </summary>
		private void ShowDataLoggingInfo(Side side)
		{
			if (side == ZalleRo.AppFramework.Side.Left)
			{
				labelInfoLeft.Visible = true;
				labelInfoLeft.Text = GuiStrings.GetString("Caption.LoggingDataAvailable");
				labelInfoLeft.Image = GuiTools.GetImage("Images24.datalogging.png");
				panelLeftComponents.Controls.Add(labelInfoLeft);
			}
			else
			{
				labelInfoRight.Visible = true;
				labelInfoRight.Text = GuiStrings.GetString("Caption.LoggingDataAvailable");
				labelInfoRight.Image = GuiTools.GetImage("Images24.datalogging.png");
				panelRightComponents.Controls.Add(labelInfoRight);
			}
		}

		/// <summary>
		/// Takes the label out of the panel without changing Visible. RefreshDialogState clears
		/// Visible before it calls this method.
		/// </summary>
		private void HideDataLoggingInfo(Side side)
		{
			if (side == Side.Left)
			{
				panelLeftComponents.Controls.Remove(labelInfoLeft);
			}
			else
			{
				panelRightComponents.Controls.Remove(labelInfoRight);
			}
		}
		/// <summary>
		/// Rebuilds a side's warning label from resource keys. With no keys the label is detached
		/// from its parent and left empty. Otherwise it is attached to the side's panel again, and
		/// each localized text is followed by a blank line. The image is reset on every key, so the
		/// last key in the list decides whether the control image stays.
		/// </summary>
		private void AppendWarning(List<string> infoList, Side side, bool isAudeoZIP)
		{
			ZalleRo.AppPlatform.Gui.Label warningControl = side == Side.Left ? WarningLeft : WarningRight;
			warningControl.Text = string.Empty;

			if (!HasWarning(infoList))
			{
				if (warningControl != null && warningControl.Parent != null)
				{
					warningControl.Parent.Controls.Remove(warningControl);
				}
				return;
			}

			if (side == Side.Left)
			{
				this.panelLeftComponents.Controls.Add(warningControl);
			}
			else
			{
				this.panelRightComponents.Controls.Add(warningControl);
			}

			string text;
			foreach (string warningID in infoList)
			{
				// For keys A and B the label first reads "A\n\nB\n\n". The trim below cuts it to
				// "A\n\nB".
				text = "";
				text += GuiStrings.GetString(warningID);
				text += "\n\n";

				// The image is shown only when the caller flags the device and the key is the
				// opposite-side message.
				if (isAudeoZIP && warningID == "Msg.HiConfiguredToOppositeSide")
				{
					warningControl.Image = Images.GetImage(24, Images.Names.Audeo_Control);
					warningControl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

				}
				else
				{
					warningControl.Image = null;
				}

				if (side == Side.Left) { WarningLeft.Text += text; }
				else if (side == Side.Right) { WarningRight.Text += text; }
			}
			// Both labels are trimmed whichever side was filled. The untouched label either is
			// empty or already has no trailing separator, so it does not change.
			if ((WarningLeft != null) && (WarningLeft.Text.EndsWith("\n\n")))
			{
				WarningLeft.Text = WarningLeft.Text.Remove(WarningLeft.Text.Length - 2);
			}

			if ((WarningRight != null) && (WarningRight.Text.EndsWith("\n\n")))
			{
				WarningRight.Text = WarningRight.Text.Remove(WarningRight.Text.Length - 2);
			}

		}

		/// <summary>
		/// Measures the text wrapped at the label width minus 22, adds half a font line, and
		/// rounds. For example, a measured height of 32.4 with a 16-pixel font gives 32.4 + 8 =
		/// 40.4, which rounds to 40.
		/// </summary>
		private int GetLabelHeight(ZalleRo.AppPlatform.Gui.Label label)
		{
			int returnValue;
			using (Graphics g = CreateGraphics())
			{
				returnValue = (int)Math.Round(g.MeasureString(label.Text, label.Font, label.Width - 22, StringFormat.GenericDefault).Height + label.Font.GetHeight(g) / 2);
			}
			return returnValue;
		}


		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// Lays out once after the base load, using whatever texts the InitializeForm calls before
		/// showing have already set.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			CalculateSizeAndPosition();
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnifiedDetectionOk));
			this.HiNameRight = new ZalleRo.AppPlatform.Gui.Label();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.groupBoxRight = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.buttonPlayBeepRight = new ZalleRo.AppPlatform.Gui.Button();
			this.panelRightComponents = new ZalleRo.AppPlatform.Gui.Panel();
			this.WarningRight = new ZalleRo.AppPlatform.Gui.Label();
			this.labelInfoRight = new ZalleRo.AppPlatform.Gui.Label();
			this.panelDoubleHiViewRight = new ZalleRo.AppPlatform.Gui.Panel();
			this.rbnSecondHiRight = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.rbnFirstHiRight = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.labelUseSettingsFrom = new ZalleRo.AppPlatform.Gui.Label();
			this.groupBoxLeft = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.buttonPlayBeepLeft = new ZalleRo.AppPlatform.Gui.Button();
			this.panelLeftComponents = new ZalleRo.AppPlatform.Gui.Panel();
			this.HiNameLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.WarningLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.labelInfoLeft = new ZalleRo.AppPlatform.Gui.Label();
			this.panelDoubleHiViewLeft = new ZalleRo.AppPlatform.Gui.Panel();
			this.rbnSecondHiLeft = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.rbnFirstHiLeft = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.buttonReadHi = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonAcceptHi = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonChangeSide = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonRefreshDetectResult = new ZalleRo.AppPlatform.Gui.Button();
			this.panelInterfaceInfo = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelInterface = new ZalleRo.AppPlatform.Gui.Label();
			this.labelTitel = new ZalleRo.AppPlatform.Gui.Label();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.panelDetectionFailed = new ZalleRo.AppPlatform.Gui.Panel();
			this.labelHeader = new ZalleRo.AppPlatform.Gui.Label();
			this.labelMessage = new ZalleRo.AppPlatform.Gui.Label();
			this.labelHiData = new ZalleRo.AppPlatform.Gui.Label();
			this.buttonRetry = new ZalleRo.AppPlatform.Gui.Button();
			this.labelIncompatibilityWarning = new ZalleRo.AppPlatform.Gui.Label();
			this.panelDialogButtons.SuspendLayout();
			this.groupBoxRight.SuspendLayout();
			this.panelRightComponents.SuspendLayout();
			this.panelDoubleHiViewRight.SuspendLayout();
			this.groupBoxLeft.SuspendLayout();
			this.panelLeftComponents.SuspendLayout();
			this.panelDoubleHiViewLeft.SuspendLayout();
			this.panelInterfaceInfo.SuspendLayout();
			this.panelDetectionFailed.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			this.panelDialogButtons.Controls.Add(this.buttonCancel);
			this.panelDialogButtons.Controls.Add(this.buttonReadHi);
			this.panelDialogButtons.Controls.Add(this.buttonAcceptHi);
			this.panelDialogButtons.Controls.Add(this.buttonRetry);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonRetry, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonAcceptHi, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonReadHi, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			// 
			// HiNameRight
			// 
			resources.ApplyResources(this.HiNameRight, "HiNameRight");
			this.HiNameRight.BackColor = System.Drawing.Color.Transparent;
			this.HiNameRight.FontSize = FontSize.Large;
			this.HiNameRight.Image = null;
			this.HiNameRight.MinimumSize = new System.Drawing.Size(0, 37);
			this.HiNameRight.Name = "HiNameRight";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BorderSize = 3;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			// 
			// groupBoxRight
			// 
			this.groupBoxRight.BorderSize = 1;
			this.groupBoxRight.Controls.Add(this.buttonPlayBeepRight);
			this.groupBoxRight.Controls.Add(this.panelRightComponents);
			this.groupBoxRight.Controls.Add(this.panelDoubleHiViewRight);
			resources.ApplyResources(this.groupBoxRight, "groupBoxRight");
			this.groupBoxRight.MinimumSize = new System.Drawing.Size(0, 133);
			this.groupBoxRight.Name = "groupBoxRight";
			this.groupBoxRight.TabStop = false;
			// 
			// buttonPlayBeepRight
			// 
			resources.ApplyResources(this.buttonPlayBeepRight, "buttonPlayBeepRight");
			this.buttonPlayBeepRight.Name = "buttonPlayBeepRight";
			this.buttonPlayBeepRight.UseVisualStyleBackColor = true;
			this.buttonPlayBeepRight.Click += new System.EventHandler(this.buttonPlayBeepRight_Click);
			// 
			// panelRightComponents
			// 
			this.panelRightComponents.AllowDrop = true;
			this.panelRightComponents.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelRightComponents.Controls.Add(this.WarningRight);
			this.panelRightComponents.Controls.Add(this.HiNameRight);
			this.panelRightComponents.Controls.Add(this.labelInfoRight);
			resources.ApplyResources(this.panelRightComponents, "panelRightComponents");
			this.panelRightComponents.EdgeSize = new System.Drawing.Size(4, 4);
			this.panelRightComponents.Name = "panelRightComponents";
			this.panelRightComponents.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelRightComponents_DragDrop);
			this.panelRightComponents.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelRightComponents_DragEnter);
			// 
			// WarningRight
			// 
			this.WarningRight.BackColor = System.Drawing.Color.Gainsboro;
			this.WarningRight.Image = null;
			resources.ApplyResources(this.WarningRight, "WarningRight");
			this.WarningRight.Name = "WarningRight";
			// 
			// labelInfoRight
			// 
			this.labelInfoRight.BackColor = System.Drawing.Color.Transparent;
			this.labelInfoRight.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.labelInfoRight, "labelInfoRight");
			this.labelInfoRight.Name = "labelInfoRight";
			// 
			// panelDoubleHiViewRight
			// 
			this.panelDoubleHiViewRight.Controls.Add(this.rbnSecondHiRight);
			this.panelDoubleHiViewRight.Controls.Add(this.rbnFirstHiRight);
			this.panelDoubleHiViewRight.EdgeSize = new System.Drawing.Size(4, 4);
			resources.ApplyResources(this.panelDoubleHiViewRight, "panelDoubleHiViewRight");
			this.panelDoubleHiViewRight.Name = "panelDoubleHiViewRight";
			// 
			// rbnSecondHiRight
			// 
			this.rbnSecondHiRight.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.rbnSecondHiRight, "rbnSecondHiRight");
			this.rbnSecondHiRight.Name = "rbnSecondHiRight";
			this.rbnSecondHiRight.TabStop = true;
			this.rbnSecondHiRight.UseVisualStyleBackColor = true;
			this.rbnSecondHiRight.MouseLeave += new System.EventHandler(this.rbnSecondHiRight_MouseLeave);
			this.rbnSecondHiRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbnSecondHiRight_MouseMove);
			this.rbnSecondHiRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbnSecondHiRight_MouseDown);
			this.rbnSecondHiRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbnSecondHiRight_MouseUp);
			// 
			// rbnFirstHiRight
			// 
			this.rbnFirstHiRight.Checked = true;
			this.rbnFirstHiRight.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.rbnFirstHiRight, "rbnFirstHiRight");
			this.rbnFirstHiRight.Name = "rbnFirstHiRight";
			this.rbnFirstHiRight.TabStop = true;
			this.rbnFirstHiRight.UseVisualStyleBackColor = true;
			this.rbnFirstHiRight.MouseLeave += new System.EventHandler(this.rbnFirstHiRight_MouseLeave);
			this.rbnFirstHiRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbnFirstHiRight_MouseMove);
			this.rbnFirstHiRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbnFirstHiRight_MouseDown);
			this.rbnFirstHiRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbnFirstHiRight_MouseUp);
			// 
			// labelUseSettingsFrom
			// 
			resources.ApplyResources(this.labelUseSettingsFrom, "labelUseSettingsFrom");
			this.labelUseSettingsFrom.BackColor = System.Drawing.Color.DarkGray;
			this.labelUseSettingsFrom.FontSize = FontSize.Large;
			this.labelUseSettingsFrom.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelUseSettingsFrom.Image = null;
			this.labelUseSettingsFrom.Name = "labelUseSettingsFrom";
			this.labelUseSettingsFrom.RoundEdges = AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// groupBoxLeft
			// 
			this.groupBoxLeft.BorderSize = 1;
			this.groupBoxLeft.Controls.Add(this.buttonPlayBeepLeft);
			this.groupBoxLeft.Controls.Add(this.panelLeftComponents);
			this.groupBoxLeft.Controls.Add(this.panelDoubleHiViewLeft);
			resources.ApplyResources(this.groupBoxLeft, "groupBoxLeft");
			this.groupBoxLeft.MinimumSize = new System.Drawing.Size(0, 133);
			this.groupBoxLeft.Name = "groupBoxLeft";
			this.groupBoxLeft.TabStop = false;
			// 
			// buttonPlayBeepLeft
			// 
			resources.ApplyResources(this.buttonPlayBeepLeft, "buttonPlayBeepLeft");
			this.buttonPlayBeepLeft.Name = "buttonPlayBeepLeft";
			this.buttonPlayBeepLeft.UseVisualStyleBackColor = true;
			this.buttonPlayBeepLeft.Click += new System.EventHandler(this.buttonPlayBeepLeft_Click);
			// 
			// panelLeftComponents
			// 
			this.panelLeftComponents.AllowDrop = true;
			this.panelLeftComponents.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelLeftComponents.Controls.Add(this.HiNameLeft);
			this.panelLeftComponents.Controls.Add(this.WarningLeft);
			this.panelLeftComponents.Controls.Add(this.labelInfoLeft);
			resources.ApplyResources(this.panelLeftComponents, "panelLeftComponents");
			this.panelLeftComponents.EdgeSize = new System.Drawing.Size(4, 4);
			this.panelLeftComponents.Name = "panelLeftComponents";
			this.panelLeftComponents.DragDrop += new DragEventHandler(panelLeftComponents_DragDrop);
			this.panelLeftComponents.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelLeftComponents_DragEnter);
			// 
			// HiNameLeft
			// 
			resources.ApplyResources(this.HiNameLeft, "HiNameLeft");
			this.HiNameLeft.BackColor = System.Drawing.Color.Transparent;
			this.HiNameLeft.FontSize = FontSize.Large;
			this.HiNameLeft.Image = null;
			this.HiNameLeft.MinimumSize = new System.Drawing.Size(0, 37);
			this.HiNameLeft.Name = "HiNameLeft";
			// 
			// WarningLeft
			// 
			this.WarningLeft.BackColor = System.Drawing.Color.Gainsboro;
			this.WarningLeft.Image = null;
			resources.ApplyResources(this.WarningLeft, "WarningLeft");
			this.WarningLeft.Name = "WarningLeft";
			// 
			// labelInfoLeft
			// 
			this.labelInfoLeft.BackColor = System.Drawing.Color.Transparent;
			this.labelInfoLeft.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.labelInfoLeft, "labelInfoLeft");
			this.labelInfoLeft.Name = "labelInfoLeft";
			// 
			// panelDoubleHiViewLeft
			// 
			this.panelDoubleHiViewLeft.Controls.Add(this.rbnSecondHiLeft);
			this.panelDoubleHiViewLeft.Controls.Add(this.rbnFirstHiLeft);
			this.panelDoubleHiViewLeft.EdgeSize = new System.Drawing.Size(4, 4);
			resources.ApplyResources(this.panelDoubleHiViewLeft, "panelDoubleHiViewLeft");
			this.panelDoubleHiViewLeft.Name = "panelDoubleHiViewLeft";
			// 
			// rbnSecondHiLeft
			// 
			this.rbnSecondHiLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.rbnSecondHiLeft, "rbnSecondHiLeft");
			this.rbnSecondHiLeft.Name = "rbnSecondHiLeft";
			this.rbnSecondHiLeft.TabStop = true;
			this.rbnSecondHiLeft.UseVisualStyleBackColor = true;
			this.rbnSecondHiLeft.MouseLeave += new System.EventHandler(this.rbnSecondHiLeft_MouseLeave);
			this.rbnSecondHiLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbnSecondHiLeft_MouseMove);
			this.rbnSecondHiLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbnSecondHiLeft_MouseDown);
			this.rbnSecondHiLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbnSecondHiLeft_MouseUp);
			// 
			// rbnFirstHiLeft
			// 
			this.rbnFirstHiLeft.Checked = true;
			this.rbnFirstHiLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbnFirstHiLeft.BoxSize = new System.Drawing.Size(12, 12);
			resources.ApplyResources(this.rbnFirstHiLeft, "rbnFirstHiLeft");
			this.rbnFirstHiLeft.Name = "rbnFirstHiLeft";
			this.rbnFirstHiLeft.TabStop = true;
			this.rbnFirstHiLeft.UseVisualStyleBackColor = true;
			this.rbnFirstHiLeft.MouseLeave += new System.EventHandler(this.rbnFirstHiLeft_MouseLeave);
			this.rbnFirstHiLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbnFirstHiLeft_MouseMove);
			this.rbnFirstHiLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbnFirstHiLeft_MouseDown);
			this.rbnFirstHiLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rbnFirstHiLeft_MouseUp);
			// 
			// buttonReadHi
			// 
			resources.ApplyResources(this.buttonReadHi, "buttonReadHi");
			this.buttonReadHi.BorderSize = 3;
			this.buttonReadHi.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonReadHi.Name = "buttonReadHi";
			this.buttonReadHi.Click += new System.EventHandler(this.buttonReadHi_Click);
			// 
			// buttonAcceptHi
			// 
			resources.ApplyResources(this.buttonAcceptHi, "buttonAcceptHi");
			this.buttonAcceptHi.BorderSize = 3;
			this.buttonAcceptHi.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonAcceptHi.Name = "buttonAcceptHi";
			this.buttonAcceptHi.Click += new System.EventHandler(this.buttonAcceptHi_Click);
			// 
			// buttonChangeSide
			// 
			resources.ApplyResources(this.buttonChangeSide, "buttonChangeSide");
			this.buttonChangeSide.Name = "buttonChangeSide";
			this.buttonChangeSide.UseVisualStyleBackColor = true;
			this.buttonChangeSide.Click += new System.EventHandler(this.buttonChangeSide_Click);
			// 
			// buttonRefreshDetectResult
			// 
			resources.ApplyResources(this.buttonRefreshDetectResult, "buttonRefreshDetectResult");
			this.buttonRefreshDetectResult.Name = "buttonRefreshDetectResult";
			this.buttonRefreshDetectResult.UseVisualStyleBackColor = true;
			this.buttonRefreshDetectResult.Click += new System.EventHandler(this.buttonRefreshDetectResult_Click);
			// 
			// panelInterfaceInfo
			// 
			this.panelInterfaceInfo.BackColor = System.Drawing.Color.Gainsboro;
			this.panelInterfaceInfo.Controls.Add(this.labelInterface);
			this.panelInterfaceInfo.Controls.Add(this.labelTitel);
			resources.ApplyResources(this.panelInterfaceInfo, "panelInterfaceInfo");
			this.panelInterfaceInfo.Name = "panelInterfaceInfo";
			// 
			// labelInterface
			// 
			this.labelInterface.BackColor = System.Drawing.Color.Gainsboro;
			this.labelInterface.Image = null;
			resources.ApplyResources(this.labelInterface, "labelInterface");
			this.labelInterface.Name = "labelInterface";
			// 
			// labelTitel
			// 
			this.labelTitel.BackColor = System.Drawing.Color.Gainsboro;
			this.labelTitel.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelTitel.Image = null;
			resources.ApplyResources(this.labelTitel, "labelTitel");
			this.labelTitel.Name = "labelTitel";
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BorderSize = 3;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.EdgeSize = new System.Drawing.Size(4, 4);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// panelDetectionFailed
			// 
			this.panelDetectionFailed.Controls.Add(this.labelHeader);
			this.panelDetectionFailed.Controls.Add(this.labelMessage);
			this.panelDetectionFailed.Controls.Add(this.labelHiData);
			resources.ApplyResources(this.panelDetectionFailed, "panelDetectionFailed");
			this.panelDetectionFailed.Name = "panelDetectionFailed";
			this.panelDetectionFailed.RoundEdges = AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// labelHeader
			// 
			resources.ApplyResources(this.labelHeader, "labelHeader");
			this.labelHeader.FontSize = FontSize.Large;
			this.labelHeader.Image = null;
			this.labelHeader.Name = "labelHeader";
			// 
			// labelMessage
			// 
			resources.ApplyResources(this.labelMessage, "labelMessage");
			this.labelMessage.FontSize = FontSize.Large;
			this.labelMessage.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelMessage.Image = null;
			this.labelMessage.MinimumSize = new System.Drawing.Size(465, 46);
			this.labelMessage.Name = "labelMessage";
			// 
			// labelHiData
			// 
			resources.ApplyResources(this.labelHiData, "labelHiData");
			this.labelHiData.BorderSize = 2;
			this.labelHiData.FontSize = FontSize.Large;
			this.labelHiData.Image = null;
			this.labelHiData.Name = "labelHiData";
			// 
			// buttonRetry
			// 
			resources.ApplyResources(this.buttonRetry, "buttonRetry");
			this.buttonRetry.Name = "buttonRetry";
			this.buttonRetry.UseVisualStyleBackColor = true;
			this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
			// 
			// labelIncompatibilityWarning
			// 
			resources.ApplyResources(this.labelIncompatibilityWarning, "labelIncompatibilityWarning");
			this.labelIncompatibilityWarning.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelIncompatibilityWarning.FontSize = AppPlatform.Gui.FontSize.Large;
			this.labelIncompatibilityWarning.Image = null;
			this.labelIncompatibilityWarning.Name = "labelIncompatibilityWarning";
			this.labelIncompatibilityWarning.RoundEdges = AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// FormUnifiedDetectionOk
			// 
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBoxRight);
			this.Controls.Add(this.panelInterfaceInfo);
			this.Controls.Add(this.groupBoxLeft);
			this.Controls.Add(this.buttonChangeSide);
			this.Controls.Add(this.buttonRefreshDetectResult);
			this.Controls.Add(this.labelUseSettingsFrom);
			this.Controls.Add(this.panelDetectionFailed);
			this.Controls.Add(this.labelIncompatibilityWarning);
			this.Name = "FormUnifiedDetectionOk";
			this.Controls.SetChildIndex(this.labelIncompatibilityWarning, 0);
			this.Controls.SetChildIndex(this.panelDetectionFailed, 0);
			this.Controls.SetChildIndex(this.labelUseSettingsFrom, 0);
			this.Controls.SetChildIndex(this.buttonRefreshDetectResult, 0);
			this.Controls.SetChildIndex(this.buttonChangeSide, 0);
			this.Controls.SetChildIndex(this.groupBoxLeft, 0);
			this.Controls.SetChildIndex(this.panelInterfaceInfo, 0);
			this.Controls.SetChildIndex(this.groupBoxRight, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.groupBoxRight.ResumeLayout(false);
			this.panelRightComponents.ResumeLayout(false);
			this.panelRightComponents.PerformLayout();
			this.panelDoubleHiViewRight.ResumeLayout(false);
			this.groupBoxLeft.ResumeLayout(false);
			this.panelLeftComponents.ResumeLayout(false);
			this.panelLeftComponents.PerformLayout();
			this.panelDoubleHiViewLeft.ResumeLayout(false);
			this.panelInterfaceInfo.ResumeLayout(false);
			this.panelDetectionFailed.ResumeLayout(false);
			this.panelDetectionFailed.PerformLayout();
			this.ResumeLayout(false);

		}

		#region Controls Event Handlers

		/// <summary>
		/// Closes the dialog with Retry. The same result is also set on the button itself by
		/// SetDialogTopic.
		/// </summary>
		private void buttonRetry_Click(object sender, EventArgs e)
		{
			Action = DetectAction.Retry;
			DialogResult = System.Windows.Forms.DialogResult.Retry;
		}

		/// <summary>
		/// The tracing call is wrapped so that a logging failure cannot stop the dialog from
		/// closing with ReadHI.
		/// </summary>
		private void buttonReadHi_Click(object sender, System.EventArgs e)
		{
			Action = DetectAction.ReadHI;
			DialogResult = DialogResult.OK;

			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(Commands.CmdDetectHi, buttonReadHi);
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Same as the Read handler, but it reports SelectHI to the caller.
		/// </summary>
		private void buttonAcceptHi_Click(object sender, System.EventArgs e)
		{
			Action = DetectAction.SelectHI;
			DialogResult = DialogResult.OK;

			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(Commands.CmdDetectHi, buttonAcceptHi);
				}
			}
			catch
			{}
		}

		private void buttonPlayBeepLeft_Click(object sender, EventArgs e)
		{
			PlayIdentificationBeep(Side.Left );
		}

		private void buttonPlayBeepRight_Click(object sender, EventArgs e)
		{
			PlayIdentificationBeep(Side.Right );
		}

		/// <summary>
		/// Beeps the selected entry of a side. Entry 0 is used unless that side's radio view is
		/// visible and its second radio button is checked. A device that is not connected is passed
		/// to HandleHIProblem without an exception instead of being beeped.
		/// </summary>
		private void PlayIdentificationBeep(Side side)
		{
			int i = 0;
			if (side == Side.Left && panelDoubleHiViewLeft.Visible && rbnSecondHiLeft.Checked)
			{
				i = 1;
			}
			else if(side == Side.Right && panelDoubleHiViewRight.Visible && rbnSecondHiRight.Checked)
			{
				i = 1;
			}

			if (_HiDataLists[(int)side][i].DetectInfo.IsConnected)
			{
				// The wait cursor is put back in the finally block, so it is also restored when
				// BeepHI throws.
				Cursor = Cursors.WaitCursor;
				try
				{
					HiTools.BeepHI(_HiDataLists[(int)side][i].DetectInfo.SerialNumber);
				}
				catch (Exception ex)
				{
					HandleHIProblem(ex, side);
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
			else
			{
				HandleHIProblem(null, side);
			}
		}

		/// <summary>
		/// Builds and shows an error message box. With no exception, the text comes from the
		/// detection error state of the side's first entry. With an exception, it comes from the
		/// facade's exception text, and the beep-failed text is added on a second line when the
		/// communication error state matches. Both branches are passed through GuiStrings.GetString
		/// before display.
		/// </summary>
		private void HandleHIProblem(Exception ex, Side side)
		{
			string msg = string.Empty;
			string docmsg = null;

			if (ex == null)
			{
				ZalleRo.AppPlatform.Hipi.ErrorState state = _HiDataLists[(int)side][0].DetectInfo.DetectionErrorState;
				if (state == ZalleRo.AppPlatform.Hipi.ErrorState.NoHIF2FAMessageResponse )
				{
					//we don't try to find out the reason at the moment, so we just assume transport protocol mismatch
					msg = "Msg.WFD.BeepFailed";
				}
				else
				{
					msg = CommonData.FacadeRoot.GetErrorStateString(_HiDataLists[(int)side][0].DetectInfo.DetectionErrorState, null);
				}
			}
			else
			{
				msg = CommonData.FacadeRoot.GetExceptionString(ex);
				if (ex is ZalleRo.AppPlatform.Hipi.HipCommunicationException)
				{
					ZalleRo.AppPlatform.Hipi.HipCommunicationException commEx = ex as ZalleRo.AppPlatform.Hipi.HipCommunicationException;
					if (commEx.ErrorState == ZalleRo.AppPlatform.Hipi.ErrorState.NoHIF2AMessageResponse)
					{
						docmsg = "Msg.WFD.BeepFailed";
					}
				}
			}

			msg = GuiStrings.GetString(msg);
			if (string.IsNullOrEmpty(docmsg) == false)
			{
				docmsg = GuiStrings.GetString(docmsg);
				msg = string.Format("{0}\n{1}", msg, docmsg);
			}
			MsgBox.Show(msg);
		}

		/// <summary>
		/// Clears both lists and the change flag before re-detecting, because InitializeForm
		/// appends to the lists instead of replacing them.
		/// </summary>
		private void buttonRefreshDetectResult_Click(object sender, EventArgs e)
		{
			using (AppCursor cursor = AppCursor.Wait())
			{
				this._HiDataLists[ZalleRo.AppFramework.Side.Left].Clear();
				this._HiDataLists[ZalleRo.AppFramework.Side.Right].Clear();
				_isChangePerformed = false;

				if (_workflowDetectionResult != null && _workflowDetectionResult.IsManualDetect == false)
				{
					//Nur im VariEasy Fall 
					ZalleRo.AppPlatform.Hipi.IDetectInfoCollection detectInfoList = CommonData.FacadeRoot.GetHiNode().GetHIListFromDevice(FittingDevice.VariEasy);
					InitializeForm(detectInfoList);
				}
				else
				{
					IWorkflowContext context = null;
					// Runs a fresh detection on both sides with the device remembered from the
					// last build.
					DetectionResult detectionResult = CommonData.FacadeRoot.GetHiNode().Detect(ref context, _lastRequestedDevice, Side.Both, true);

					// A result without a collection is shown as it is. Otherwise the collection
					// goes through the overload that rebuilds the per-side slots.
					if (detectionResult.DetectInfoCollection == null)
					{
						InitializeForm(detectionResult);
					}
					else
					{
						InitializeForm(detectionResult.DetectInfoCollection);
					}
				}
			}
		}

		/// <summary>
		/// Turns a raw collection into a DetectionResult. Undetected items are dropped first. More
		/// than two remaining items give the too-many situation, and the collection is kept for the
		/// failure list. Otherwise the detected items fill the Left slot, then the Right slot.
		/// </summary>
		public void InitializeForm(ZalleRo.AppPlatform.Hipi.IDetectInfoCollection detectInfoList)
		{
			DetectionResult result = new DetectionResult(Side.Both);
			Side side = ZalleRo.AppFramework.Side.Left;

			detectInfoList = RemoveDummyItems(detectInfoList);

			if (detectInfoList.Count > 2)
			{
				result.SituationID = DetectSituation.TooManyHIInRange;
				result.DetectInfoCollection = detectInfoList;
			}
			else
			{
				foreach (ZalleRo.AppPlatform.Hipi.IDetectInfo info in detectInfoList)
				{
					if (info.IsDetected)
					{
						// The side toggles after each item: one item goes Left only, and two items
						// go Left then Right. Every item here has already passed RemoveDummyItems,
						// so the IsDetected check always holds.
						result.DetectInfos[(int)side] = info;
						result.HILabel[(int)side] = info.HILabel;

						IHiSelectionInfo hiInfo = info.HIID == null ? null : CommonData.HiNode.GetHiSelectionInfoByFullHIID(info.HIID.Id);
						result.HiProductID[(int)side] = hiInfo == null ? null : hiInfo.ProductID;
						result.HiName[(int)side] = hiInfo == null ? null : hiInfo.ModelName;
						result.HIID[(int)side] = (info.HIID == null ? null : info.HIID.Id);
						result.DetailedSituationID[(int)side] = DetailedSituation.Standard;
						// The device comes from the first item. A later item with a different
						// device leaves it unchanged.
						if (result.Device == FittingDevice.NotSet || result.Device == info.FittingDevice)
						{
							result.Device = info.FittingDevice;
						}
						side = side.OtherSide;
					}
				}
			}
			InitializeForm(result);
		}

		/// <summary>
		/// Builds one of two views. The too-many situation gives the failure list. Every other
		/// result fills the per-side lists and refreshes the dialog.
		/// </summary>
		public void InitializeForm(DetectionResult result)
		{
			if (result.DetectInfoCollection != null && result.SituationID == DetectSituation.TooManyHIInRange)
			{
				SetDialogTopic(true);

				// Numbers only the items that are listed. Items with no HIID or no selection info
				// are skipped before the counter moves, so the numbering has no gaps.
				int counter = 1;
				// Caches selection info by HIID, so several items of the same model cause only one
				// lookup.
				SortedList<string, IHiSelectionInfo> hiList = new SortedList<string, IHiSelectionInfo>();
				List<string[]> detectionData = new List<string[]>();
				if (result.DetectInfoCollection != null)
				{
					foreach (ZalleRo.AppPlatform.Hipi.IDetectInfo info in result.DetectInfoCollection)
					{
						if (info.IsDetected)
						{
							string hiId = info.HIID == null ? null : info.HIID.Id;
							if (hiId == null)
							{
								continue;
							}

							if (!hiList.ContainsKey(hiId))
							{
								IHiSelectionInfo hiInfo = CommonData.HiNode.GetHiSelectionInfoByFullHIID(hiId);
								if (hiInfo == null)
								{
									continue;
								}
								hiList.Add(info.HIID.Id, hiInfo);
							}
							detectionData.Add(new string[4] { counter.ToString(), hiList[info.HIID.Id].ModelName, info.SerialNumber, info.AssignedSide.ToString() });
							counter++;
						}
					}
				}

				labelHeader.Text = GuiStrings.GetString("Msg.WFD.TooManyHiInRangeHeader");
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (string[] strings in detectionData)
				{
					// Each line reads "n.  Model (serial)". The assigned side gathered in the
					// array is not printed.
					sb.AppendLine(string.Format("{0}.  {1} ({2})", strings[0], strings[1], strings[2]));
				}
				labelHiData.Text = sb.ToString();
				labelMessage.Text = GuiStrings.GetString("Msg.WFD.TooManyHIInRange");

				this.SuspendLayout();
				// Keeps the distance from the dialog-button panel top to the form bottom. For
				// example, a height of 300 with the panel top at 250 gives a margin of 50. A
				// failure panel ending at 180 then makes the form 230 high.
				int originalMarginY = this.Height - panelDialogButtons.Top;
				int maxY = 0;
				labelMessage.Location = new Point(labelHeader.Location.X, labelHiData.Bottom + 10);
				panelDetectionFailed.Height = labelMessage.Bottom + 15;
				maxY = panelDetectionFailed.Bottom;

				this.Height = maxY + originalMarginY;

				ResumeLayout(true);

			}
			else
			{
				SetDialogTopic(false);
				HiGuiComponentData hi;
				bool firstLeft = true;
				bool firstRight = true;

				this._lastRequestedDevice = result.Device;
				foreach (ZalleRo.AppPlatform.Hipi.IDetectInfo info in result.DetectInfos)
				{
					if (info != null)
					{
						// An item goes left when it is connected left, assigned left, or
						// unassigned on an AudeoControl device with a left fitting side. An item
						// that matches neither side's test is not added to any list.
						if (info.ConnectionId == ZalleRo.AppPlatform.Hipi.HIConnectionId.Left ||
							info.AssignedSide == Side.Left ||
							(info.AssignedSide == Side.NotSet &&
							 info.FittingDevice == FittingDevice.AudeoControl &&
							 info.FittingSide == ZalleRo.AppFramework.Side.Left))
						{
							hi = new HiGuiComponentData(Side.Left);
							// The first entry of a side reads that side's slot of the result. A
							// second entry reads the opposite slot. This is how two items assigned
							// to one side end up in the same list.
							hi.CopyData(result, firstLeft);
							_HiDataLists[ZalleRo.AppFramework.Side.Left].Add(hi);
							firstLeft = false;
						}
						else if (info.ConnectionId == ZalleRo.AppPlatform.Hipi.HIConnectionId.Right ||
							info.AssignedSide == Side.Right ||
							(info.AssignedSide == Side.NotSet &&
							 info.FittingDevice == FittingDevice.AudeoControl &&
							 info.FittingSide == ZalleRo.AppFramework.Side.Right))
						{
							hi = new HiGuiComponentData(Side.Right);
							hi.CopyData(result, firstRight);
							_HiDataLists[ZalleRo.AppFramework.Side.Right].Add(hi);
							firstRight = false;
						}
					}
				}

				labelInterface.Text = GuiStrings.GetString(result.Device.ToString());

				RefreshDialogState();
			}

		}

		/// <summary>
		/// Returns a new collection of the detected items only. The items themselves are the same
		/// objects as in the input.
		/// </summary>
		private ZalleRo.AppPlatform.Hipi.IDetectInfoCollection RemoveDummyItems(ZalleRo.AppPlatform.Hipi.IDetectInfoCollection tmpDetectResult)
		{
			ZalleRo.AppPlatform.Hipi.IDetectInfoCollection newCollection = new HiDetectInfoCollection();

			foreach (ZalleRo.AppPlatform.Hipi.IDetectInfo info in tmpDetectResult)
			{
				if (info.IsDetected)
				{
					newCollection.Add(info);
				}
			}
			return newCollection;
		}

		/// <summary>
		/// Switches between the failure view and the normal view. In the failure view the form is
		/// hidden first. DoEvents lets the pending window messages run before it is resized to 500
		/// pixels, centred, and shown again with only Retry and Cancel. The normal view resets the
		/// caption and the 708-pixel width, and leaves OK, Read and Accept to UpdateButtonStates.
		/// </summary>
		private void SetDialogTopic(bool isDetectionFailed)
		{
			if (isDetectionFailed)
			{
				this.Visible = false;
				Application.DoEvents();
				this.Text = GuiStrings.GetString("Text.DetectionFailed");
				this.Width = 500;
				CenterToParent();
				buttonAcceptHi.Visible = false;
				buttonReadHi.Visible = false;
				buttonRetry.Visible = true;
				buttonOK.Visible = false;
				panelDetectionFailed.Visible = true;
				panelDetectionFailed.BringToFront();

				//Set buttons
				buttonRetry.Text = GuiStrings.GetString("Text.Retry");
				buttonRetry.DialogResult = DialogResult.Retry;
				buttonCancel.Text = GuiStrings.GetString("Text.Cancel");
				buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.CancelButton = buttonCancel;

				this.Visible = true;
				buttonRetry.Focus();
			}
			else
			{
				this.Text = GuiStrings.GetString("Caption.DetectionResult");
				this.Width = 708;
				buttonRetry.Visible = false;
				panelDetectionFailed.Visible = false;
			}
		}

		/// <summary>
		/// Redraws the normal view from _HiDataLists. It chooses the single or radio view per side
		/// and adds placeholders to empty sides. It then sets names, colours, warnings and logging
		/// hints, updates the buttons and re-lays out. UpdateButtonStates must run before
		/// CalculateSizeAndPosition, because the layout reads the warning text and the flag that it
		/// sets.
		/// </summary>
		private void RefreshDialogState()
		{
			if (_HiDataLists[Side.Left].Count > 1)
			{
				panelLeftComponents.Visible = false;
				panelDoubleHiViewLeft.Visible = true;
			}
			else
			{
				panelLeftComponents.Visible = true;
				panelDoubleHiViewLeft.Visible = false;
			}

			if (_HiDataLists[Side.Right].Count > 1)
			{
				panelRightComponents.Visible = false;
				panelDoubleHiViewRight.Visible = true;
			}
			else
			{
				panelRightComponents.Visible = true;
				panelDoubleHiViewRight.Visible = false;
			}

			// Runs after the panel choice above, so an empty side counts as a single-entry side
			// and shows the components panel.
			if (_HiDataLists[Side.Left].Count == 0)
			{
				_HiDataLists[Side.Left].Add(new HiGuiComponentData(Side.Left));
			}
			if (_HiDataLists[Side.Right].Count == 0)
			{
				_HiDataLists[Side.Right].Add(new HiGuiComponentData(Side.Right));
			}

			// An empty name and both no-device keys are all normalized to "Msg.NoHiConnected". The
			// later colour checks and the placeholder removal in the move handlers test only that
			// key.
			if (_HiDataLists[Side.Left][0].HiName == null || _HiDataLists[Side.Left][0].HiName == "" || _HiDataLists[Side.Left][0].HiName == "Msg.NoHiConnected" ||
				_HiDataLists[Side.Left][0].HiName == "Msg.NoHiConnectedNoahLink")
			{
				_HiDataLists[Side.Left][0].HiName = "Msg.NoHiConnected";
				HiNameLeft.Text = GuiStrings.GetString(_HiDataLists[Side.Left][0].HiName);
				buttonPlayBeepLeft.Visible = false;

			}
			else if (_HiDataLists[Side.Left].Count > 1)
			{
				// In the radio view each button shows the localized name, with the label in
				// parentheses on a second line.
				rbnFirstHiLeft.Text = GuiStrings.GetString(_HiDataLists[Side.Left][0].HiName);
				rbnFirstHiLeft.Text += string.Format("\n({0})", _HiDataLists[Side.Left][0].HiLabel);
				rbnSecondHiLeft.Text = GuiStrings.GetString(_HiDataLists[Side.Left][1].HiName);
				rbnSecondHiLeft.Text += string.Format("\n({0})", _HiDataLists[Side.Left][1].HiLabel);
				buttonPlayBeepLeft.Visible = true;
			}
			else
			{
				HiNameLeft.Text = GuiStrings.GetString(_HiDataLists[Side.Left][0].HiName);
				HiNameLeft.Text += string.Format("\n({0})", _HiDataLists[Side.Left][0].HiLabel);
				buttonPlayBeepLeft.Visible = true;
			}

			if (_HiDataLists[Side.Right][0].HiName == null || _HiDataLists[Side.Right][0].HiName == "" || _HiDataLists[Side.Right][0].HiName == "Msg.NoHiConnected" ||
				_HiDataLists[Side.Right][0].HiName == "Msg.NoHiConnectedNoahLink")
			{
				_HiDataLists[Side.Right][0].HiName = "Msg.NoHiConnected";
				HiNameRight.Text = GuiStrings.GetString(_HiDataLists[Side.Right][0].HiName);
				buttonPlayBeepRight.Visible = false;
			}
			else if (_HiDataLists[Side.Right].Count > 1)
			{
				rbnFirstHiRight.Text = GuiStrings.GetString(_HiDataLists[Side.Right][0].HiName);
				rbnFirstHiRight.Text += string.Format("\n({0})", _HiDataLists[Side.Right][0].HiLabel);
				rbnSecondHiRight.Text = GuiStrings.GetString(_HiDataLists[Side.Right][1].HiName);
				rbnSecondHiRight.Text += string.Format("\n({0})", _HiDataLists[Side.Right][1].HiLabel);
				buttonPlayBeepRight.Visible = true;
			}
			else
			{
				HiNameRight.Text = GuiStrings.GetString(_HiDataLists[Side.Right][0].HiName);
				HiNameRight.Text += string.Format("\n({0})", _HiDataLists[Side.Right][0].HiLabel);
				buttonPlayBeepRight.Visible = true;
			}

			if (_HiDataLists[Side.Left][0].HiName == "Msg.NoHiConnected")
			{
				HiNameLeft.ForeColor = groupBoxLeft.TextColor = groupBoxLeft.BorderColor = System.Drawing.Color.Gray;
			}
			else
			{
                groupBoxLeft.TextColor = groupBoxLeft.BorderColor = SideColor.GetLeft();
				HiNameLeft.ForeColor = System.Drawing.Color.Black;
			}

			if (_HiDataLists[Side.Right][0].HiName == "Msg.NoHiConnected")
			{
				HiNameRight.ForeColor = groupBoxRight.TextColor = groupBoxRight.BorderColor = System.Drawing.Color.Gray;
			}
			else
			{
                groupBoxRight.TextColor = groupBoxRight.BorderColor = SideColor.GetRight();
				HiNameRight.ForeColor = System.Drawing.Color.Black;
			}

			// Warnings are shown only in the single-entry view, because the radio view has no
			// warning label.
			if (_HiDataLists[Side.Left].Count == 1 && HasWarning(_HiDataLists[Side.Left][0].InfoList))
			{
				WarningLeft.Visible = true;
				AppendWarning(_HiDataLists[Side.Left][0].InfoList, Side.Left, IsAudeoIntro(_HiDataLists[Side.Left][0].HiID));
			}
			else
			{
				this.WarningLeft.Visible = false;
				WarningLeft.Text = string.Empty;
			}

			if (_HiDataLists[Side.Right].Count == 1 && HasWarning(_HiDataLists[Side.Right][0].InfoList))
			{
				WarningRight.Visible = true;
				AppendWarning(_HiDataLists[Side.Right][0].InfoList, Side.Right, IsAudeoIntro(_HiDataLists[Side.Right][0].HiID));
			}
			else
			{
				this.WarningRight.Visible = false;
				WarningRight.Text = string.Empty;
			}


			labelInfoLeft.Visible = false;
			labelInfoRight.Visible = false;

			// The hint is shown only for a standard detection that the user has not rearranged,
			// and only while the caller allows it and logging data exists for that side.
			if (_HiDataLists[Side.Left][0].DetailedSituationID == DetailedSituation.Standard && IsChangePerformed == false && IsAvailableDataLoggingValid)
			{
				if (DataLoggingTools.GetHasHILoggingData(null, ZalleRo.AppFramework.Side.Left))
				{
					ShowDataLoggingInfo(ZalleRo.AppFramework.Side.Left);
				}
				else
				{
					HideDataLoggingInfo(ZalleRo.AppFramework.Side.Left);
				}
			}
			else
			{
				HideDataLoggingInfo(ZalleRo.AppFramework.Side.Left);
			}

			if (_HiDataLists[Side.Right][0].DetailedSituationID == DetailedSituation.Standard && IsChangePerformed == false && IsAvailableDataLoggingValid)
			{
				if (DataLoggingTools.GetHasHILoggingData(null, ZalleRo.AppFramework.Side.Right))
				{
					ShowDataLoggingInfo(ZalleRo.AppFramework.Side.Right);
				}
				else
				{
					HideDataLoggingInfo(ZalleRo.AppFramework.Side.Right);
				}
			}
			else
			{
				HideDataLoggingInfo(ZalleRo.AppFramework.Side.Right);
			}

			// This only ever enables the side-change button here. Disabling happens in
			// UpdateButtonStates when neither side holds a detected device.
			if ((_HiDataLists[Side.Left][0].DetectInfo != null && _HiDataLists[Side.Left][0].DetectInfo.FittingDevice == FittingDevice.AudeoControl)
				|| (_HiDataLists[Side.Right][0].DetectInfo != null && _HiDataLists[Side.Right][0].DetectInfo.FittingDevice == FittingDevice.AudeoControl))
			{
				buttonChangeSide.Enabled = true;
			}

			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					List<TraceParam> data = new List<TraceParam>();
					// Trace values are resolved under the "en" culture, so the logged names do not
					// depend on the interface language. Errors while tracing are swallowed.
					using (new SwitchCulture(new System.Globalization.CultureInfo("en")))
					{
						data.Add(new TraceParam("LeftResult", GuiStrings.GetString(_HiDataLists[ZalleRo.AppFramework.Side.Left][0].HiName)));
						data.Add(new TraceParam("RightResult", GuiStrings.GetString(_HiDataLists[ZalleRo.AppFramework.Side.Right][0].HiName)));
					}

					FALogHelper.TraceCommand(Commands.CmdDetectHi, this, data);
				}
			}
			catch
			{}
			

			UpdateButtonStates();
			CalculateSizeAndPosition();
		}

		/// <summary>
		/// False when no selection info exists for the HIID. Otherwise true only for the AudeoIntro
		/// family.
		/// </summary>
		static bool IsAudeoIntro(String hiid)
		{
			IHiSelectionInfo hiInfo = CommonData.HiNode.GetHiSelectionInfoByFullHIID(hiid);
			if (hiInfo == null) return false;
			return hiInfo.Family == FamilyInfo.AudeoIntro;
		}

		/// <summary>
		/// Because of the short-circuit, the side check runs only when the pair check passes.
		/// _incompatibleMsg then holds the key of the check that failed.
		/// </summary>
		private bool CheckCompatibility()
		{
			return (CheckCompatibilityAgainstEachOther() && CheckCompatibilityAgainstFittingOnOtherSide());
		}

		/// <summary>
		/// Chooses one pair to compare. If the left side has two entries, those two are compared.
		/// Otherwise, if the right side has two, those are compared. Otherwise one detected entry
		/// from each side is used. Any pair with a missing product ID counts as compatible.
		/// </summary>
		private bool CheckCompatibilityAgainstEachOther()
		{
			bool result = true;
			string productIdLeft = string.Empty;
			string productIdRight = string.Empty;
			if (_HiDataLists[Side.Left].Count > 1)
			{
				productIdLeft = GetProductID(_HiDataLists[Side.Left][0].DetectInfo);
				productIdRight = GetProductID(_HiDataLists[Side.Left][1].DetectInfo);

			}
			else if (_HiDataLists[Side.Right].Count > 1)
			{
				productIdLeft = GetProductID(_HiDataLists[Side.Right][0].DetectInfo);
				productIdRight = GetProductID(_HiDataLists[Side.Right][1].DetectInfo);
			}
			else if (_HiDataLists[Side.Left].Count == 1 && _HiDataLists[Side.Left][0].DetectInfo != null && _HiDataLists[Side.Right].Count == 1 && _HiDataLists[Side.Right][0].DetectInfo != null)
			{
				productIdLeft = GetProductID(_HiDataLists[Side.Left][0].DetectInfo);
				productIdRight = GetProductID(_HiDataLists[Side.Right][0].DetectInfo);
			}

			if (string.IsNullOrEmpty(productIdLeft) == false && string.IsNullOrEmpty(productIdRight) == false)
			{
				result = FittingUtils.HiSelectionNode.QueryHICompatibility(productIdLeft, productIdRight);
				if (result == false)
				{
					_incompatibleMsg = "Msg.HI.NotCompatible";
				}
			}
			return result;

		}

		/// <summary>
		/// Compares a single detected entry with the current fitting of the opposite side, only
		/// when that side has no detected device. When both sides have devices, neither block runs
		/// and the result is true.
		/// </summary>
		private bool CheckCompatibilityAgainstFittingOnOtherSide()
		{
			bool result = true;
			string productId1 = string.Empty;
			string productId2 = string.Empty;
			if (_HiDataLists[Side.Left].Count == 1 && _HiDataLists[Side.Left][0].DetectInfo != null)
			{
				if (_HiDataLists[Side.Right].Count == 0 || _HiDataLists[Side.Right][0].DetectInfo == null)
				{
					productId1 = GetProductID(_HiDataLists[Side.Left][0].DetectInfo);
					IHiSelectionInfo otherHi = FittingUtils.GetCurrentHiSelectionInfo(Side.Right);
					if (otherHi != null)
					{
						productId2 = otherHi.ProductID;
					}
				}
			}
			if (_HiDataLists[Side.Right].Count == 1 && _HiDataLists[Side.Right][0].DetectInfo != null)
			{
				if (_HiDataLists[Side.Left].Count == 0 || _HiDataLists[Side.Left][0].DetectInfo == null)
				{
					productId1 = GetProductID(_HiDataLists[Side.Right][0].DetectInfo);
					IHiSelectionInfo otherHi = FittingUtils.GetCurrentHiSelectionInfo(Side.Left);
					if (otherHi != null)
					{
						productId2 = otherHi.ProductID;
					}
				}
			}

			if (string.IsNullOrEmpty(productId1) == false && string.IsNullOrEmpty(productId2) == false)
			{
				result = FittingUtils.HiSelectionNode.QueryHICompatibility(productId1, productId2);
				if (result == false)
				{
					_incompatibleMsg = "Msg.HI.NotCompatibleWithFitting";
				}
			}
			return result;

		}

		/// <summary>
		/// Empty string when there is no info, no HIID, or no selection info. The callers treat an
		/// empty string as "nothing to compare".
		/// </summary>
		private string GetProductID(ZalleRo.AppPlatform.Hipi.IDetectInfo di)
		{
			if (di == null || di.HIID == null)
			{
				return string.Empty;
			}
			IHiSelectionInfo hi = CommonData.HiNode.GetHiSelectionInfoByFullHIID(di.HIID.Id);
			if (hi == null)
			{
				return string.Empty;
			}
			return hi.ProductID;
		}

		/// <summary>
		/// Sets visibility from the workflow's manual flag and enablement from the lists and the
		/// compatibility checks. The closing buttons are disabled while either side holds two
		/// entries, when neither side has a detected device, or when the devices are incompatible.
		/// </summary>
		private void UpdateButtonStates()
		{
			string msg = null;
			bool bEnabled = false;

			if (_workflowDetectionResult != null)
			{
				buttonOK.Visible = !_workflowDetectionResult.IsManualDetect;
				buttonAcceptHi.Visible = _workflowDetectionResult.IsManualDetect;
				buttonReadHi.Visible = _workflowDetectionResult.IsManualDetect;
				labelUseSettingsFrom.Visible = _workflowDetectionResult.IsManualDetect;
			}
			else
			{
				buttonOK.Visible = false;
			}

			if (_HiDataLists[Side.Left].Count > 1 || _HiDataLists[Side.Right].Count > 1)
			{
				bEnabled = false;
			}
			else if ((_HiDataLists[Side.Left].Count == 0 || _HiDataLists[Side.Left][0].DetectInfo == null) &&
				(_HiDataLists[Side.Right].Count == 0 || _HiDataLists[Side.Right][0].DetectInfo == null))
			{
				bEnabled = false;
				buttonChangeSide.Enabled = false;
			}
			else
			{
				bEnabled = true;
			}

			if (!CheckCompatibility())
			{
				bEnabled = false;
				msg = GuiStrings.GetString(_incompatibleMsg);
			}

			// Stores whether the warning label had text before this call. The next line replaces
			// it with msg, which is null and so clears the label when the devices are compatible.
			if (String.IsNullOrEmpty(labelIncompatibilityWarning.Text))
			{
				_wasSetCompatibilityWarning = false;
			}
			else
			{
				_wasSetCompatibilityWarning = true;
			}

			labelIncompatibilityWarning.Text = msg;

			buttonAcceptHi.Enabled = bEnabled;
			buttonReadHi.Enabled = bEnabled;
			buttonOK.Enabled = bEnabled;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Action = DetectAction.OK;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Moves the checked entry of a visible radio view to the other side. When both radio views
		/// are visible, the left one takes precedence. Before the move, a lone placeholder on the
		/// target side is removed. Without a radio view, the two first entries swap lists and each
		/// flips its side, for example left A and right placeholder become left placeholder and
		/// right A.
		/// </summary>
		private void buttonChangeSide_Click(object sender, EventArgs e)
		{
			if (panelDoubleHiViewLeft.Visible)
			{
				if (rbnFirstHiLeft.Checked)
				{
					_HiDataLists[Side.Left][0].ChangeSide();

					if (_HiDataLists[Side.Right].Count == 1 && _HiDataLists[Side.Right][0].HiName == "Msg.NoHiConnected")
					{
						_HiDataLists[Side.Right].Clear();
					}
					_HiDataLists[Side.Right].Add(_HiDataLists[Side.Left][0]);
					_HiDataLists[Side.Left].RemoveAt(0);
				}
				else if (rbnSecondHiLeft.Checked)
				{
					_HiDataLists[Side.Left][1].ChangeSide();

					if (_HiDataLists[Side.Right].Count == 1 && _HiDataLists[Side.Right][0].HiName == "Msg.NoHiConnected")
					{
						_HiDataLists[Side.Right].Clear();
					}
					_HiDataLists[Side.Right].Add(_HiDataLists[Side.Left][1]);
					_HiDataLists[Side.Left].RemoveAt(1);
				}
			}
			else if (panelDoubleHiViewRight.Visible)
			{
				if (rbnFirstHiRight.Checked)
				{
					_HiDataLists[Side.Right][0].ChangeSide();

					if (_HiDataLists[Side.Left].Count == 1 && _HiDataLists[Side.Left][0].HiName == "Msg.NoHiConnected")
					{
						_HiDataLists[Side.Left].Clear();
					}

					_HiDataLists[Side.Left].Add(_HiDataLists[Side.Right][0]);
					_HiDataLists[Side.Right].RemoveAt(0);
				}
				else if (rbnSecondHiRight.Checked)
				{
					_HiDataLists[Side.Right][1].ChangeSide();
					if (_HiDataLists[Side.Left].Count == 1 && _HiDataLists[Side.Left][0].HiName == "Msg.NoHiConnected")
					{
						_HiDataLists[Side.Left].Clear();
					}
					_HiDataLists[Side.Left].Add(_HiDataLists[Side.Right][1]);
					_HiDataLists[Side.Right].RemoveAt(1);
				}
				else
				{
					return;
                }
			}
			else
			{
				HiGuiComponentData hi = _HiDataLists[Side.Left][0];

				_HiDataLists[Side.Left][0] = _HiDataLists[Side.Right][0];
				_HiDataLists[Side.Right][0] = hi;

				_HiDataLists[Side.Left][0].ChangeSide();
				_HiDataLists[Side.Right][0].ChangeSide();
			}

			_isChangePerformed = true;
			this.RefreshDialogState();
		}

		private void rbnFirstHiLeft_MouseDown(object sender, MouseEventArgs e)
		{
			_isFirstHiLeftDragging = true;
		}

		private void rbnFirstHiLeft_MouseUp(object sender, MouseEventArgs e)
		{
			_isFirstHiLeftDragging = false;
		}

		private void rbnFirstHiLeft_MouseLeave(object sender, EventArgs e)
		{
			_isFirstHiLeftDragging = false;
		}

		private void rbnFirstHiLeft_MouseMove(object sender, MouseEventArgs e)
		{
			if (_isFirstHiLeftDragging)
			{
				// DoDragDrop blocks until the drop ends. The drop handlers receive this very entry
				// and remove it from its source list by reference.
				rbnFirstHiLeft.DoDragDrop(_HiDataLists[Side.Left][0], DragDropEffects.Move);
			}
		}

		private void rbnSecondHiLeft_MouseMove(object sender, MouseEventArgs e)
		{
			if (_isSecondHiLeftDragging)
			{
				rbnSecondHiLeft.DoDragDrop(_HiDataLists[Side.Left][1], DragDropEffects.Move);
			}
		}

		private void rbnSecondHiLeft_MouseLeave(object sender, EventArgs e)
		{
			_isSecondHiLeftDragging = false;
		}

		private void rbnSecondHiLeft_MouseUp(object sender, MouseEventArgs e)
		{
			_isSecondHiLeftDragging = false;
		}

		private void rbnSecondHiLeft_MouseDown(object sender, MouseEventArgs e)
		{
			_isSecondHiLeftDragging = true;
		}

		private void rbnFirstHiRight_MouseMove(object sender, MouseEventArgs e)
		{
			if (_isFirstHiRightDragging)
			{
				rbnFirstHiRight.DoDragDrop(_HiDataLists[Side.Right][0], DragDropEffects.Move);
			}
		}

		private void rbnFirstHiRight_MouseLeave(object sender, EventArgs e)
		{
			_isFirstHiRightDragging = false;
		}

		private void rbnFirstHiRight_MouseUp(object sender, MouseEventArgs e)
		{
			_isFirstHiRightDragging = false;
		}

		private void rbnFirstHiRight_MouseDown(object sender, MouseEventArgs e)
		{
			_isFirstHiRightDragging = true;
		}

		private void rbnSecondHiRight_MouseMove(object sender, MouseEventArgs e)
		{
			if (_isSecondHiRightDragging)
			{
				rbnSecondHiRight.DoDragDrop(_HiDataLists[Side.Right][1], DragDropEffects.Move);
			}
		}

		private void rbnSecondHiRight_MouseLeave(object sender, EventArgs e)
		{
			_isSecondHiRightDragging = false;
		}

		private void rbnSecondHiRight_MouseUp(object sender, MouseEventArgs e)
		{
			_isSecondHiRightDragging = false;
		}

		private void rbnSecondHiRight_MouseDown(object sender, MouseEventArgs e)
		{
			_isSecondHiRightDragging = true;
		}

		/// <summary>
		/// Moves the dragged entry from left to right. A lone placeholder on the right is dropped
		/// first. The entry flips its side and is removed from the left list by reference. The
		/// remaining first left entry then recomputes its warnings. Drags start only from a radio
		/// view, so the left list still holds an entry after the removal.
		/// </summary>
		private void panelRightComponents_DragDrop(object sender, DragEventArgs e)
		{
			if (_HiDataLists[Side.Right].Count == 1 && _HiDataLists[Side.Right][0].HiName == "Msg.NoHiConnected")
			{
				_HiDataLists[Side.Right].Clear();
			}

			HiGuiComponentData dmyList = (HiGuiComponentData)e.Data.GetData(typeof(HiGuiComponentData));
			dmyList.ChangeSide();
			_HiDataLists[Side.Right].Add(dmyList);
			_HiDataLists[Side.Left].Remove(dmyList);
			_HiDataLists[Side.Left][0].Update();

			_isChangePerformed = true;
			this.RefreshDialogState();
		}

		/// <summary>
		/// Accepts a move only when the data carries a HiGuiComponentData. Any other data shows the
		/// no-drop effect.
		/// </summary>
		private void panelRightComponents_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(HiGuiComponentData)))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Mirror of the right panel's drop handler, moving the entry from right to left.
		/// </summary>
		private void panelLeftComponents_DragDrop(object sender, DragEventArgs e)
		{
			if (_HiDataLists[Side.Left].Count == 1 && _HiDataLists[Side.Left][0].HiName == "Msg.NoHiConnected")
			{
				_HiDataLists[Side.Left].Clear();
			}

			HiGuiComponentData dmyList = (HiGuiComponentData)e.Data.GetData(typeof(HiGuiComponentData));
			dmyList.ChangeSide();
			_HiDataLists[Side.Left].Add(dmyList);
			_HiDataLists[Side.Right].Remove(dmyList);
			_HiDataLists[Side.Right][0].Update();

			_isChangePerformed = true;
			this.RefreshDialogState();
		}

		/// <summary>
		/// Same type test as the right panel's DragEnter.
		/// </summary>
		private void panelLeftComponents_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(HiGuiComponentData)))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		#endregion


		/// <summary>
		/// Holds information to a selected HI
		/// </summary>
		private class HiGuiComponentData
		{
			#region Variables

			/// <summary>
			/// Detection situation copied from the result. GetInfo uses it to choose the NoahLink
			/// wording for MobiCont devices.
			/// </summary>
			private DetectSituation _detectSituation = DetectSituation.DetectNotSet;
			private ZalleRo.AppPlatform.Hipi.IDetectInfo _detectInfo = null;
            /// <summary>
            /// Side this entry currently belongs to. ChangeSide flips it and also writes it into
            /// the DetectInfo's AssignedSide.
            /// </summary>
            private ZalleRo.AppFramework.Side _side = ZalleRo.AppFramework.Side.NotSet;
			private string _hiName = string.Empty;
			private string _hiLabel = string.Empty;
			private DetailedSituation _situation = DetailedSituation.NotSet;
			/// <summary>
			/// Warning resource keys. GetInfo clears and rebuilds them whenever DetectInfo is set.
			/// </summary>
			private List<string> _infoList = new List<string>();
			private string _hiId = string.Empty;
			private string _hiProductId = string.Empty;

			#endregion

			#region Constructor / Destructor

			public HiGuiComponentData(Side side)
			{
				this._side = side;
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// Copies one device's data from a result. The first entry of a side reads its own slot
			/// and falls back to the opposite slot when its own slot is empty. For example, if only
			/// the Right slot holds item A but A is assigned left, the left entry reads the Right
			/// slot. A later entry reads the opposite slot with no fallback. When nothing is found,
			/// every field is reset.
			/// </summary>
			public void CopyData(DetectionResult result, bool isFirstHi)
			{
				Side tmpSide = _side;
				if (!isFirstHi)
				{
					tmpSide = _side.OtherSide;
				}
				this._detectInfo = result.DetectInfos[(int)tmpSide];
				if (_detectInfo == null)
				{
					if (isFirstHi)
					{
						tmpSide = tmpSide.OtherSide;
						this._detectInfo = result.DetectInfos[(int)tmpSide];
					}
				}
				if (_detectInfo != null)
				{
					this._hiName = result.HiName[(int)tmpSide];
					this._hiLabel = result.HILabel[(int)tmpSide];
					this._situation = result.DetailedSituationID[(int)tmpSide];
					this._detectSituation = result.SituationID;

					// Marks the device as belonging to this entry's side, whichever slot it was
					// read from.
					this._detectInfo.AssignedSide = _side;

					this._hiId = result.HIID[(int)tmpSide];
					this._hiProductId = result.HiProductID[(int)tmpSide];

					AddInfos(result.Info[(int)tmpSide]);
				}
				else
				{
					this._hiName = string.Empty;
					this._hiLabel = string.Empty;
					this._situation = DetailedSituation.NotSet;
					this._detectSituation = DetectSituation.DetectNotSet;
					this._infoList = new List<string>();
					this._hiId = string.Empty;
					this._hiProductId = string.Empty;
				}
				Update();
			}

			/// <summary>
			/// Recomputes the warning keys. Entries without DetectInfo keep their list unchanged.
			/// </summary>
			public void Update()
			{
				if (this._detectInfo != null)
				{
					GetInfo();
				}
			}

			/// <summary>
			/// Flips the side, keeps the DetectInfo assignment in step with it, and re-runs the
			/// warning checks against the new side.
			/// </summary>
			public void ChangeSide()
			{
				this._side = this._side.OtherSide;
				if (this._detectInfo != null)
				{
					this._detectInfo.AssignedSide = this._side;
				}
				Update();
			}

			#endregion

			#region Properties

			/// <summary>
			/// The current side
			/// </summary>
			public Side Side
			{
				get { return _side; }
			}

			/// <summary>
			/// The name of the HI
			/// </summary>
			public string HiName
			{
				get { return _hiName; }
				set { _hiName = value; }
			}

			/// <summary>
			/// The label of the HI
			/// </summary>
			public string HiLabel
			{
				get { return _hiLabel; }
				set { _hiLabel = value; }
			}

			/// <summary>
			/// THe Id of the HI
			/// </summary>
			public string HiID
			{
				get { return _hiId; }
				set { _hiId = value; }
			}

			/// <summary>
			/// The identified detailed situation
			/// </summary>
			public DetailedSituation DetailedSituationID
			{
				get { return _situation; }
				set { _situation = value; }
			}

			/// <summary>
			/// The original DetectInfo
			/// </summary>
			public ZalleRo.AppPlatform.Hipi.IDetectInfo DetectInfo
			{
				get { return this._detectInfo; }
				// Also stamps the current side onto the assigned value.
				set 
				{ 
					this._detectInfo = value;
					this._detectInfo.AssignedSide = this._side;
				}
			}


			/// <summary>
			/// A collection of detection infos
			/// </summary>
			public List<string> InfoList
			{
				get { return this._infoList; }
			}


			/// <summary>
			/// Adds an collection of info as list
			/// </summary>
			public void AddInfos(ArrayList infos)
			{
				if (infos != null)
				{
					foreach (string info in infos)
					{
						this._infoList.Add(info);
					}
				}
			}

			#endregion

			#region Private Methods

			/// <summary>
			/// Rebuilds the warning keys in a fixed order: opposite-side, then product mismatch.
			/// Called only with a DetectInfo present. A "Msg.NoHiConnected" name on a MobiCont
			/// device either adds the incompatible-device key, when no detection situation is set,
			/// or is renamed to the NoahLink key. On AudeoControl it is renamed to the WFD key.
			/// </summary>
			private void GetInfo()
			{
				this._infoList.Clear();
				if(IsSideMismatch())
				{
					string info = "Msg.HiConfiguredToOppositeSide";
					this._infoList.Add(info);
				}
				if (!IsDetectedHiEqualFittedHi() && _hiName != "Msg.NoHiConnected")
				{
					string info = "Msg.ConnectedHidoesntMatchSelectedHi";
					this._infoList.Add(info);
				}
				if (_hiName == "Msg.NoHiConnected")
				{
					if (this._detectInfo.FittingDevice == FittingDevice.MobiCont)
					{
						if (this._detectSituation == DetectSituation.DetectNotSet)
						{
							string info = "Msg.NotNoahLinkCompatibleHi";
							this._infoList.Add(info);
						}
						else
						{
							this._hiName = "Msg.NoHiConnectedNoahLink";
						}
					}
					else if (this._detectInfo.FittingDevice == FittingDevice.AudeoControl)
					{
						this._hiName = "Msg.NoHiConnectedWFD";
					}
				}
			}


			/// <summary>
			/// Returns true when there is no current patient or no fitting on this side. Otherwise
			/// it reports whether the detected product ID equals the fitted product ID for that
			/// side, compared as plain strings.
			/// </summary>
			private bool IsDetectedHiEqualFittedHi()
			{
				ZalleRo.AppPlatform.Facade.ICurrentPatient patient = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient();
				if (patient == null)
					return true;

				if (patient.GetCurrentFitting(this._side) == null)
					return true;

				string fittedHiProductID = patient.GetCurrentHiNode().GetHiProductID(this._side);
				if (_hiProductId != fittedHiProductID)
				{
					//Fitting and detected hi don't match
					return false;
				}
				//No mismatch
				return true;
			}

			/// <summary>
			/// True only when this entry is on Left or Right, has a DetectInfo and a HiID, and the
			/// device's fitting side is the other of Left and Right.
			/// </summary>
			internal bool IsSideMismatch()
			{
				if ( (this._side != Side.Left && this._side != Side.Right) || this._detectInfo == null)
					return false;

				if (this.HiID == null || this._detectInfo.FittingSide == null)
					return false;	//no fitting has been started, we're in WFD or factory adjustment stick fitting

				if ((this._detectInfo.FittingSide != Side.Left) && (this._detectInfo.FittingSide != Side.Right))
					return false;	//regression fitting or fitting started from "choose own HI" screen.

				if ((this._detectInfo.FittingSide != this._side))
					return true;

				return false;
			}

			#endregion
		}
		
	}
}
