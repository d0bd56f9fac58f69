/*
 * Displays an IIOShape as two stacked graphs. The upper graph plots the input/output curve of the
 * frequency slice chosen by its scroll bar. The lower graph plots output over every slice's center
 * frequency at the input level chosen by the second scroll bar. Assigning IOShape sizes both
 * scroll bars and moves them to starting positions, and each scroll bar's ValueChanged redraws
 * only the graph it drives. The splitter position is kept as a fraction of the control height so
 * Resize can restore the same proportion.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Shows the IO curve per frequency and the frequency curve per input level.
    /// </summary>
    public class IOShapeControl : System.Windows.Forms.UserControl
    {
        #region Component Members
        private ZalleRo.AppPlatform.Gui.GraphControl _graphIO;
        private ZalleRo.AppPlatform.Gui.DiagnosticsControl _graphFreq;
        private System.Windows.Forms.VScrollBar _scbFreq;
        private System.Windows.Forms.VScrollBar _scbInput;
        private System.ComponentModel.Container components = null;
        #endregion Component Members

        #region Members

        /// <summary>
        /// Source of both graphs; InitScrollBars, UpdateGraphIO and UpdateGraphFreq all return at
        /// once while it is null.
        /// </summary>
        private IIOShape _IOShape;

        /// <summary>
        /// Height of the upper panel as a fraction of the client height, recomputed on load and
        /// whenever the splitter moves, and applied on every resize.
        /// </summary>
        private double _splitterRatioY = 0.5;

        private Color _graphLineColor = Color.Blue;
        private Color _graphBackColor = Color.White;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;

        #endregion Members
        #region Constructor
        public IOShapeControl()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Setter and Getters

        public IIOShape IOShape
        {
            get { return _IOShape; }
            set
            {
                // Only a different reference re-sizes the scroll bars; assigning the same object
                // again leaves them where they are.
                if (_IOShape != value)
                {
                    _IOShape = value;

                    // init the scrollbar range
                    InitScrollBars();
                }
            }
        }

        public int Frequency
        {
            // Inverted so the top of the vertical scroll bar is the highest index. A scroll bar's
            // Value can only reach Maximum - LargeChange + 1, so that term is the top reachable
            // value. With 21 slices and LargeChange 10, Maximum is 29, so Value 0 gives index 20
            // and Value 20 gives index 0.
            get { return _scbFreq.Maximum - (_scbFreq.LargeChange - 1) - _scbFreq.Value; }
            // Inverse of the getter; an index outside 0..slice count - 1 maps to a Value outside
            // the scroll bar range, which the scroll bar rejects with an exception.
            set { _scbFreq.Value = _scbFreq.Maximum - (_scbFreq.LargeChange - 1) - value; }
        }

        public int Input
        {
            get { return _scbInput.Maximum - (_scbInput.LargeChange - 1) - _scbInput.Value; }
            set { _scbInput.Value = _scbInput.Maximum - (_scbInput.LargeChange - 1) - value; }
        }

        private void ComputeSplitterRatio()
        {
            // SplitPosition is the height of the top-docked panel1, e.g. 312 / 629 gives about
            // 0.496.
            _splitterRatioY =
                (double)splitter1.SplitPosition / (double)ClientRectangle.Height;
        }

        /// <summary>
        /// Read only when the graph lines are first created, so a change after the first draw does
        /// not reach the existing pens.
        /// </summary>
        public Color GraphLineColor
        {
            get { return _graphLineColor; }
            set { _graphLineColor = value; }
        }

        public Color GraphBackColor
        {
            get { return _graphBackColor; }
            set { _graphBackColor = value; }
        }

        #endregion Setter and Getters

        #region Public Methods

        public void UpdateGraphs()
        {
            // The two updates are independent; each refills its own graph from the current scroll
            // bar position.
            UpdateGraphFreq();
            UpdateGraphIO();
        }

        #endregion public Methods

        #region Private methodes

        private void InitScrollBars()
        {
            if (_IOShape == null)
            {
                return;
            }

            // pick up first frequency for reference only
            ITwoAssociationArray IOFunction = _IOShape.FrequencySlices[0].IOFunction;

            // Adds LargeChange - 1 so the reachable range is exactly 0..last key, e.g. last key
            // 100 with LargeChange 10 gives Maximum 109.
            _scbInput.Maximum = (int)IOFunction[IOFunction.Count - 1].Key + (_scbInput.LargeChange - 1);
            _scbFreq.Maximum = _IOShape.FrequencySlices.Length - 1 + (_scbFreq.LargeChange - 1);

            // These setters move the scroll bars, which can raise ValueChanged and redraw the
            // graphs before OnLoad does.
            Frequency = ZalleRo.AppFramework.BusinessTypes.Frequency.IndexFromLinearValueInHz(1000);
            Input = 50;
        }

        private void UpdateGraphIO()
        {
            if (_IOShape == null)
            {
                return;
            }

            GraphLine line;

            // The line is built once; every later call reuses GraphLines[0].
            if (_graphIO.GraphLines.Count == 0)
            {
                line = new GraphLine();
                line.ColorPen = GraphLineColor;
                line.PenWidth = 2;
                line.DrawMode = GraphLine.DrawModeType.Line;
                line.TextLegend = "IO curve";

                _graphIO.GraphLines.Add(line);
            }

            line = _graphIO.GraphLines[0];
            // Cleared first so points from a previously shown slice do not stay mixed in.
            line.DataPoints.Clear();

            for (int i = 0; i < _IOShape.FrequencySlices[Frequency].IOFunction.Count; i++)
            {
                line.DataPoints.Add(
                    _IOShape.FrequencySlices[Frequency].IOFunction.Key[i],
                    _IOShape.FrequencySlices[Frequency].IOFunction.Value[i]);
            }

            // The caption is the slice's center frequency rounded to whole hertz.
            _graphIO.TextCaption = string.Format("{0} Hz ",
                Math.Round(_IOShape.FrequencySlices[Frequency].CenterFrequency, 0).ToString("0"));
            _graphIO.ColorBg = GraphBackColor;

            // The control background follows the surrounding panel so only the plot area uses
            // GraphBackColor.
            _graphIO.BackColor = _graphIO.Parent.BackColor;
        }

        private void UpdateGraphFreq()
        {
            if (_IOShape == null)
            {
                return;
            }

            GraphLine line;

            if (_graphFreq.GraphLines.Count == 0)
            {
                line = new GraphLine();
                line.ColorPen = GraphLineColor;
                line.PenWidth = 2;
                line.DrawMode = GraphLine.DrawModeType.Line;
                line.TextLegend = "Frequency curve";

                _graphFreq.GraphLines.Add(line);
            }

            line = _graphFreq.GraphLines[0];
            line.DataPoints.Clear();

            // Samples every slice's IO function at the current Input, giving one output value per
            // center frequency.
            for (int i = 0; i < _IOShape.FrequencySlices.Length; i++)
            {
                line.DataPoints.Add(
                    _IOShape.FrequencySlices[i].CenterFrequency,
                    _IOShape.FrequencySlices[i].IOFunction.ValueFromKey(Input));
            }

            _graphFreq.TextCaption = string.Format("{0} dB ",
                Input.ToString("0.0"));
            _graphFreq.ColorBg = GraphBackColor;

            // Uses the upper graph's parent color so both graphs share one surround color.
            _graphFreq.BackColor = _graphIO.Parent.BackColor;
        }

        #endregion private Methods

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load first, so FormIOShape_Load computes the splitter ratio
            // before the graphs are drawn.
            base.OnLoad(e);
            UpdateGraphs();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Component Designer generated code

        /// <summary>
        /// panel2 is added first so that, in dock order, panel1 and the splitter take their top
        /// space before the Fill panel takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._graphIO = new ZalleRo.AppPlatform.Gui.GraphControl();
            this._scbFreq = new System.Windows.Forms.VScrollBar();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this._graphFreq = new ZalleRo.AppPlatform.Gui.DiagnosticsControl();
            this._scbInput = new System.Windows.Forms.VScrollBar();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._graphIO);
            this.panel1.Controls.Add(this._scbFreq);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 312);
            this.panel1.TabIndex = 0;
            // 
            // _graphIO
            // 
            this._graphIO.BorderTop = 30;
            this._graphIO.ColorBorder = System.Drawing.Color.Transparent;
            this._graphIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graphIO.KeepAspectRatio = false;
            this._graphIO.LegendSelectEnabled = true;
            this._graphIO.Location = new System.Drawing.Point(16, 0);
            this._graphIO.MouseSelectControlKey = System.Windows.Forms.Keys.None;
            this._graphIO.MouseSelectEnabled = true;
            this._graphIO.Name = "_graphIO";
            this._graphIO.SelectedGraphLine = null;
            this._graphIO.Size = new System.Drawing.Size(344, 312);
            this._graphIO.TabIndex = 13;
            this._graphIO.TextCaption = null;
            this._graphIO.ToolTipFormat = "I={0}dB, O={1}dB";
            this._graphIO.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this._graphIO, 0, 130, false, 10, 1, 10, 0, "", "", "");
            this._graphIO.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this._graphIO, 0, 130, false, 10, 1, 20, 0, "", "", "");
            // 
            // _scbFreq
            // 
            this._scbFreq.Dock = System.Windows.Forms.DockStyle.Left;
            this._scbFreq.Location = new System.Drawing.Point(0, 0);
            this._scbFreq.Name = "_scbFreq";
            this._scbFreq.Size = new System.Drawing.Size(16, 312);
            this._scbFreq.TabIndex = 0;
            this._scbFreq.ValueChanged += new System.EventHandler(this._scbFreq_ValueChanged);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 312);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(360, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._graphFreq);
            this.panel2.Controls.Add(this._scbInput);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 315);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(360, 314);
            this.panel2.TabIndex = 2;
            // 
            // _graphFreq
            // 
            this._graphFreq.BorderTop = 30;
            this._graphFreq.ColorBorder = System.Drawing.Color.Transparent;
            this._graphFreq.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graphFreq.EarSideInt = -1;
            this._graphFreq.KeepAspectRatio = false;
            this._graphFreq.LegendSelectEnabled = true;
            this._graphFreq.Location = new System.Drawing.Point(16, 0);
            this._graphFreq.MouseSelectControlKey = System.Windows.Forms.Keys.None;
            this._graphFreq.MouseSelectEnabled = true;
            this._graphFreq.Name = "_graphFreq";
            this._graphFreq.ReadOnly = true;
            this._graphFreq.SelectedGraphLine = null;
            this._graphFreq.Size = new System.Drawing.Size(344, 314);
            this._graphFreq.TabIndex = 14;
            this._graphFreq.TextCaption = null;
            this._graphFreq.ToolTipFormat = "{0}Hz {1}dB";
            this._graphFreq.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this._graphFreq, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
            this._graphFreq.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this._graphFreq, 0, 130, false, 10, 5, 20, 0, "", "", "");
            // 
            // _scbInput
            // 
            this._scbInput.Dock = System.Windows.Forms.DockStyle.Left;
            this._scbInput.Location = new System.Drawing.Point(0, 0);
            this._scbInput.Name = "_scbInput";
            this._scbInput.Size = new System.Drawing.Size(16, 314);
            this._scbInput.TabIndex = 0;
            this._scbInput.ValueChanged += new System.EventHandler(this._scbInput_ValueChanged);
            // 
            // IOShapeControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "IOShapeControl";
            this.Size = new System.Drawing.Size(360, 629);
            this.Resize += new System.EventHandler(this.FormIOShape_Resize);
            this.Load += new System.EventHandler(this.FormIOShape_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #region Eventhandlers
        private void _scbFreq_ValueChanged(object sender, EventArgs e)
        {
            // Only the IO graph depends on the frequency index, so the frequency curve is left as
            // it is.
            UpdateGraphIO();
        }

        private void _scbInput_ValueChanged(object sender, EventArgs e)
        {
            // Only the frequency curve depends on the input level, so the IO graph is left as it
            // is.
            UpdateGraphFreq();
        }

        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            ComputeSplitterRatio();
        }

        private void FormIOShape_Load(object sender, System.EventArgs e)
        {
            ComputeSplitterRatio();
        }

        private void FormIOShape_Resize(object sender, System.EventArgs e)
        {
            // Restores the stored proportion, e.g. ratio 0.5 at height 629 gives 314.5, which
            // Math.Round's to-even rule makes 314.
            panel1.Height = (int)Math.Round(_splitterRatioY * ClientRectangle.Height);
        }
        #endregion Eventhandlers
    }
}
