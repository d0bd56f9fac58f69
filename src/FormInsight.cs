using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Insight;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Full-screen form hosting the Insight demo.
    /// </summary>
    public class FormInsight : Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        private InsightDemo insightDemo;

        private bool _initialized;

        private bool _isAutoScaling;


        /// <summary>
        /// initializes a new instance of the <see cref="FormInsight">FormInsight </see> class.
        /// </summary>
        public FormInsight(Side availableSides, IWorkflowContext context)
        {
            InitializeComponent();
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            // Covering the primary screen's bounds with no border and no control box makes the
            // window full-screen.
            DesktopBounds = Screen.PrimaryScreen.Bounds;

            // Removing before adding keeps at most one subscription from this instance, so a
            // handler is not invoked twice if this line runs again. The event is static, so the
            // subscription outlives this form until OnClosing removes it.
            InsightDemo.ErrorHandlerEvent -= ErrorHandler;
            InsightDemo.ErrorHandlerEvent += ErrorHandler;

            // The context is set before the demo is created so that construction and Initialize
            // can use it.
            InsightDemo.WorkflowContext = context;

            insightDemo = new InsightDemo();
            try
            {
                _initialized = insightDemo.Initialize(this, MainFrame.Instance, availableSides);
            }
            catch
            {
                // If initialization throws, the demo and the components are released before the
                // exception propagates, since no caller receives the form to dispose it.
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// handles errors which are represented by a <paramref name="result"/>
        /// </summary>
        /// <param name="result">the result of the requested operation</param>
        /// <param name="side">the side the result belongs to</param>
        private void ErrorHandler(BiResult result, Side side)
        {
            FittingTools.ShowResult(result, side, "Insight.ApplicationTitle");
        }

        /// <summary>
        /// Called when the form is loaded
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The font is set before the base load and the scaling, so scaling works from the GUI
            // font.
            Font = GuiTools.GetGuiFont();
            base.OnLoad(e);
            ApplyAutoScaling();
        }

        /// <summary>
        /// Gets a value indicating whether the demo was initialized
        /// </summary>
        public bool Initialized
        {
            get { return _initialized; }
        }

        /// <summary>
        /// Apply auto scaling to all controls of form
        /// </summary>
        protected void ApplyAutoScaling()
        {
            try
            {
                _isAutoScaling = true;
                ScalableUserControl.ApplyAutoScaling(this);
            }
            finally
            {
                // Resetting in finally keeps later scale calls rejected even if scaling throws.
                _isAutoScaling = false;
            }
        }

        /// <summary>
        /// Overloded Scale method.
        /// </summary>
        /// <param name="factor"></param>
        /// <param name="specified"></param>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The flag is set only while ApplyAutoScaling runs, so only that path scales the form
            // and then each direct child by the same factor.
            if (_isAutoScaling)
            {
                // Sonderbehandlung für DefaultForm-abgeleitete Forms
                base.ScaleControl(factor, specified);

                // scale children controls
                foreach (Control c in Controls)
                {
                    c.Scale(factor);
                }
            }
            else
            {
                if (DesignMode)  // VS7 BugReport #98: https://partners.microsoft.com/BugRepV5/BugInfo.aspx?BugID=104238
                {
                    base.ScaleControl(factor, specified);
                }
                else // should not happen
                {
                    // Scaling is only expected through ApplyAutoScaling or the designer; any other
                    // runtime call is rejected rather than scaling the controls a second time.
                    throw new Exception("Invalid scaling call.");
                }
            }
        }

        /// <summary> 
        /// Overridded with scale functionality to do this by our own. 
        /// </summary>
        protected override bool ScaleChildren
        {
            // Returning false stops the framework from scaling children, because ScaleControl
            // scales them itself while auto scaling.
            get
            {
                // Suppress child control scale by VS.NET. 
                return false;
            }
        }

        /// <summary>
        /// dispose managed and unmanaged ressources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (insightDemo != null)
                {
                    insightDemo.Dispose();
                }



                if (components != null)
                {
                    components.Dispose();
                }
            }


            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// initialize the components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInsight));
            this.SuspendLayout();
            // 
            // FormInsight
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(964, 666);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormInsight";
            this.ShowInTaskbar = false;
            this.Text = "FormInsight";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// unsubscribes from the demo's error event on closing the window
        /// </summary>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            InsightDemo.ErrorHandlerEvent -= ErrorHandler;

            base.OnClosing(e);
        }
    }
}
