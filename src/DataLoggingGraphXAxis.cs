/*
 * Shows up to five visit labels, each a visit text and a session date, under the x axis of the
 * data-logging graph. Initialize stores the history and fills the label texts in session order.
 * Setting LabelPositions, for example from DataLoggingGraphWearTime.PositionXAxisLines, centres
 * one label on each position and hides the labels left over. Every label gets the same width: the
 * smallest gap between neighbouring positions, limited by half the control width and by the
 * distance to the edges.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.DataLoggingManager;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Visit labels under the x axis of the data logging graph.
    /// </summary>
    public class DataLoggingGraphXAxis : System.Windows.Forms.UserControl
    {
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private ZalleRo.AppPlatform.Gui.Label label3;
        private ZalleRo.AppPlatform.Gui.Label label4;
        private ZalleRo.AppPlatform.Gui.Label label5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        IDataLoggingHistoryNode _dlHistory;

        /// <summary>
        /// Index i holds the label for the i-th session and for the i-th position.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.Label[] _labels;
        private int[] _labelPositions;
        
        public DataLoggingGraphXAxis()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            _labels = new ZalleRo.AppPlatform.Gui.Label[] { label1, label2, label3, label4, label5 };
        }

        public void Initialize(IDataLoggingHistoryNode dlHistory)
        {
            _dlHistory = dlHistory;
            InitControls();
        }

        /// <summary>
        /// The positions of the labels under the x axis
        /// </summary>
        [Browsable(false)]
        public int[] LabelPositions
        {
            get
            {
                return _labelPositions;
            }
            set
            {
                // A null value is ignored and the previous positions are kept.
                if (value != null)
                {
                    _labelPositions = value;
                    UpdateLayout();
                }
            }
        }

        private void UpdateLayout()
        {
            // Before Initialize, only the positions are stored; Initialize does not lay out, so
            // they take effect on the next assignment.
            if (_dlHistory == null)
                return;

            int num = LabelPositions.Length;
            // Four pixels less than the computed width leaves a gap between neighbouring labels.
            int labelWidth = LabelWidth - 4;

            for (int i = 0; i < _labels.Length; i++)
            {
                // Positions beyond the fifth are ignored; labels without a position are hidden.
                if (i < num)
                {
                    _labels[i].Visible = true;
                    _labels[i].Width = labelWidth;
                    // Centres the label on its position: position 100 and width 60 give Left 70.
                    _labels[i].Left = LabelPositions[i] - (_labels[i].Width / 2);
                }
                else
                {
                    _labels[i].Visible = false;
                }
            }
        }

        private void InitControls()
        {
            int i = 0;
            foreach (IDataLoggingSession session in _dlHistory.Sessions)
            {
                // Sessions after the fifth get no label.
                if (i >= _labels.Length)
                    break;
                _labels[i].Text = GuiStrings.GetString("Text.Visit") + " " + session.Timestamp.ToShortDateString();
                i++;
            }
        }


        /// <summary>
        /// Calculate a nice width for the labels under the x axis
        /// </summary>
        private int LabelWidth
        {
            get
            {
                // Half the control width is the upper bound on the result.
                int result = this.Width/2;
                int r = 0;

                int[] labelPositions = LabelPositions;
                if (labelPositions == null)
                    return 0;

                for(int i=0; i<labelPositions.Length; i++)
                {
                    // A single position allows twice its distance to the left edge; otherwise the
                    // gap to the next position counts, and the last position allows twice its
                    // distance to the right edge. With width 456 and positions 50,150,250, the
                    // candidates are 100, 100 and 412 against 228, giving 100.
                    if (labelPositions.Length == 1)
                        r = labelPositions[i]*2;
                    else if (i<labelPositions.Length-1)
                        r = labelPositions[i+1] - labelPositions[i];
                    else if (i==labelPositions.Length-1)
                        r = (this.Width - labelPositions[i])*2;
                    
                    if (r < result)
                        result = r;
                }
                return result;
            }
        }

        #region clean up
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label4 = new ZalleRo.AppPlatform.Gui.Label();
            this.label5 = new ZalleRo.AppPlatform.Gui.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
            this.label1.Location = new System.Drawing.Point(24, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 72);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
            this.label2.Location = new System.Drawing.Point(112, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 72);
            this.label2.TabIndex = 0;
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
            this.label3.Location = new System.Drawing.Point(200, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 72);
            this.label3.TabIndex = 0;
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
            this.label4.Location = new System.Drawing.Point(288, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 72);
            this.label4.TabIndex = 0;
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
            this.label5.Location = new System.Drawing.Point(376, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 72);
            this.label5.TabIndex = 0;
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DataLoggingGraphXAxis
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Name = "DataLoggingGraphXAxis";
            this.Size = new System.Drawing.Size(456, 80);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
