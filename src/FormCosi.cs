/*
 * Shows and edits one COSI session of the current patient's assessment as five situation rows,
 * with dates, notes and clear buttons. The constructor loads the session's first entry, pads it to
 * five situations and binds one situation to each row. InitCosi copies the session into the
 * controls. UpdateCosi writes the controls back and calls assessment.Update. Row edits, notes
 * focus loss, date changes, clear buttons and the host's OnUpdatingData all save through
 * UpdateCosi. Closing detaches the handlers and logs which dates changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Resources;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppPlatform.Assessment;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Summary description for FormCosi.
    /// </summary>
    [EventsCaptureFiltering(ExtProviders = true)]
    public class FormCosi : FormBase
    {
        /// <summary>
        /// Sound type written into every situation by buttonClearQuestions_Click.
        /// </summary>
        private const string UndefinedSoundType = "Undefined";

        /// <summary>
        /// Caption panel that also draws a list of answer captions as vertical text along its
        /// bottom edge, one column per answer. panelChange and panelAbility each get five answers
        /// from the FormCosi constructor.
        /// </summary>
        protected class CaptionPanel : ZalleRo.AppPlatform.Gui.CaptionPanel
        {
            #region Members/Properties------------------------------------------

            /// <summary>
            /// Null until Answers is set. OnPaint then draws nothing beyond the base panel.
            /// </summary>
            private string[] answers;

            /// <summary>
            /// set answers
            /// </summary>
            public string[] Answers
            {
                set { answers = value; }
            }

            /// <summary>
            /// These three pixel distances are rescaled in place by ScaleControl, so they always
            /// hold values for the current scaling.
            /// </summary>
            private int leftPadding = 16;           // distance from left for answer labels
            private int bottomPadding = 10;         // distance from bottom for answer labels
            private int gapLabel = 32;              // distance between two labels

            #endregion Members/Properties---------------------------------------
            #region Constructors-------------------------------------------------

            #endregion Constructors----------------------------------------------
            #region Methods------------------------------------------------------

            /// <summary>
            /// RoatedText Helper
            /// </summary>
            /// <param name="g"></param>
            /// <param name="text"></param>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <param name="angle"></param>
            private void DrawRotatedText(Graphics g, string text, int x, int y, int angle)
            {
                // Moves the origin to (x, y) and then rotates, so the text starts at that point
                // and runs in the rotated direction.
                g.TranslateTransform(x, y);
                g.RotateTransform(angle);

                // Disabled panels draw their answers in silver instead of the system text colour.
                if (Enabled)
                    g.DrawString(text, Font, System.Drawing.SystemBrushes.ControlText, 0, 0);
                else
                    using (SolidBrush brush = new SolidBrush(Color.Silver))
                    {
                        g.DrawString(text, Font, brush, 0, 0);
                    }

                // Resets to the identity transform so the next call does not compose its
                // translation and rotation with this one.
                g.ResetTransform();
            }

            /// <summary>
            /// draw rotated text
            /// </summary>
            /// <param name="e"></param>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);

                // With the default paddings, five answers start at x = 16, 48, 80, 112 and 144.
                // Each starts bottomPadding above the bottom and, rotated by -90 degrees, reads
                // upward.
                int curX = leftPadding;
                if (answers != null)
                {
                    foreach (string answer in answers)
                    {
                        DrawRotatedText(e.Graphics, answer, curX, Height - bottomPadding, -90);
                        curX += gapLabel;
                    }
                }
            }

            /// <summary>
            /// scale control
            /// </summary>
            /// <param name="factor"></param>
            /// <param name="specified"></param>
            protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            {
                base.ScaleControl(factor, specified);
                // Width factors scale the horizontal distances and the height factor scales
                // bottomPadding. Math.Round rounds halves to even. With factor (1.5, 1.25), 16
                // becomes 24, 32 becomes 48, and 10 gives 12.5, which becomes 12.
                float fw = factor.Width;
                float fh = factor.Height;

                leftPadding = (int)Math.Round(leftPadding * fw);
                bottomPadding = (int)Math.Round(bottomPadding * fh);
                gapLabel = (int)Math.Round(gapLabel * fw);
            }
            #endregion Methods---------------------------------------------------
        }

        /// <summary>
        /// Number of rows. Sessions are padded to this many situations, and FormCosi_Resize divides
        /// the row area by it.
        /// </summary>
        private const int maxSituations = 5;
        private IAssessment assessment;
        private ISession cosiSession;
        private CosiRowControl cosiRowControl1;
        private CosiRowControl cosiRowControl2;
        protected CaptionPanel panelChange;
        protected CaptionPanel panelAbility;
        protected CosiRowControl[] cosiRows;
        private ZalleRo.AppPlatform.Gui.Label label3;
        private ZalleRo.AppPlatform.Gui.Label label4;
        private CosiRowControl cosiRowControl3;
        private CosiRowControl cosiRowControl4;
        private CosiRowControl cosiRowControl5;
        private ZalleRo.AppPlatform.Gui.Label label8;
        private ZalleRo.AppPlatform.Gui.Label label9;
        private ZalleRo.AppPlatform.Gui.Label label10;
        private ZalleRo.AppPlatform.Gui.DateTimePicker dateTimeEstabished;
        protected internal ZalleRo.AppPlatform.Gui.DateTimePicker dateTimeAssessed;
        private ZalleRo.AppPlatform.Gui.Panel panelClearQuestions;
        private ZalleRo.AppPlatform.Gui.Panel panelClearAnswers;
        private ZalleRo.AppPlatform.Gui.Panel panelNotes;
        private ZalleRo.AppPlatform.Gui.TextBox textBoxNotes;
        private ZalleRo.AppPlatform.Gui.Label label13;
        private ZalleRo.AppPlatform.Gui.GroupBox panelMain;
        protected ZalleRo.AppPlatform.Gui.Button buttonClearQuestions;
        protected ZalleRo.AppPlatform.Gui.Button buttonClearAnswers;
        /// <summary>
        /// Row that last raised SituationActive. OnSelectedSceneChanged acts only on this row.
        /// </summary>
        private CosiRowControl currentCosiRow;
        private CaptionPanel captionPanel1;
        private CaptionPanel captionPanel2;
        private CaptionPanel captionPanel3;
        private FALogExtenderProvider faLogExtenderProvider1;
        private System.ComponentModel.Container components;
        /// <summary>
        /// These flags are set only by the picker ValueChanged handlers. The assessed flag gates
        /// saving the assessed time, and both flags decide what OnClosing logs.
        /// </summary>
        private bool _dateTimeEstabishedChanged;
        private bool _dateTimeAssessedChanged;

        #region Constructors --------------------------------------------

        public FormCosi()
        {
            InitializeComponent();
            panelChange.Answers = new string[]
                                      {
                                          GuiStrings.GetString("Assessment.COSI.DegreeChange.Worse"), 
                                          GuiStrings.GetString("Assessment.COSI.DegreeChange.NoDifference"),
                                          GuiStrings.GetString("Assessment.COSI.DegreeChange.SlightlyBetter"),
                                          GuiStrings.GetString("Assessment.COSI.DegreeChange.Better"),
                                          GuiStrings.GetString("Assessment.COSI.DegreeChange.MuchBetter")
                                      };
            panelAbility.Answers = new string[]
                                       {
                                           GuiStrings.GetString("Assessment.COSI.FinalAbility.HardlyEver"),
                                           GuiStrings.GetString("Assessment.COSI.FinalAbility.Occasionally"),
                                           GuiStrings.GetString("Assessment.COSI.FinalAbility.HalfTheTime"),
                                           GuiStrings.GetString("Assessment.COSI.FinalAbility.MostOfTheTime"),
                                           GuiStrings.GetString("Assessment.COSI.FinalAbility.AlmostAlways")
                                       };
            panelChange.Text = GuiStrings.GetString("Assessment.COSI.DegreeOfChange");
            panelAbility.Text = GuiStrings.GetString("Assessment.COSI.FinalAbility");
            label4.Text = GuiStrings.GetString("Assessment.COSI.FinalAbility.Label");
            label3.Text = GuiStrings.GetString("Assessment.COSI.DegreeOfChange.Label");

            // Without a component manager there is no patient data. cosiRows stays null, which
            // FormCosi_Resize checks.
            if (CommonData.ComponentManager == null)
            {
                // Design mode
                return;
            }

            #region initialize situations --------------------------------

            assessment = FittingUtils.CurrentPatient.GetAssessment();
            // Only the first session is edited. The loop below creates situations until the
            // session has maxSituations of them, and creates none if it already has that many.
            cosiSession = assessment.COSI.GetSessions()[0];

            ISituation[] situations = cosiSession.GetSituations();
            for (int i = situations.Length; i < maxSituations; i++)
                cosiSession.CreateSituation();

            // store references to all CosiRowControls
            cosiRows = new CosiRowControl[]
                           {
                               cosiRowControl1, cosiRowControl2, cosiRowControl3, cosiRowControl4, cosiRowControl5
                           };

            #endregion situations ----------------------------------------

            // InitializeComponent already attached these handlers. They are detached while
            // InitCosi fills the pickers, so loading does not set the change flags or save. They
            // are reattached afterwards.
            dateTimeAssessed.ValueChanged -= new EventHandler(dateTimeAssessed_ValueChanged);
            dateTimeEstabished.ValueChanged -= new EventHandler(dateTimeEstabished_ValueChanged);
            buttonClearQuestions.Click -= new EventHandler(buttonClearQuestions_Click);
            buttonClearAnswers.Click -= new EventHandler(buttonClearAnswers_Click);

            // setup soundtype combobox
            foreach (CosiRowControl rc in cosiRows)
            {
                // Each row gets its own listing, so the catalog is queried once per row.
                rc.InitSoundTypeListing(GetSoundTypeListing());
            }

            InitCosi();

            dateTimeAssessed.ValueChanged += new EventHandler(dateTimeAssessed_ValueChanged);
            dateTimeEstabished.ValueChanged += new EventHandler(dateTimeEstabished_ValueChanged);
            buttonClearQuestions.Click += new EventHandler(buttonClearQuestions_Click);
            buttonClearAnswers.Click += new EventHandler(buttonClearAnswers_Click);

            foreach (CosiRowControl rc in cosiRows)
            {
                // Row events are attached only after InitCosi, so binding situations does not
                // trigger saves. OnClosing detaches them.
                rc.SituationActive += new EventHandler(OnCOSIRowControlActivated);
                rc.CosiDataChanged += new EventHandler(OnCOSIRowControlDataUpdated);
            }
            // The scene selector may not exist. OnClosing detaches this handler with the same null
            // check.
            if (SceneSelector != null)
                SceneSelector.SelectedSceneNameChanged += new EventHandler(OnSelectedSceneChanged);

            // initialize buttons
            buttonClearAnswers.Enabled = false;
            panelChange.Enabled = false;
            panelAbility.Enabled = false;
            
        }

        #endregion Constructors -----------------------------------------
        #region Methods -------------------------------------------------
        /// <summary>
        /// Init data
        /// </summary>
        private void InitCosi()
        {
            // Also called after clearing questions to reload the rows from the saved session. It
            // expects at most five situations, one per row.
            textBoxNotes.Text = cosiSession.Notes;

            dateTimeEstabished.Value = cosiSession.EstablishedTime;
            // The assessed picker is filled and shown only when the session has an assessed time.
            // Otherwise its visibility is left as the designer set it.
            if (cosiSession.OutcomeAssessedTime != DateTime.MinValue)
            {
                dateTimeAssessed.Value = cosiSession.OutcomeAssessedTime;
                dateTimeAssessed.Visible = true;
            }

            ISituation[] situations = cosiSession.GetSituations();
            for (int i = 0; i < situations.Length; i++)
            {
                cosiRows[i].Situation = situations[i];
                // SetupComplete follows setting the situation, and the enable flags come after
                // both. This puts every row into question-editing mode.
                cosiRows[i].SetupComplete();
                cosiRows[i].AnswersEnabled = false;
                cosiRows[i].QuestionsEnabled = true;
            }
        }

        /// <summary>
        /// Saves the form's state into the session and then commits it through assessment.Update.
        /// Every edit handler and OnUpdatingData ends up here.
        /// </summary>
        private void UpdateCosi()
        {
            ISituation[] situations = cosiSession.GetSituations();
            for (int i = 0; i < situations.Length; i++)
            {
                // Copies each row's situation into the matching slot of the array returned by
                // GetSituations.
                situations[i] = cosiRows[i].Situation;
            }

            // update COSI timestamp
            cosiSession.EstablishedTime = dateTimeEstabished.Value;
            // The assessed time is written only if the user changed the picker and the session
            // already had an assessed time. The picker therefore never gives an assessed time to a
            // session that lacked one.
            if (_dateTimeAssessedChanged && cosiSession.OutcomeAssessedTime != DateTime.MinValue)
                cosiSession.OutcomeAssessedTime = dateTimeAssessed.Value;

            // update notes
            cosiSession.Notes = textBoxNotes.Text;

            assessment.Update(ZalleRo.AppPlatform.Assessment.Type.Assessment);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnUpdatingData(UpdateEventArgs e)
        {
            base.OnUpdatingData(e);

            // The host's data update saves only when CommonData.CanLogCommand is true.
            if (CommonData.CanLogCommand)
            {
                UpdateCosi();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (SceneSelector != null)
                SceneSelector.SelectedSceneNameChanged -= new EventHandler(OnSelectedSceneChanged);

            textBoxNotes.Leave -= new EventHandler(textBoxNotes_Leave);

            // Focus is moved out of each row while its handlers are still attached. Only then are
            // SituationActive and CosiDataChanged detached.
            for (int i = 0; i < cosiRows.Length; i++)
            {
                RemoveFocusFromChildControl(cosiRows[i]);
                cosiRows[i].SituationActive -= new EventHandler(OnCOSIRowControlActivated);
                cosiRows[i].CosiDataChanged -= new EventHandler(OnCOSIRowControlDataUpdated);
            }

            #region Log only time change

            // Logging failures are swallowed so they cannot stop the form from closing. Only dates
            // whose pickers raised ValueChanged after construction are logged.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    if (_dateTimeEstabishedChanged)
                    {
                        FALogHelper.TraceCommand(TraceAction.COSIChanged, this,
                                                 new TraceParam("DateTimeEstabished",
                                                                dateTimeEstabished.Value.ToShortDateString()));
                    }
                    if (_dateTimeAssessedChanged)
                    {
                        FALogHelper.TraceCommand(TraceAction.COSIChanged, this,
                                                 new TraceParam("DateTimeAssessed",
                                                                dateTimeAssessed.Value.ToShortDateString()));
                    }
                }
            }
            catch
            {
                // Do not throw any exception.
            }

            #endregion End: Log only time change

        }

        /// <summary>
        /// Returns true if the tree structure with root node 'parent' contains a control, and a focus was set to remove focus from the control
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        private bool RemoveFocusFromChildControl(Control parent)
        {
            // Depth-first search that stops at the first focused control. Focus moves to that
            // control's direct container, not to the root passed in. If nothing in the tree is
            // focused, it returns false and focus is unchanged.
            if (parent == null)
                return false;

            foreach (Control c in parent.Controls)
            {
                if (c.Focused)
                {
                    parent.Focus();
                    return true;
                }
                if (RemoveFocusFromChildControl(c))
                    return true;
            }

            return false;
        }

        protected ISession CosiSession
        {
            get { return cosiSession; }
        }
        #endregion Methods ----------------------------------------------
        #region Callbacks -----------------------------------------------
        #region InitializeComponent Callbacks

        #endregion InitializeComponent Callbacks
        #region Form Callbacks

        #endregion Form Callbacks
        #region Custom Callbacks

        #endregion Custom Callbacks
        #endregion Callbacks --------------------------------------------

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCosi));
            this.cosiRowControl1 = new ZalleRo.FittingApp.Fentanix.CosiRowControl();
            this.cosiRowControl2 = new ZalleRo.FittingApp.Fentanix.CosiRowControl();
            this.panelChange = new ZalleRo.FittingApp.Fentanix.FormCosi.CaptionPanel();
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.panelAbility = new ZalleRo.FittingApp.Fentanix.FormCosi.CaptionPanel();
            this.label4 = new ZalleRo.AppPlatform.Gui.Label();
            this.cosiRowControl3 = new ZalleRo.FittingApp.Fentanix.CosiRowControl();
            this.cosiRowControl4 = new ZalleRo.FittingApp.Fentanix.CosiRowControl();
            this.cosiRowControl5 = new ZalleRo.FittingApp.Fentanix.CosiRowControl();
            this.label8 = new ZalleRo.AppPlatform.Gui.Label();
            this.label9 = new ZalleRo.AppPlatform.Gui.Label();
            this.panelMain = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.dateTimeAssessed = new ZalleRo.AppPlatform.Gui.DateTimePicker();
            this.dateTimeEstabished = new ZalleRo.AppPlatform.Gui.DateTimePicker();
            this.label10 = new ZalleRo.AppPlatform.Gui.Label();
            this.panelClearQuestions = new ZalleRo.AppPlatform.Gui.Panel();
            this.buttonClearQuestions = new ZalleRo.AppPlatform.Gui.Button();
            this.panelClearAnswers = new ZalleRo.AppPlatform.Gui.Panel();
            this.buttonClearAnswers = new ZalleRo.AppPlatform.Gui.Button();
            this.panelNotes = new ZalleRo.AppPlatform.Gui.Panel();
            this.label13 = new ZalleRo.AppPlatform.Gui.Label();
            this.textBoxNotes = new ZalleRo.AppPlatform.Gui.TextBox();
            this.captionPanel1 = new ZalleRo.FittingApp.Fentanix.FormCosi.CaptionPanel();
            this.captionPanel2 = new ZalleRo.FittingApp.Fentanix.FormCosi.CaptionPanel();
            this.captionPanel3 = new ZalleRo.FittingApp.Fentanix.FormCosi.CaptionPanel();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            ((System.ComponentModel.ISupportInitialize)(this.panelChange)).BeginInit();
            this.panelChange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAbility)).BeginInit();
            this.panelAbility.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeAssessed)).BeginInit();
            this.dateTimeAssessed.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeEstabished)).BeginInit();
            this.dateTimeEstabished.Properties.BeginInit();
            this.panelClearQuestions.SuspendLayout();
            this.panelClearAnswers.SuspendLayout();
            this.panelNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel3)).BeginInit();
            this.SuspendLayout();
            // 
            // cosiRowControl1
            // 
            resources.ApplyResources(this.cosiRowControl1, "cosiRowControl1");
            this.cosiRowControl1.AnswersEnabled = true;
            this.cosiRowControl1.BorderColor = System.Drawing.Color.DarkGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.cosiRowControl1, null);
            this.cosiRowControl1.Name = "cosiRowControl1";
            this.cosiRowControl1.QuestionsEnabled = true;
            // 
            // cosiRowControl2
            // 
            resources.ApplyResources(this.cosiRowControl2, "cosiRowControl2");
            this.cosiRowControl2.AnswersEnabled = true;
            this.cosiRowControl2.BorderColor = System.Drawing.Color.DarkGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.cosiRowControl2, null);
            this.cosiRowControl2.Name = "cosiRowControl2";
            this.cosiRowControl2.QuestionsEnabled = true;
            // 
            // panelChange
            // 
            resources.ApplyResources(this.panelChange, "panelChange");
            this.panelChange.BackColor = System.Drawing.Color.Transparent;
            this.panelChange.ButtonImage = null;
            this.panelChange.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelChange.Controls.Add(this.label3);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelChange, null);
            this.panelChange.Name = "panelChange";
            this.panelChange.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Right;
            this.panelChange.TextFontStyle = System.Drawing.FontStyle.Regular;
            this.panelChange.TextHeight = 20;
            this.panelChange.Paint += new System.Windows.Forms.PaintEventHandler(this.captionPanel_Paint);
            // 
            // label3
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label3, null);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelAbility
            // 
            resources.ApplyResources(this.panelAbility, "panelAbility");
            this.panelAbility.BackColor = System.Drawing.Color.Transparent;
            this.panelAbility.ButtonImage = null;
            this.panelAbility.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelAbility.Controls.Add(this.label4);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelAbility, null);
            this.panelAbility.Name = "panelAbility";
            this.panelAbility.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Left;
            this.panelAbility.TextFontStyle = System.Drawing.FontStyle.Regular;
            this.panelAbility.TextHeight = 20;
            this.panelAbility.Paint += new System.Windows.Forms.PaintEventHandler(this.captionPanel_Paint);
            // 
            // label4
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label4, null);
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cosiRowControl3
            // 
            resources.ApplyResources(this.cosiRowControl3, "cosiRowControl3");
            this.cosiRowControl3.AnswersEnabled = true;
            this.cosiRowControl3.BorderColor = System.Drawing.Color.DarkGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.cosiRowControl3, null);
            this.cosiRowControl3.Name = "cosiRowControl3";
            this.cosiRowControl3.QuestionsEnabled = true;
            // 
            // cosiRowControl4
            // 
            resources.ApplyResources(this.cosiRowControl4, "cosiRowControl4");
            this.cosiRowControl4.AnswersEnabled = true;
            this.cosiRowControl4.BorderColor = System.Drawing.Color.DarkGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.cosiRowControl4, null);
            this.cosiRowControl4.Name = "cosiRowControl4";
            this.cosiRowControl4.QuestionsEnabled = true;
            // 
            // cosiRowControl5
            // 
            resources.ApplyResources(this.cosiRowControl5, "cosiRowControl5");
            this.cosiRowControl5.AnswersEnabled = true;
            this.cosiRowControl5.BorderColor = System.Drawing.Color.DarkGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.cosiRowControl5, null);
            this.cosiRowControl5.Name = "cosiRowControl5";
            this.cosiRowControl5.QuestionsEnabled = true;
            // 
            // label8
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label8, null);
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label9, null);
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BorderColor = System.Drawing.Color.DarkGray;
            this.panelMain.BorderSize = 1;
            this.panelMain.Controls.Add(this.dateTimeAssessed);
            this.panelMain.Controls.Add(this.dateTimeEstabished);
            this.panelMain.Controls.Add(this.label9);
            this.panelMain.Controls.Add(this.label8);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelMain, null);
            this.panelMain.Name = "panelMain";
            this.panelMain.TabStop = false;
            this.panelMain.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // dateTimeAssessed
            // 
            resources.ApplyResources(this.dateTimeAssessed, "dateTimeAssessed");
            this.dateTimeAssessed.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.dateTimeAssessed, "Outcome Assessed");
            this.dateTimeAssessed.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeAssessed.MaxDate = new System.DateTime(0);
            this.dateTimeAssessed.MinDate = new System.DateTime(0);
            this.dateTimeAssessed.Name = "dateTimeAssessed";
            // 
            // 
            // 
            this.dateTimeAssessed.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.dateTimeAssessed.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dateTimeAssessed.Value = new System.DateTime(2006, 1, 1, 12, 40, 52, 0);
            this.dateTimeAssessed.ValueChanged += new System.EventHandler(this.dateTimeAssessed_ValueChanged);
            // 
            // dateTimeEstabished
            // 
            resources.ApplyResources(this.dateTimeEstabished, "dateTimeEstabished");
            this.dateTimeEstabished.CalendarFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.dateTimeEstabished, "Needs Established");
            this.dateTimeEstabished.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimeEstabished.MaxDate = new System.DateTime(0);
            this.dateTimeEstabished.MinDate = new System.DateTime(0);
            this.dateTimeEstabished.Name = "dateTimeEstabished";
            // 
            // 
            // 
            this.dateTimeEstabished.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.dateTimeEstabished.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dateTimeEstabished.Value = new System.DateTime(2007, 3, 8, 0, 0, 0, 0);
            this.dateTimeEstabished.ValueChanged += new System.EventHandler(this.dateTimeEstabished_ValueChanged);
            // 
            // label10
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label10, null);
            this.label10.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.label10.FontStyle = System.Drawing.FontStyle.Bold;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panelClearQuestions
            // 
            resources.ApplyResources(this.panelClearQuestions, "panelClearQuestions");
            this.panelClearQuestions.Controls.Add(this.buttonClearQuestions);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelClearQuestions, null);
            this.panelClearQuestions.Name = "panelClearQuestions";
            this.panelClearQuestions.Paint += new System.Windows.Forms.PaintEventHandler(this.panelClearQuestions_Paint);
            // 
            // buttonClearQuestions
            // 
            resources.ApplyResources(this.buttonClearQuestions, "buttonClearQuestions");
            this.buttonClearQuestions.Border3DColor = System.Drawing.Color.White;
            this.buttonClearQuestions.BorderSize = 3;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonClearQuestions, "Clear all Entries Questions");
            this.buttonClearQuestions.Name = "buttonClearQuestions";
            this.buttonClearQuestions.Click += new System.EventHandler(this.buttonClearQuestions_Click);
            // 
            // panelClearAnswers
            // 
            resources.ApplyResources(this.panelClearAnswers, "panelClearAnswers");
            this.panelClearAnswers.Controls.Add(this.buttonClearAnswers);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelClearAnswers, null);
            this.panelClearAnswers.Name = "panelClearAnswers";
            this.panelClearAnswers.Paint += new System.Windows.Forms.PaintEventHandler(this.panelClearQuestions_Paint);
            // 
            // buttonClearAnswers
            // 
            this.buttonClearAnswers.Border3DColor = System.Drawing.Color.White;
            this.buttonClearAnswers.BorderSize = 3;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonClearAnswers, "Clear all Entries Answers");
            resources.ApplyResources(this.buttonClearAnswers, "buttonClearAnswers");
            this.buttonClearAnswers.Name = "buttonClearAnswers";
            this.buttonClearAnswers.Click += new System.EventHandler(this.buttonClearAnswers_Click);
            // 
            // panelNotes
            // 
            resources.ApplyResources(this.panelNotes, "panelNotes");
            this.panelNotes.Controls.Add(this.label13);
            this.panelNotes.Controls.Add(this.textBoxNotes);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelNotes, null);
            this.panelNotes.Name = "panelNotes";
            // 
            // label13
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label13, null);
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textBoxNotes
            // 
            resources.ApplyResources(this.textBoxNotes, "textBoxNotes");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.textBoxNotes, null);
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.Leave += new System.EventHandler(this.textBoxNotes_Leave);
            // 
            // captionPanel1
            // 
            this.captionPanel1.BackColor = System.Drawing.Color.Transparent;
            this.captionPanel1.ButtonImage = null;
            this.captionPanel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanel1, null);
            resources.ApplyResources(this.captionPanel1, "captionPanel1");
            this.captionPanel1.Name = "captionPanel1";
            this.captionPanel1.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Right;
            this.captionPanel1.TextFontStyle = System.Drawing.FontStyle.Regular;
            this.captionPanel1.TextHeight = 20;
            // 
            // captionPanel2
            // 
            resources.ApplyResources(this.captionPanel2, "captionPanel2");
            this.captionPanel2.BackColor = System.Drawing.Color.Transparent;
            this.captionPanel2.ButtonImage = null;
            this.captionPanel2.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanel2, null);
            this.captionPanel2.Name = "captionPanel2";
            this.captionPanel2.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.Left;
            this.captionPanel2.TextFontStyle = System.Drawing.FontStyle.Regular;
            this.captionPanel2.TextHeight = 20;
            // 
            // captionPanel3
            // 
            resources.ApplyResources(this.captionPanel3, "captionPanel3");
            this.captionPanel3.BackColor = System.Drawing.Color.Transparent;
            this.captionPanel3.ButtonImage = null;
            this.captionPanel3.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanel3, null);
            this.captionPanel3.Name = "captionPanel3";
            this.captionPanel3.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            this.captionPanel3.TextFontStyle = System.Drawing.FontStyle.Regular;
            this.captionPanel3.TextHeight = 20;
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Form COSI";
            // 
            // FormCosi
            // 
            this.Controls.Add(this.captionPanel3);
            this.Controls.Add(this.captionPanel2);
            this.Controls.Add(this.captionPanel1);
            this.Controls.Add(this.panelNotes);
            this.Controls.Add(this.panelClearQuestions);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.cosiRowControl5);
            this.Controls.Add(this.cosiRowControl4);
            this.Controls.Add(this.cosiRowControl3);
            this.Controls.Add(this.panelChange);
            this.Controls.Add(this.panelAbility);
            this.Controls.Add(this.cosiRowControl2);
            this.Controls.Add(this.cosiRowControl1);
            this.Controls.Add(this.panelClearAnswers);
            this.Controls.Add(this.label10);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormCosi";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.FormCosi_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panelChange)).EndInit();
            this.panelChange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelAbility)).EndInit();
            this.panelAbility.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.dateTimeAssessed.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeAssessed)).EndInit();
            this.dateTimeEstabished.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeEstabished)).EndInit();
            this.panelClearQuestions.ResumeLayout(false);
            this.panelClearAnswers.ResumeLayout(false);
            this.panelNotes.ResumeLayout(false);
            this.panelNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Resize can fire while InitializeComponent applies layout, before cosiRows exists. It
        /// also fires in design mode, where cosiRows stays null, so rows are laid out only when the
        /// array is set.
        /// </summary>
        private void FormCosi_Resize(object sender, EventArgs e)
        {
            SuspendLayout();

            if (cosiRows != null)
            {
                foreach (CosiRowControl r in cosiRows)
                    r.SuspendLayout();

                // Integer division leaves a remainder that the last row absorbs. With row 1 at Top
                // 40 and panelClearAnswers at Top 542, h is 502 / 5 = 100. Rows 1 to 4 span 40 to
                // 440, and row 5 gets 542 - 440 = 102.
                int h = (panelClearAnswers.Top - cosiRowControl1.Top) / maxSituations;
                cosiRowControl1.Height = h;

                cosiRowControl2.Top = cosiRowControl1.Bottom;
                cosiRowControl2.Height = h;

                cosiRowControl3.Top = cosiRowControl2.Bottom;
                cosiRowControl3.Height = h;

                cosiRowControl4.Top = cosiRowControl3.Bottom;
                cosiRowControl4.Height = h;

                cosiRowControl5.Top = cosiRowControl4.Bottom;
                cosiRowControl5.Height = panelClearAnswers.Top - cosiRowControl5.Top;

                foreach (CosiRowControl r in cosiRows)
                    r.ResumeLayout();
            }

            ResumeLayout();
        }

        /// <summary>
        /// Only the row most recently reported by SituationActive is refreshed. If no row has been
        /// activated yet, nothing happens.
        /// </summary>
        private void OnSelectedSceneChanged(object sender, EventArgs e)
        {
            if (currentCosiRow != null)
                currentCosiRow.UpdateDefaultAudioSampleOverride();
        }

        private void OnCOSIRowControlActivated(object sender, EventArgs e)
        {
            currentCosiRow = (CosiRowControl)sender;
        }

        /// <summary>
        /// Every row change saves the whole session before it is logged.
        /// </summary>
        private void OnCOSIRowControlDataUpdated(object sender, EventArgs e)
        {
            UpdateCosi();

            FALogRowControlDataUpdated(sender);
        }

        private static void FALogRowControlDataUpdated(object sender)
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    // Senders that are not rows are ignored. Each row change is logged with its
                    // situation's rank, description and sound type, and exceptions are swallowed.
                    CosiRowControl rc = sender as CosiRowControl;
                    if (rc != null)
                    {
                        List<TraceParam> traceParams = new List<TraceParam>();
                        traceParams.Add(new TraceParam("Rank", rc.Situation.Priority.ToString()));
                        traceParams.Add(new TraceParam("Description", rc.Situation.SituationDescription));
                        traceParams.Add(new TraceParam("SoundType", rc.Situation.SoundType));
                        FALogHelper.TraceCommand(TraceAction.COSIChanged, rc, traceParams);
                    }
                }
            }
            catch
            {
                // Do not throw any exception.
            }
        }

        /// <summary>
        /// Alias entries are skipped. Each remaining sound type is turned into its display string
        /// in catalog order.
        /// </summary>
        private static string[] GetSoundTypeListing()
        {
            ArrayList availableSoundTypes = new ArrayList();
            // remove alias soundtypes
            for (int i = 0; i < STTInfo.Length; i++)
                if (!STTInfo[i].IsAlias)
                    availableSoundTypes.Add(GuiStrings.GetSoundTypeString(STTInfo[i].SituationId));

            return availableSoundTypes.ToArray(typeof (string)) as string[];
        }

        /// <summary>
        /// Evaluated on every access. It uses the composed hiid of the first side in Side.Sides
        /// that has a current fitting. If no side has a fitting, it queries the catalog with the
        /// empty hiid.
        /// </summary>
        private static ISoundTypeInfo[] STTInfo
        {
            get
            {
                // This catalog call is only here as a workaround until a new catalog method
                // without a hiid is available. We just ask for the first fitting available
                ICatalog catalog = ComponentManager.TheManager.GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;

                ComposedHiid hiid = new ComposedHiid("");
                foreach (ESide side in Side.Sides)
                {
                    Side s = (Side)side;
                    IFittingNode fitting = FittingUtils.GetCurrentFitting(s);
                    if (fitting != null)
                    {
                        hiid = fitting.ComposedHiid;
                        break;
                    }
                }
                return catalog.GetSTTInfo(hiid).SoundTypeInfos;
            }
        }

        private ISceneSelector SceneSelector
        {
            get
            {
                // Returns null when no scene manager instance exists. Callers check for null
                // before subscribing or unsubscribing.
                if (SceneManager.Instance == null)
                    return null;

                return SceneManager.Instance.SceneSelector;
            }
        }

        /// <summary>
        /// Shared by both clear-button panels. With a client size of w by h, the rectangle becomes
        /// (0, -1, w - 1, h). Its top edge falls outside the panel and is clipped, so only the
        /// left, right and bottom edges show. The right edge lands on the last visible column.
        /// </summary>
        private void panelClearQuestions_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Control panel = sender as Control;
            using (Pen p = new Pen(Color.DarkGray, 1))
            {
                Graphics g = e.Graphics;
                Rectangle r = panel.ClientRectangle;
                r.Y -= 1;
                r.Width -= 1;
                g.DrawRectangle(p, r);
            }
        }

        /// <summary>
        /// Borders the panel body. Shifting it up by one pixel and growing it by one pixel moves
        /// the top edge onto the row above while keeping the bottom edge in place.
        /// </summary>
        private void captionPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            CaptionPanel panel = sender as CaptionPanel;
            using (Pen p = new Pen(Color.DarkGray, 1))
            {
                Graphics g = e.Graphics;
                Rectangle r = panel.BodyRectangle;
                r.Y -= 1;
                r.Height += 1;
                g.DrawRectangle(p, r);
            }
        }

        /// <summary>
        /// Resets each situation's category, priority, description and sound type, then resets the
        /// row's outcome. UpdateCosi saves the result, and InitCosi rebinds the rows, which puts
        /// them back into question mode with answers disabled.
        /// </summary>
        private void buttonClearQuestions_Click(object sender, System.EventArgs e)
        {
            ISituation s;
            foreach (CosiRowControl rc in cosiRows)
            {
                s = rc.Situation;
                s.Category = Category.UnKnown;
                s.Priority = Priority.UnKnown;
                s.SituationDescription = "";
                s.SoundType = UndefinedSoundType;

                rc.Situation = s;
                rc.ResetOutcome();
            }

            UpdateCosi();
            InitCosi();
        }

        /// <summary>
        /// Only outcomes are reset. Questions and row enable states are left unchanged before
        /// saving.
        /// </summary>
        private void buttonClearAnswers_Click(object sender, System.EventArgs e)
        {
            foreach (CosiRowControl rc in cosiRows)
                rc.ResetOutcome();
            UpdateCosi();
        }

        /// <summary>
        /// Notes are saved when the text box loses focus, not on each keystroke.
        /// </summary>
        private void textBoxNotes_Leave(object sender, EventArgs e)
        {
            UpdateCosi();
        }

        private void dateTimeEstabished_ValueChanged(object sender, EventArgs e)
        {
            // The flag is set before saving because UpdateCosi reads _dateTimeAssessedChanged. The
            // same order applies in the assessed handler below.
            _dateTimeEstabishedChanged = true;
            UpdateCosi();
        }

        private void dateTimeAssessed_ValueChanged(object sender, EventArgs e)
        {
            _dateTimeAssessedChanged = true;
            UpdateCosi();
        }
    }
}
