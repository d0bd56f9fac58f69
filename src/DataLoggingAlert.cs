/*
 * Shows a vertical list of data-logging alerts inside a caption panel, with a label that appears
 * when there are none. Initialize builds one DataLoggingAlertItem per alert, adds it to the inner
 * container and writes a trace entry for it. After that, UpdateLayout does all positioning and
 * visibility work. Setting any display property re-runs it (the three flags only when their value
 * changes), as does every resize after Initialize, so items are restacked from scratch each time.
 * The caption values captured at construction let the header be hidden and later restored.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.Resources;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    public class DataLoggingAlert : System.Windows.Forms.UserControl
    {
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelAlert;
        private System.Windows.Forms.Panel panelContainer;
        private ZalleRo.AppPlatform.Gui.Label labelNoAlerts;
        private System.ComponentModel.Container components = null;

        private DataLoggingAlertItem[] _alertItems;
        private ArrayList _linkedDataLoggingAlerts;
        private bool _hidePanelHeader;
        private bool _linkButtonVisible;
        private bool _recommendationFirstAlertVisible;

        private string _initialCaptionPanelAlertText;
        private Color _initialCaptionPanelAlertColor;
        private int _initialCaptionPanelAlertDockPadding;

        public DataLoggingAlert()
        {
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT reduces flicker when the stacked
            // items are moved on resize.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // These designer/resource values are kept so UpdateLayout can put the header back
            // after HidePanelHeader has blanked it.
            _initialCaptionPanelAlertText = captionPanelAlert.Text;
            _initialCaptionPanelAlertColor = captionPanelAlert.TextBackColor;
            _initialCaptionPanelAlertDockPadding = captionPanelAlert.DockPadding.Top;
        }
        public void Initialize(ArrayList dataLoggingAlerts)
        {
            // The array is sized from the list's count, and the loop fills it in order, so item i
            // always corresponds to the i-th alert.
            _alertItems = new DataLoggingAlertItem[dataLoggingAlerts.Count];

            TraceParamDictionary traceParams = new TraceParamDictionary();
            int i = 0;
            foreach (IDataLoggingAlert dataLoggingAlert in dataLoggingAlerts)
            {
                // Each read of NewDataLoggingAlertItem creates a fresh item and adds it to
                // panelContainer.
                _alertItems[i] = this.NewDataLoggingAlertItem;
                _alertItems[i].Initialize(dataLoggingAlert);

                // This visibility is provisional. The UpdateLayout call after the loop overwrites
                // it with LinkButtonVisible combined with HasLink.
                if (dataLoggingAlert.Name == "AsymmetricalHiUsageSinceLastSession" ||
                    dataLoggingAlert.Name == "LowUsageSinceLastSession")
                    _alertItems[i].LinkButtonVisible = HasLink(dataLoggingAlert);
                else
                    _alertItems[i].LinkButtonVisible = HasLink(dataLoggingAlert);
                
                traceParams.Add("Index", i);
                // The culture is switched to English only while the name is looked up, so the
                // trace logs the English alert name whatever the UI language is.
                using (new SwitchCulture(new CultureInfo("en")))
                {
                    traceParams.Add("AlertName", GuiStrings.GetString("Alert." + dataLoggingAlert.Name, GuiOption.StringAutoPilotPrograms));
                }
                traceParams.Add("AlertRanking", dataLoggingAlert.Ranking);
                traceParams.Add("AlertResolved", dataLoggingAlert.Resolved);
                traceParams.Add("AlertEnabled", dataLoggingAlert.Enabled);

                FALogHelper.TraceCommand(this, "Initialize", null, traceParams);
                ++i;
            }

            UpdateLayout();
            this.Resize += new EventHandler(DataLoggingAlert_Resize);
        }

        public void SetCheckboxChecked(IDataLoggingAlert alert, bool checkboxChecked)
        {
            // Before Initialize there are no items, so the call does nothing.
            if (_alertItems == null)
            {
                return;
            }

            // Matching is by Name, not by reference, so every item whose alert has that name gets
            // the new checkbox state.
            foreach (DataLoggingAlertItem item in _alertItems)
            {
                if (item.DataLoggingAlert.Name == alert.Name)
                {
                    item.CheckboxChecked = checkboxChecked;
                }
            }
        }

        [DefaultValue(false)]
        public bool HidePanelHeader
        {
            get
            {
                return _hidePanelHeader;
            }

            set
            {
                if (value != _hidePanelHeader)
                {
                    _hidePanelHeader = value;
                    UpdateLayout();
                }
            }
        }

        [Browsable(false)]
        public ArrayList LinkedDataLoggingAlerts
        {
            get
            {
                return _linkedDataLoggingAlerts;
            }

            set
            {
                _linkedDataLoggingAlerts = value;
                UpdateLayout();
            }
        }

        [DefaultValue(false)]
        public bool LinkButtonVisible
        {
            get
            {
                return _linkButtonVisible;
            }

            set
            {
                if (value != _linkButtonVisible)
                {
                    _linkButtonVisible = value;
                    UpdateLayout();
                }
            }
        }

        [DefaultValue(false)]
        public bool RecommendationFirstAlertVisible
        {
            get
            {
                return _recommendationFirstAlertVisible;
            }

            set
            {
                if (value != _recommendationFirstAlertVisible)
                {
                    _recommendationFirstAlertVisible = value;
                    UpdateLayout();
                }
            }
        }

        private void UpdateLayout()
        {
            // A hidden header is blanked rather than removed. The text is cleared, the strip color
            // is set to the panel color so it blends in, and the top padding becomes 0.
            captionPanelAlert.Text = _hidePanelHeader ? "" : _initialCaptionPanelAlertText;
            captionPanelAlert.TextBackColor = _hidePanelHeader ? captionPanelAlert.BackColor : _initialCaptionPanelAlertColor;
            captionPanelAlert.DockPadding.Top = _hidePanelHeader ? 0 : _initialCaptionPanelAlertDockPadding;
            
            if (_alertItems == null)
            {
                // Before Initialize the "no alerts" label stays visible.
                labelNoAlerts.Visible = true;
                return;
            }

            labelNoAlerts.Visible = (_alertItems.Length == 0);

            // Items are stacked with a 4-pixel gap. With items 40 pixels high, the tops come out
            // as 4, 48 and 92.
            for (int i = 0; i < _alertItems.Length; ++i)
            {
                _alertItems[i].UpdateLayout();
                if (i == 0)
                {
                    _alertItems[i].Top = 4;
                    // Only the first, highest-placed item may show its recommendation. All later
                    // items have it forced off.
                    _alertItems[i].RecommendationVisible = _recommendationFirstAlertVisible;
                }
                else
                {
                    _alertItems[i].Top = _alertItems[i - 1].Bottom + 4;
                    _alertItems[i].RecommendationVisible = false;
                }
                // A link button needs both the control-wide switch and the alert being in
                // LinkedDataLoggingAlerts.
                _alertItems[i].LinkButtonVisible = _linkButtonVisible && HasLink(_alertItems[i].DataLoggingAlert);
            }
        }

        private bool HasLink(IDataLoggingAlert dataLoggingAlert)
        {
            // ArrayList.Contains compares with Equals. A null list means no alert has a link.
            return (_linkedDataLoggingAlerts != null &&
                _linkedDataLoggingAlerts.Contains(dataLoggingAlert));
        }

        private DataLoggingAlertItem NewDataLoggingAlertItem
        {
            get
            {
                DataLoggingAlertItem item = new DataLoggingAlertItem();
                item.BackColor = captionPanelAlert.BackColor;
                item.Left = 8;
                // Left 8 and width minus 16 leave an 8-pixel margin on each side. Anchoring to
                // left and right keeps that margin as the container resizes.
                item.Width = panelContainer.Width - 16;
                item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                panelContainer.Controls.Add(item);
                return item;
            }
        }

        private void DataLoggingAlert_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        #region Designercode
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here. The alert items are child
            // controls of panelContainer.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingAlert));
            this.captionPanelAlert = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.labelNoAlerts = new ZalleRo.AppPlatform.Gui.Label();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAlert)).BeginInit();
            this.captionPanelAlert.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionPanelAlert
            // 
            this.captionPanelAlert.BackColor = Color.WhiteSmoke;
            this.captionPanelAlert.ButtonImage = (System.Drawing.Image)(null);
            this.captionPanelAlert.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelAlert.Controls.Add(this.panelContainer);
            resources.ApplyResources(this.captionPanelAlert, "captionPanelAlert");
            this.captionPanelAlert.EdgeSize = new System.Drawing.Size(6, 6);
            this.captionPanelAlert.Name = "captionPanelAlert";
            this.captionPanelAlert.TextHeight = 20;
            // 
            // panelContainer
            // 
            resources.ApplyResources(this.panelContainer, "panelContainer");
            this.panelContainer.Controls.Add(this.labelNoAlerts);
            this.panelContainer.Name = "panelContainer";
            // 
            // labelNoAlerts
            // 
            resources.ApplyResources(this.labelNoAlerts, "labelNoAlerts");
            this.labelNoAlerts.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Heading2;
            this.labelNoAlerts.Name = "labelNoAlerts";
            // 
            // DataLoggingAlert
            // 
            this.Controls.Add(this.captionPanelAlert);
            this.Name = "DataLoggingAlert";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAlert)).EndInit();
            this.captionPanelAlert.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
