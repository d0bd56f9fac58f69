/*
 * Shows one data-logging alert as a row with a warning icon, the localized alert text, a link
 * button and a resolved checkbox, plus an optional localized recommendation line beneath it.
 * Initialize binds the alert and loads its state. Ticking the box writes Resolved back to the
 * alert and raises a static event that every live instance receives, so other items showing an
 * alert with the same Name update their checkbox and text color. Link clicks are forwarded through
 * a second static event. Both actions are traced when fitting-action logging is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.Resources;

using Button = ZalleRo.AppPlatform.Gui.Button;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using Label = ZalleRo.AppPlatform.Gui.Label;

namespace ZalleRo.FittingApp.Fentanix
{
    public class DataLoggingAlertItem : UserControl
    {
        private RowControl rowControlAlert;
        private RowControl rowControlRecommendation;
        private ColumnControl columnControlText1;
        private ColumnControl columnControlButton1;
        private ColumnControl columnControlCheckbox1;
        private CheckBox checkBoxSolved;
        private RowControl rowControlHeader;
        private Label labelAlert;
        private ColumnControl columnControlText;
        private ColumnControl columnControlButton;
        private ColumnControl columnControlCheckbox;
        private ColumnControl columnControlIcon;
        private ColumnControl columnControlIcon1;
        private ColumnControl columnControlIcon2;
        private ColumnControl columnControlRecommendation;
        private Label labelRecommendation;
        private Label label1;
        private Button buttonLink;
        private TableControl tableControl;
        private Label labelImage;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Each instance subscribes to the static CheckBoxCheckedChanged event here and stays
        /// subscribed until Dispose removes the handler.
        /// </summary>
        public DataLoggingAlertItem()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            _initialHeight = Height;

            CheckBoxCheckedChanged += DataLoggingAlertItem_CheckBoxCheckedChanged;
            checkBoxSolved.CheckedChanged += checkBoxSolved_CheckedChanged;
        }

        /// <summary>
        /// Call this before anything that reads the alert: the color update and both checkbox
        /// handlers dereference _dataLoggingAlert. The recommendation text is loaded only if
        /// RecommendationVisible is already true at this point.
        /// </summary>
        public void Initialize(IDataLoggingAlert dataLoggingAlert)
        {
            _dataLoggingAlert = dataLoggingAlert;
            labelImage.Image = Images.GetImage(16, Images.Names.AlertWarning_16x);
            labelAlert.Text = GuiStrings.GetString("Alert." + _dataLoggingAlert.Name, GuiOption.StringAutoPilotPrograms);
            labelRecommendation.Text = _recommendationVisible ? GuiStrings.GetString("AlertRecommendation." + _dataLoggingAlert.Name, GuiOption.StringAutoPilotPrograms) : "";
            // The handler is detached so that loading the stored Resolved value into the checkbox
            // does not write it back, broadcast it or log a trace.
            checkBoxSolved.CheckedChanged -= checkBoxSolved_CheckedChanged;
            checkBoxSolved.Checked = _dataLoggingAlert.Resolved;
            checkBoxSolved.CheckedChanged += checkBoxSolved_CheckedChanged;

            Update();

            UpdateAlertLabelColor();
            UpdateLayout();
        }

        public IDataLoggingAlert DataLoggingAlert
        {
            get { return _dataLoggingAlert; }
        }

        /// <summary>
        /// Assigning a different value goes through checkBoxSolved_CheckedChanged, so unlike
        /// Initialize it updates the alert, broadcasts the change and traces it.
        /// </summary>
        public bool CheckboxChecked
        {
            get { return checkBoxSolved.Checked; }
            set
            {
                if (checkBoxSolved.Checked != value)
                {
                    checkBoxSolved.Checked = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool RecommendationVisible
        {
            get { return _recommendationVisible; }
            set
            {
                if (value != _recommendationVisible)
                {
                    _recommendationVisible = value;
                    UpdateLayout();
                }
            }
        }

        [DefaultValue(true)]
        public bool LinkButtonVisible
        {
            get { return buttonLink.Visible; }
            set { buttonLink.Visible = value; }
        }

        /// <summary>
        /// Height is the header row plus the alert row, which the designer sets to 12 and 24
        /// pixels, plus the measured recommendation label when it is shown. For example, with a
        /// measured label of 35 the result is 12 + 24 + 35 = 71.
        /// </summary>
        public void UpdateLayout()
        {
            int alertLabelHeight = rowControlHeader.Height + rowControlAlert.Height;
            if (_recommendationVisible)
            {
                alertLabelHeight += GetLabelHeight(labelRecommendation);
            }
            Height = alertLabelHeight;
        }

        private void UpdateAlertLabelColor()
        {
            labelAlert.ForeColor = _dataLoggingAlert.Resolved ? Color.Gray : Color.Black;
            labelRecommendation.ForeColor = labelAlert.ForeColor;
        }

        /// <summary>
        /// Measures the text wrapped to the label width minus 22 pixels and adds half a font line
        /// as padding, then rounds. Example: a measured height of 28.4 with a font height of 13
        /// gives 28.4 + 6.5 = 34.9, which rounds to 35.
        /// </summary>
        private int GetLabelHeight(Label label)
        {
            int height;
            using (var g = CreateGraphics())
            {
                height = (int)Math.Round(
                    g.MeasureString(label.Text, label.Font, label.Width - 22, StringFormat.GenericDefault).Height +
                   label.Font.GetHeight(g) / 2);
            }
            return height;
        }

        public delegate void DataLoggingAlertEventHandler(object sender, DataLoggingAlertEventArgs e);

        /// <summary>
        /// Because the event is static, one subscription sees changes from every item, and the
        /// sender identifies which item raised it.
        /// </summary>
        public static event DataLoggingAlertEventHandler CheckBoxCheckedChanged;

        public static event DataLoggingAlertEventHandler ButtonLinkClick;

        private void OnCheckBoxCheckedChanged(bool checkedChanged)
        {
            if (CheckBoxCheckedChanged != null)
                CheckBoxCheckedChanged(this, new DataLoggingAlertEventArgs(_dataLoggingAlert));
        }

        private void checkBoxSolved_CheckedChanged(object sender, EventArgs e)
        {
            // Resolved is written before broadcasting so that listeners reading
            // e.DataLoggingAlert.Resolved see the new state.
            _dataLoggingAlert.Resolved = checkBoxSolved.Checked;
            // avoid running into endless loop
            CheckBoxCheckedChanged -= DataLoggingAlertItem_CheckBoxCheckedChanged;
            // Only this instance's handler is removed, so the broadcast still reaches every other
            // item and external subscribers.
            OnCheckBoxCheckedChanged(checkBoxSolved.Checked);
            CheckBoxCheckedChanged += DataLoggingAlertItem_CheckBoxCheckedChanged;

            UpdateAlertLabelColor();

            FALogTraceAlertCheckChanged();
        }


        /// <summary>
        /// Items are matched by alert Name rather than by reference. The checkbox is set with its
        /// own handler detached, so syncing neither rebroadcasts nor writes back to the alert.
        /// </summary>
        private void DataLoggingAlertItem_CheckBoxCheckedChanged(object sender, DataLoggingAlertEventArgs e)
        {
            if (e.DataLoggingAlert.Name == _dataLoggingAlert.Name)
            {
                checkBoxSolved.CheckedChanged -= checkBoxSolved_CheckedChanged;
                checkBoxSolved.Checked = e.DataLoggingAlert.Resolved;
                checkBoxSolved.CheckedChanged += checkBoxSolved_CheckedChanged;
                UpdateAlertLabelColor();
                FALogTraceAlertCheckChanged();
            }
        }

        /// <summary>
        /// The alert name is resolved under the English culture so traces are language-independent.
        /// Any exception is swallowed so that a logging failure does not disrupt the checkbox
        /// interaction.
        /// </summary>
        private void FALogTraceAlertCheckChanged()
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<TraceParam> traceParams = new List<TraceParam>();

                    using (new SwitchCulture(new System.Globalization.CultureInfo("en")))
                    {
                        traceParams.Add(new TraceParam("AlertName", GuiStrings.GetString("Alert." + _dataLoggingAlert.Name, GuiOption.StringAutoPilotPrograms)));
                    }
                    traceParams.Add(new TraceParam("AlertResolved", _dataLoggingAlert.Resolved.ToString()));

                    FALogHelper.TraceCommand(TraceAction.DataLoggingAlertChanged, this, traceParams);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The event is raised and the click traced only when some handler is subscribed. The
        /// sender passed on is the button, not this item.
        /// </summary>
        private void buttonLink_Click(object sender, EventArgs e)
        {
            if (ButtonLinkClick != null)
            {
                ButtonLinkClick(sender, new DataLoggingAlertEventArgs(_dataLoggingAlert));

                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        List<TraceParam> traceParams = new List<TraceParam>();

                        using (new SwitchCulture(new System.Globalization.CultureInfo("en")))
                        {
                            traceParams.Add(new TraceParam("AlertName", GuiStrings.GetString("Alert." + _dataLoggingAlert.Name, GuiOption.StringAutoPilotPrograms)));
                        }
                        traceParams.Add(new TraceParam("AlertResolved", _dataLoggingAlert.Resolved.ToString()));

                        FALogHelper.TraceCommand(TraceAction.DataLoggingAlertGoTo, buttonLink, traceParams);
                    }
                }
                catch (Exception)
                { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The static event holds a reference to each subscribed item, so without this step
                // a disposed item would stay reachable and would keep being called.
                CheckBoxCheckedChanged -= DataLoggingAlertItem_CheckBoxCheckedChanged;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataLoggingAlertItem));
            this.tableControl = new TableControl();
            this.rowControlHeader = new RowControl();
            this.columnControlIcon = new ColumnControl();
            this.columnControlText = new ColumnControl();
            this.columnControlButton = new ColumnControl();
            this.columnControlCheckbox = new ColumnControl();
            this.label1 = new Label();
            this.rowControlAlert = new RowControl();
            this.columnControlIcon1 = new ColumnControl();
            this.labelImage = new Label();
            this.columnControlText1 = new ColumnControl();
            this.labelAlert = new Label();
            this.columnControlButton1 = new ColumnControl();
            this.buttonLink = new Button();
            this.columnControlCheckbox1 = new ColumnControl();
            this.checkBoxSolved = new CheckBox();
            this.rowControlRecommendation = new RowControl();
            this.columnControlIcon2 = new ColumnControl();
            this.columnControlRecommendation = new ColumnControl();
            this.labelRecommendation = new Label();
            this.tableControl.SuspendLayout();
            this.rowControlHeader.SuspendLayout();
            this.columnControlCheckbox.SuspendLayout();
            this.rowControlAlert.SuspendLayout();
            this.columnControlIcon1.SuspendLayout();
            this.columnControlText1.SuspendLayout();
            this.columnControlButton1.SuspendLayout();
            this.columnControlCheckbox1.SuspendLayout();
            this.rowControlRecommendation.SuspendLayout();
            this.columnControlRecommendation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableControl
            // 
            this.tableControl.Controls.Add(this.rowControlHeader);
            this.tableControl.Controls.Add(this.rowControlAlert);
            this.tableControl.Controls.Add(this.rowControlRecommendation);
            resources.ApplyResources(this.tableControl, "tableControl");
            this.tableControl.Name = "tableControl";
            this.tableControl.Rows.Add(this.rowControlHeader);
            this.tableControl.Rows.Add(this.rowControlAlert);
            this.tableControl.Rows.Add(this.rowControlRecommendation);
            // 
            // rowControlHeader
            // 
            resources.ApplyResources(this.rowControlHeader, "rowControlHeader");
            this.rowControlHeader.Columns.Add(this.columnControlIcon);
            this.rowControlHeader.Columns.Add(this.columnControlText);
            this.rowControlHeader.Columns.Add(this.columnControlButton);
            this.rowControlHeader.Columns.Add(this.columnControlCheckbox);
            this.rowControlHeader.Controls.Add(this.columnControlIcon);
            this.rowControlHeader.Controls.Add(this.columnControlText);
            this.rowControlHeader.Controls.Add(this.columnControlButton);
            this.rowControlHeader.Controls.Add(this.columnControlCheckbox);
            this.rowControlHeader.HeightPixel = 12;
            this.rowControlHeader.HeightTypeInt = 2;
            this.rowControlHeader.Name = "rowControlHeader";
            // 
            // columnControlIcon
            // 
            resources.ApplyResources(this.columnControlIcon, "columnControlIcon");
            this.columnControlIcon.Name = "columnControlIcon";
            this.columnControlIcon.WidthPixel = 20;
            this.columnControlIcon.WidthTypInt = 2;
            // 
            // columnControlText
            // 
            resources.ApplyResources(this.columnControlText, "columnControlText");
            this.columnControlText.Name = "columnControlText";
            // 
            // columnControlButton
            // 
            resources.ApplyResources(this.columnControlButton, "columnControlButton");
            this.columnControlButton.Name = "columnControlButton";
            this.columnControlButton.WidthPixel = 100;
            this.columnControlButton.WidthTypInt = 2;
            // 
            // columnControlCheckbox
            // 
            resources.ApplyResources(this.columnControlCheckbox, "columnControlCheckbox");
            this.columnControlCheckbox.Controls.Add(this.label1);
            this.columnControlCheckbox.Name = "columnControlCheckbox";
            this.columnControlCheckbox.WidthPixel = 50;
            this.columnControlCheckbox.WidthTypInt = 2;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rowControlAlert
            // 
            resources.ApplyResources(this.rowControlAlert, "rowControlAlert");
            this.rowControlAlert.Columns.Add(this.columnControlIcon1);
            this.rowControlAlert.Columns.Add(this.columnControlText1);
            this.rowControlAlert.Columns.Add(this.columnControlButton1);
            this.rowControlAlert.Columns.Add(this.columnControlCheckbox1);
            this.rowControlAlert.Controls.Add(this.columnControlIcon1);
            this.rowControlAlert.Controls.Add(this.columnControlText1);
            this.rowControlAlert.Controls.Add(this.columnControlButton1);
            this.rowControlAlert.Controls.Add(this.columnControlCheckbox1);
            this.rowControlAlert.HeightPixel = 24;
            this.rowControlAlert.HeightTypeInt = 2;
            this.rowControlAlert.Name = "rowControlAlert";
            // 
            // columnControlIcon1
            // 
            resources.ApplyResources(this.columnControlIcon1, "columnControlIcon1");
            this.columnControlIcon1.Controls.Add(this.labelImage);
            this.columnControlIcon1.Name = "columnControlIcon1";
            this.columnControlIcon1.WidthPixel = 20;
            this.columnControlIcon1.WidthTypInt = 2;
            // 
            // labelImage
            // 
            resources.ApplyResources(this.labelImage, "labelImage");
            this.labelImage.Name = "labelImage";
            // 
            // columnControlText1
            // 
            resources.ApplyResources(this.columnControlText1, "columnControlText1");
            this.columnControlText1.Controls.Add(this.labelAlert);
            this.columnControlText1.Name = "columnControlText1";
            // 
            // labelAlert
            // 
            this.labelAlert.BackColor = Color.Gainsboro;
            resources.ApplyResources(this.labelAlert, "labelAlert");
            this.labelAlert.ForeColor = Color.Black;
            this.labelAlert.Name = "labelAlert";
            // 
            // columnControlButton1
            // 
            resources.ApplyResources(this.columnControlButton1, "columnControlButton1");
            this.columnControlButton1.Controls.Add(this.buttonLink);
            this.columnControlButton1.Name = "columnControlButton1";
            this.columnControlButton1.WidthPixel = 100;
            this.columnControlButton1.WidthTypInt = 2;
            // 
            // buttonLink
            // 
            this.buttonLink.BorderSize = 3;
            this.buttonLink.BuddyButton = null;
            resources.ApplyResources(this.buttonLink, "buttonLink");
            this.buttonLink.Name = "buttonLink";
            this.buttonLink.Click += new EventHandler(this.buttonLink_Click);
            // 
            // columnControlCheckbox1
            // 
            resources.ApplyResources(this.columnControlCheckbox1, "columnControlCheckbox1");
            this.columnControlCheckbox1.Controls.Add(this.checkBoxSolved);
            this.columnControlCheckbox1.Name = "columnControlCheckbox1";
            this.columnControlCheckbox1.WidthPixel = 50;
            this.columnControlCheckbox1.WidthTypInt = 2;
            // 
            // checkBoxSolved
            // 
            this.checkBoxSolved.BoxSize = new Size(16, 16);
            resources.ApplyResources(this.checkBoxSolved, "checkBoxSolved");
            this.checkBoxSolved.Name = "checkBoxSolved";
            // 
            // rowControlRecommendation
            // 
            resources.ApplyResources(this.rowControlRecommendation, "rowControlRecommendation");
            this.rowControlRecommendation.Columns.Add(this.columnControlIcon2);
            this.rowControlRecommendation.Columns.Add(this.columnControlRecommendation);
            this.rowControlRecommendation.Controls.Add(this.columnControlIcon2);
            this.rowControlRecommendation.Controls.Add(this.columnControlRecommendation);
            this.rowControlRecommendation.Name = "rowControlRecommendation";
            // 
            // columnControlIcon2
            // 
            resources.ApplyResources(this.columnControlIcon2, "columnControlIcon2");
            this.columnControlIcon2.Name = "columnControlIcon2";
            this.columnControlIcon2.WidthPixel = 20;
            this.columnControlIcon2.WidthTypInt = 2;
            // 
            // columnControlRecommendation
            // 
            resources.ApplyResources(this.columnControlRecommendation, "columnControlRecommendation");
            this.columnControlRecommendation.Controls.Add(this.labelRecommendation);
            this.columnControlRecommendation.Name = "columnControlRecommendation";
            // 
            // labelRecommendation
            // 
            resources.ApplyResources(this.labelRecommendation, "labelRecommendation");
            this.labelRecommendation.Name = "labelRecommendation";
            // 
            // DataLoggingAlertItem
            // 
            this.Controls.Add(this.tableControl);
            this.Name = "DataLoggingAlertItem";
            resources.ApplyResources(this, "$this");
            this.tableControl.ResumeLayout(false);
            this.rowControlHeader.ResumeLayout(false);
            this.columnControlCheckbox.ResumeLayout(false);
            this.rowControlAlert.ResumeLayout(false);
            this.columnControlIcon1.ResumeLayout(false);
            this.columnControlText1.ResumeLayout(false);
            this.columnControlButton1.ResumeLayout(false);
            this.columnControlCheckbox1.ResumeLayout(false);
            this.rowControlRecommendation.ResumeLayout(false);
            this.columnControlRecommendation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private int _initialHeight;

        /// <summary>
        /// Defaults to true, matching the DefaultValue attribute on RecommendationVisible.
        /// </summary>
        private bool _recommendationVisible = true;

        private IDataLoggingAlert _dataLoggingAlert;
    }

    /// <summary>
    /// Carries the alert whose checkbox changed or whose link button was clicked.
    /// </summary>
    public class DataLoggingAlertEventArgs : EventArgs
    {
        public DataLoggingAlertEventArgs(IDataLoggingAlert alert)
        {
            _alert = alert;
        }

        public IDataLoggingAlert DataLoggingAlert
        {
            get
            {
                return _alert;
            }
        }
        private IDataLoggingAlert _alert;
    }
}
