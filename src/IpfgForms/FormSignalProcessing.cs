/*
 * Shows the response curves of the selected program on each fitting side and lets the user pick
 * one signal processing strategy for all programs. Construction registers the binaural curve
 * display, draws the curves and fills the strategy combo box. Reloading redraws the curves and
 * rebuilds the combo. Choosing a strategy applies it to every program inside an UpdateProgramAll
 * command and redraws the curves, and closing unregisters the display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgForms.ProgramManager;

namespace ZalleRo.FittingApp.Fentanix.IpfgForms
{
#pragma warning disable 1591
    public class FormSignalProcessing : FormBase
   {
        private System.ComponentModel.IContainer components;
        private TableControl tbl_Main;
        private RowControl row_Graphs;
        private RowControl row_SP;
        private ColumnControl col_Graphs;
        private ColumnControl col_SP;
        private CaptionPanel pnl_SignalProcessing;
        private ZalleRo.AppPlatform.Gui.Label lbl_SignalProcessing;
        private AllFittingStrategyComboControl allFittingStrategyComboControl1;

        /// <summary>
        /// Creates and initializes the form.
        /// </summary>
        public FormSignalProcessing()
        {
            // The two init calls use controls that InitializeComponent creates, so it must run
            // first.
            InitializeComponent();
            InitDisplayType();
            InitSignalProcessingComboBox();
        }

        /// <summary>
        /// Refreshes the Form.
        /// </summary>
        private void RefreshForm()
        {
            UpdateCurveDisplay();

            // Detached because InitSignalProcessingComboBox attaches the handler again; without
            // this each reload would add a subscription, and one selection would apply the
            // strategy several times.
            allFittingStrategyComboControl1.comboBox.SelectedIndexChanged -= new EventHandler(comboBox_SelectedIndexChanged);
            InitSignalProcessingComboBox();
        }

        /// <summary>
        /// Initializes the SignalProcessing ComboBox.
        /// </summary>
        private void InitSignalProcessingComboBox()
        {
            allFittingStrategyComboControl1.InitOverAllFittingStrategy(false);
            foreach (ListEntry le in allFittingStrategyComboControl1.comboBox.Items)
            {
                // Key becomes the localized string looked up under "Text." plus the entry's text;
                // an entry whose text is X gets the string for "Text.X".
                le.Key = GuiStrings.GetString("Text." + le.ToString());
            }
            // Attached only after the items are filled, so filling the combo cannot trigger a
            // strategy change.
            allFittingStrategyComboControl1.comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
        }

        #region Display type

        /// <summary>
        /// Initializes the display type.
        /// </summary>
        private void InitDisplayType()
        {
            // Registers for the Responses display type; OnClosing holds the matching Unregister.
            _curveDisplay = binauralCurveDisplay.Register(DisplayType.Responses);
            UpdateCurveDisplay();
            binauralCurveDisplay.ShowGraphs(FittingTools.FittingSides);
            binauralCurveDisplay.CurveDisplayToolBar.ShowDisplayTypeBox(false);
        }


        /// <summary>
        /// Updates the curve display.
        /// </summary>
        private void UpdateCurveDisplay()
        {
            CurveDisplayControl[] curve = binauralCurveDisplay.CurveDisplay;

            foreach (Side side in FittingTools.FittingSides)
            {
                // (int)side indexes CurveDisplay, so each fitting side's value must be a valid
                // index. The program is set before UpdateResponse and UpdateCurves so both work on
                // the selected program.
                curve[(int)side].Program = FittingTools.GetSelectedProgram(side);
                curve[(int)side].UpdateResponse();
                curve[(int)side].UpdateCurves();
            }
        }
        #endregion

        #region Curve display

           /// <summary>
           /// Holds the array returned by Register in InitDisplayType.
           /// </summary>
           private CurveDisplayControl[] _curveDisplay;
      private BinauralCurveDisplay binauralCurveDisplay;

        #endregion

        #region EventHandlers

        /// <summary>
        /// OnSelectedIndexchanged listener for comboBox_SignalProcessing.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event args.</param>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // select new fitting strategy
            if (FittingUtils.CurrentPatient.ProgramManagerNode != null)
            {
                // The strategy change runs inside an UpdateProgramAll command for both sides,
                // which ends when the caller is disposed. With no ProgramManagerNode the selection
                // is ignored.
                using (ICommandCaller caller = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.UpdateProgramAll, Side.Both, false))
                {
                    ListEntry selectedEntry = (ListEntry)allFittingStrategyComboControl1.comboBox.SelectedItem;
                    // The entry's Value must be a FittingStrategyType, or this cast throws.
                    FittingStrategyType newFittingStrategy = (FittingStrategyType)selectedEntry.Value;
                    FittingUtils.CurrentPatient.ProgramManagerNode.SetFittingStrategy(ProgramSelectorID.All, newFittingStrategy);
                    FittingUtils.CurrentPatient.ProgramManagerNode.ApplyChanges();
                    // Redrawn after ApplyChanges and still inside the command, so the curves show
                    // the new strategy.
                    UpdateCurveDisplay();
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Updating curves are only recalculated, when properties are changed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnUpdatingData(UpdateEventArgs e)
        {
            base.OnUpdatingData(e);

            // Recalculated is set only when CanLogCommand is true; otherwise it keeps the value
            // base.OnUpdatingData left.
            if (CommonData.CanLogCommand)
            {
                e.Recalculated = FittingTools.QueryRecalculate();
            }
        }

      protected override void OnReloading(EventArgs e)
      {
         base.OnReloading(e);
         // Redraws the curves and rebuilds the strategy list after the base class has handled the
         // reload.
         RefreshForm();
      }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            binauralCurveDisplay.Unregister();
        } 
      #endregion

      /// <summary>
      /// Releases the unmanaged resources used by the form and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing">True to release both managed and unmanaged resources; False to release only unmanaged resources.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null) 
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
        this.tbl_Main = new ZalleRo.AppPlatform.Gui.TableControl();
        this.row_Graphs = new ZalleRo.AppPlatform.Gui.RowControl();
        this.col_Graphs = new ZalleRo.AppPlatform.Gui.ColumnControl();
        this.row_SP = new ZalleRo.AppPlatform.Gui.RowControl();
        this.col_SP = new ZalleRo.AppPlatform.Gui.ColumnControl();
        this.pnl_SignalProcessing = new ZalleRo.AppPlatform.Gui.CaptionPanel();
        this.lbl_SignalProcessing = new ZalleRo.AppPlatform.Gui.Label();
        this.binauralCurveDisplay = new ZalleRo.FittingApp.Fentanix.BinauralCurveDisplay();
        this.allFittingStrategyComboControl1 = new ZalleRo.FittingApp.Fentanix.IpfgForms.ProgramManager.AllFittingStrategyComboControl();
        this.tbl_Main.SuspendLayout();
        this.row_Graphs.SuspendLayout();
        this.col_Graphs.SuspendLayout();
        this.row_SP.SuspendLayout();
        this.col_SP.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnl_SignalProcessing)).BeginInit();
        this.pnl_SignalProcessing.SuspendLayout();
        this.SuspendLayout();
        // 
        // tbl_Main
        // 
        this.tbl_Main.Controls.Add(this.row_Graphs);
        this.tbl_Main.Controls.Add(this.row_SP);
        this.tbl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tbl_Main.Location = new System.Drawing.Point(0, 0);
        this.tbl_Main.Name = "tbl_Main";
        this.tbl_Main.Rows.Add(this.row_Graphs);
        this.tbl_Main.Rows.Add(this.row_SP);
        this.tbl_Main.Size = new System.Drawing.Size(880, 587);
        this.tbl_Main.TabIndex = 0;
        // 
        // row_Graphs
        // 
        this.row_Graphs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.row_Graphs.Columns.Add(this.col_Graphs);
        this.row_Graphs.Controls.Add(this.col_Graphs);
        this.row_Graphs.Location = new System.Drawing.Point(0, 0);
        this.row_Graphs.Name = "row_Graphs";
        this.row_Graphs.Size = new System.Drawing.Size(880, 352);
        this.row_Graphs.TabIndex = 0;
        // 
        // col_Graphs
        // 
        this.col_Graphs.Controls.Add(this.binauralCurveDisplay);
        this.col_Graphs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.col_Graphs.Location = new System.Drawing.Point(0, 0);
        this.col_Graphs.Name = "col_Graphs";
        this.col_Graphs.Size = new System.Drawing.Size(880, 352);
        this.col_Graphs.TabIndex = 0;
        // 
        // row_SP
        // 
        this.row_SP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.row_SP.Columns.Add(this.col_SP);
        this.row_SP.Controls.Add(this.col_SP);
        this.row_SP.HeightPercent = 40;
        this.row_SP.HeightTypeInt = 1;
        this.row_SP.Location = new System.Drawing.Point(0, 352);
        this.row_SP.Name = "row_SP";
        this.row_SP.Size = new System.Drawing.Size(880, 235);
        this.row_SP.TabIndex = 1;
        // 
        // col_SP
        // 
        this.col_SP.Controls.Add(this.pnl_SignalProcessing);
        this.col_SP.Dock = System.Windows.Forms.DockStyle.Fill;
        this.col_SP.Location = new System.Drawing.Point(0, 0);
        this.col_SP.Name = "col_SP";
        this.col_SP.Size = new System.Drawing.Size(880, 235);
        this.col_SP.TabIndex = 0;
        // 
        // pnl_SignalProcessing
        // 
        this.pnl_SignalProcessing.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.pnl_SignalProcessing.ButtonImage = null;
        this.pnl_SignalProcessing.CaptionInflateSize = new System.Drawing.Size(2, 2);
        this.pnl_SignalProcessing.Controls.Add(this.allFittingStrategyComboControl1);
        this.pnl_SignalProcessing.Controls.Add(this.lbl_SignalProcessing);
        this.pnl_SignalProcessing.Location = new System.Drawing.Point(341, 60);
        this.pnl_SignalProcessing.Name = "pnl_SignalProcessing";
        this.pnl_SignalProcessing.Size = new System.Drawing.Size(275, 116);
        this.pnl_SignalProcessing.TabIndex = 0;
        this.pnl_SignalProcessing.Text = "Select";
        this.pnl_SignalProcessing.TextAlign = System.Drawing.ContentAlignment.TopLeft;
        this.pnl_SignalProcessing.TextHeight = 20;
        // 
        // lbl_SignalProcessing
        // 
        this.lbl_SignalProcessing.AutoSize = true;
        this.lbl_SignalProcessing.Image = null;
        this.lbl_SignalProcessing.Location = new System.Drawing.Point(31, 51);
        this.lbl_SignalProcessing.Name = "lbl_SignalProcessing";
        this.lbl_SignalProcessing.Size = new System.Drawing.Size(147, 14);
        this.lbl_SignalProcessing.TabIndex = 2;
        this.lbl_SignalProcessing.Text = "Signal Processing Strategy:";
        // 
        // binauralCurveDisplay
        // 
        this.binauralCurveDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
        this.binauralCurveDisplay.Location = new System.Drawing.Point(0, 0);
        this.binauralCurveDisplay.Name = "binauralCurveDisplay";
        this.binauralCurveDisplay.Size = new System.Drawing.Size(880, 352);
        this.binauralCurveDisplay.TabIndex = 1;
        // 
        // allFittingStrategyComboControl1
        // 
        this.allFittingStrategyComboControl1.Location = new System.Drawing.Point(34, 68);
        this.allFittingStrategyComboControl1.Name = "allFittingStrategyComboControl1";
        this.allFittingStrategyComboControl1.Size = new System.Drawing.Size(197, 23);
        this.allFittingStrategyComboControl1.TabIndex = 3;
        // 
        // FormSignalProcessing
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tbl_Main);
        this.Name = "FormSignalProcessing";
        this.Size = new System.Drawing.Size(880, 587);
        this.tbl_Main.ResumeLayout(false);
        this.row_Graphs.ResumeLayout(false);
        this.col_Graphs.ResumeLayout(false);
        this.row_SP.ResumeLayout(false);
        this.col_SP.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnl_SignalProcessing)).EndInit();
        this.pnl_SignalProcessing.ResumeLayout(false);
        this.pnl_SignalProcessing.PerformLayout();
        this.ResumeLayout(false);
      }
      #endregion
    }
#pragma warning restore 1591
}
