/*
 * Shows a multi-page questionnaire dialog in which each page is one assessment row from the
 * manager's assessment binding source. The page's questions and answers are rebuilt as radio
 * buttons or check boxes in a table control whenever the page changes. One constructor reads the
 * assessments from a config path; the other reuses an existing manager and starts at a given page.
 * Both check the manager's error text first and set DialogResult to Abort before building any
 * controls if it is not "No error". The page index and the assessment source position must move
 * together, and the layout helpers read whatever question and answer rows the binding sources
 * currently point at. Answer controls are bound to the answer rows' "Value" column, so choices
 * land in the manager's data, and pressing Next on the last page writes the results when a result
 * path was given.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using Label = ZalleRo.AppPlatform.Gui.Label;
using RadioButton = ZalleRo.AppPlatform.Gui.RadioButton;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;



namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
	[EventsCaptureFilteringAttribute(ExtProviders = true)]
	public class AssessmentWizardDialog : FormDialogBase
	{
		/// <summary>
		/// Line-break marker in question and answer texts, which GetTextString turns into
		/// Environment.NewLine; for example "Rarely[r]or never" is shown on two lines.
		/// </summary>
		private const string newLineChar = "[r]";

		#region Member variables
        /// <summary>
        /// Holds the assessment data and the assessment, question and answer binding sources that
        /// every layout method walks. The parameterless constructor leaves it unassigned.
        /// </summary>
        private readonly AssessmentManager assessmentManager;
        /// <summary>
        /// Stays empty when the dialog is built from an existing manager; OnLoad and OnClosed test
        /// it to decide whether to run the base form behaviour.
        /// </summary>
        private readonly string assessmentConfigFullPathName = "";
        /// <summary>
        /// An empty value means the final Next closes the dialog without writing or logging
        /// anything.
        /// </summary>
        private readonly string assessmentResultFullPathName = "";
        /// <summary>
        /// Designer text of the page label, kept so that each page can append "n / total" to the
        /// same prefix.
        /// </summary>
        private readonly string _textLabelPage = "";
		/// <summary>
		/// Designer text of the Next button, restored on pages that are not last after the last
		/// page has replaced it with the OK text.
		/// </summary>
		private readonly string _textButtonNextPage = "";
        /// <summary>
        /// Zero-based page index. It must stay equal to the position of BindingSourceAssessment,
        /// because the page label and button states use it while the title and questions come from
        /// the source's Current row.
        /// </summary>
        private int actualAssessment;
        /// <summary>
        /// Colour given to separator lines when they are created. It follows the button panel's
        /// back colour from load onward; lines already on screen keep their old colour until the
        /// page is rebuilt.
        /// </summary>
        private Color separatorColor = Color.DarkGray;
        
		#endregion Member variables

		#region DialogConstructors
		/// <summary>
		/// Designer-only constructor: it creates the controls but no manager, so no page can be
		/// shown.
		/// </summary>
		public AssessmentWizardDialog()
			: base()
		{
			InitializeComponent();
		}


        /// <summary>
        /// Reads the assessment set from the config file and opens on the first page.
        /// </summary>
        public AssessmentWizardDialog(string configFullPathName, string resultFullPathName)
            : base()
        {
            assessmentConfigFullPathName = configFullPathName;
            assessmentResultFullPathName = resultFullPathName;

            assessmentManager = new AssessmentManager();
            assessmentManager.Read( assessmentConfigFullPathName);

            // Any text other than exactly "No error" counts as a failure. Returning here skips
            // InitializeComponent, so the caller has to look at DialogResult.
            if (assessmentManager.Assessments.GetAssessmentError() != "No error")
            {
                MessageBox.Show(GuiStrings.GetString("FLog.Ass.InvalidOrMissingSet"), GuiStrings.GetString("Error"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
                return;
            }

            InitializeComponent();

            // Captured right after InitializeComponent, before ShowActualAssessment overwrites
            // both texts.
            _textLabelPage = labelPage.Text;
            _textButtonNextPage = buttonNext.Text;

            actualAssessment = 0;
            // Puts the source on row 0 so that its Current row matches actualAssessment = 0.
            assessmentManager.BindingSourceAssessment.MoveFirst();
            ShowActualAssessment();
        }

        /// <summary>
        /// Reuses a manager that has already been loaded and opens on page startAssessment. The
        /// help button is hidden, and no result path is set, so finishing only closes the dialog.
        /// </summary>
        public AssessmentWizardDialog(AssessmentManager actObject, int startAssessment)
            : base()
        {
            assessmentManager = actObject;

            if (assessmentManager.Assessments.GetAssessmentError() != "No error")
            {
                MessageBox.Show(GuiStrings.GetString("FLog.Ass.InvalidSet"), GuiStrings.GetString("Error"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
                return;
            }

            InitializeComponent();
            ShowHelpButton = false;

            _textLabelPage = labelPage.Text;
            _textButtonNextPage = buttonNext.Text;

            actualAssessment = startAssessment;
            assessmentManager.BindingSourceAssessment.MoveFirst();
            // Steps the source forward startAssessment times so that its position matches the
            // index; for example, a start of 2 calls MoveNext twice and lands on the third row.
            for (int i=0; i<startAssessment; i++)
            {
                assessmentManager.BindingSourceAssessment.MoveNext();
            }
            ShowActualAssessment();
        }

		#endregion DialogConstructors

        /// <summary>
        /// Rebuilds the current page. It hides the table and suspends its layout, clears the old
        /// rows, sets the Back and Next buttons, title and page counter, then picks a layout
        /// builder from the AssessmentType code. A code matching no case leaves the table empty.
        /// </summary>
        private void ShowActualAssessment()
        {
            tableControlAssessment.Visible = false;
            tableControlAssessment.SuspendLayout();
            RemoveDialogueControls();

            // With 3 pages, index 0 hides Back and shows the Next text, index 1 shows both
            // buttons, and index 2 turns Next into OK. A set with one page is both first and last,
            // so that case is handled inside the first branch.
            if (actualAssessment == 0)  //First assessment
            {
                buttonBack.Visible = false;
                if (assessmentManager.Assessments.Assessment.Count == 1)    //One assessment group
                {
                    buttonNext.Text = GuiStrings.GetString("Text.OK"); 
                }
                else
                {
                    buttonNext.Text = _textButtonNextPage;
                }
            }
            else
                if (actualAssessment == assessmentManager.Assessments.Assessment.Count - 1) //Last assessment
                {
                    buttonBack.Visible = true;
                    buttonNext.Text = GuiStrings.GetString("Text.OK");
                }
                else
                {
                    buttonBack.Visible = true;
                    buttonNext.Text = _textButtonNextPage; 
                }

            labelTitle.Text = ((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["Text"].ToString();
            // For example, with the prefix "Page" at index 1 of 4 assessments, the label reads
            // "Page 2 / 4".
            labelPage.Text = _textLabelPage + " " + (actualAssessment+1) + " / " + assessmentManager.Assessments.Assessment.Count;

            // Each pair of H codes shares one builder. The S variants of those builders use radio
            // buttons, and the M variants use check boxes.
            switch (((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["AssessmentType"].ToString())
            {
                case "HSS":
                    CopyAssessmentValuesToHxsControlsStates();
                    break;

                case "HMS":
                    CopyAssessmentValuesToHxsControlsStates();
                    break;

                case "HSM":
                    CopyAssessmentValuesToHxmControlsStates();
                    break;

                case "HMM":
                    CopyAssessmentValuesToHxmControlsStates();
                    break;

                case "VSS":
                    CopyAssessmentValuesToVssControlsStates();
                    break;

                case "VSM":
                    CopyAssessmentValuesToVsmControlsStates();
                    break;

                case "MMS":
                    CopyAssessmentValuesToMmsControlsStates();
                    break;
            }  
                     
            // Layout is performed once, after every row has been added, and only then is the table
            // shown again.
            tableControlAssessment.ResumeLayout(true);
            tableControlAssessment.Visible = true;
        }

        /// <summary>
        /// Empties the table from the inside out: each column's controls, then each row's columns,
        /// then the table's Rows list, and finally its Controls. Rows are tracked in both lists, so
        /// both need clearing.
        /// </summary>
        private void RemoveDialogueControls()
        {
            for (int r = 0; r < tableControlAssessment.Rows.Count; r++)
            {
                for (int c = 0; c < tableControlAssessment.Rows[r].Columns.Count; c++)
                {
                    tableControlAssessment.Rows[r].Columns[c].Controls.Clear();
                }
                tableControlAssessment.Rows[r].Columns.Clear();
            }
            tableControlAssessment.Rows.Clear();
            tableControlAssessment.Controls.Clear();
        }

        /// <summary>
        /// Horizontal single-choice layout. Each question gets a row holding its text, then one
        /// answer row with MaxNumberOfColumns - 1 columns, which the answers fill from left to
        /// right as radio buttons. For example, 5 columns and 3 answers give 4 columns: three with
        /// buttons and one empty. Answers beyond the column count get no control.
        /// </summary>
        private void CopyAssessmentValuesToHxsControlsStates()
        {
            assessmentManager.BindingSourceQuestion.MoveFirst();

            for (var i = 0; i < assessmentManager.BindingSourceQuestion.Count; i++)
            {
                var r = new RowControl();
                var c = new ColumnControl();
                c.Padding = new Padding(20, 0, 0, 0);

                AddQuestion(ref c);
                // Every question after the first gets a separator line above its text.
                if (i != 0)     //First item no seperator
                {
                    AddSeparatorLine(ref c);
                }
                r.Columns.Add(c);
                r.Controls.Add(c);
                tableControlAssessment.Controls.Add(r);
                tableControlAssessment.Rows.Add(r);


                var ra = new RowControl();
                assessmentManager.BindingSourceAnswer.MoveFirst();
                // The limit is parsed again on each pass, in base 10. A non-numeric
                // MaxNumberOfColumns value makes Convert throw.
                for (var j = 0; j < Convert.ToInt32(((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10) - 1; j++)
                {
                    var ca = new ColumnControl();
                    ca.Padding = new Padding(20, 0, 0, 0);

                    if (j < assessmentManager.BindingSourceAnswer.Count)
                    {
                        AddAnswerSingle(ref ca, ContentAlignment.TopCenter,
                            GetTextString(((DataRowView)assessmentManager.BindingSourceAnswer.Current).Row["Text"].ToString()));
                        
                        ra.Columns.Add(ca);
                        ra.Controls.Add(ca);
                        assessmentManager.BindingSourceAnswer.MoveNext();
                    }
                    else
                    {
                        // A padding column is added to Columns but not to Controls, so it takes up
                        // grid space while holding nothing.
                        ra.Columns.Add(ca);
                    }
                }
                tableControlAssessment.Controls.Add(ra);
                tableControlAssessment.Rows.Add(ra);

                // Moves to the next question so that AddQuestion and the answer bindings on the
                // next pass read that question's rows.
                assessmentManager.BindingSourceQuestion.MoveNext();
            }
        }

        /// <summary>
        /// Same grid as the single-choice builder, but each answer cell holds a check box that
        /// shows its own answer text, so several answers per question can be ticked.
        /// </summary>
        private void CopyAssessmentValuesToHxmControlsStates()
        {
            assessmentManager.BindingSourceQuestion.MoveFirst();

            for (var i = 0; i < assessmentManager.BindingSourceQuestion.Count; i++)
            {
                var r = new RowControl();
                var c = new ColumnControl();
                c.Padding = new Padding(20, 0, 0, 0);
                
                AddQuestion(ref c);
                if (i != 0)     //First item no seperator
                {
                    AddSeparatorLine(ref c);
                }
                r.Columns.Add(c);
                r.Controls.Add(c);
                tableControlAssessment.Controls.Add(r);
                tableControlAssessment.Rows.Add(r);


                var ra = new RowControl();
                assessmentManager.BindingSourceAnswer.MoveFirst();
                for (var j = 0; j < Convert.ToInt32(((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10) - 1; j++)
                {
                    var ca = new ColumnControl();
                    ca.Padding = new Padding(20, 0, 0, 0);

                    if (j < assessmentManager.BindingSourceAnswer.Count)
                    {
                        AddAnswerMultiple(ref ca, ContentAlignment.TopCenter);

                        ra.Columns.Add(ca);
                        ra.Controls.Add(ca);
                        assessmentManager.BindingSourceAnswer.MoveNext();
                    }
                    else
                    {
                        ra.Columns.Add(ca);
                    }
                }
                tableControlAssessment.Controls.Add(ra);
                tableControlAssessment.Rows.Add(ra);

                assessmentManager.BindingSourceQuestion.MoveNext();
            }
        }

        /// <summary>
        /// Vertical single-choice layout. Each question row is followed by one row per answer,
        /// holding a radio button indented 40 against the question's 20. There are no separators
        /// and no column limit.
        /// </summary>
        private void CopyAssessmentValuesToVssControlsStates()
        {
            assessmentManager.BindingSourceQuestion.MoveFirst();

            for (var i = 0; i < assessmentManager.BindingSourceQuestion.Count; i++)
            {
                var r = new RowControl();
                var c = new ColumnControl();
                c.Padding = new Padding(20, 0, 0, 0);

                AddQuestion(ref c);

                r.Columns.Add(c);
                r.Controls.Add(c);
                tableControlAssessment.Controls.Add(r);
                tableControlAssessment.Rows.Add(r);


                assessmentManager.BindingSourceAnswer.MoveFirst();
                for (var j = 0; j < assessmentManager.BindingSourceAnswer.Count; j++)
                {
                    var ra = new RowControl();
                    var ca = new ColumnControl(); 
                    ca.Padding = new Padding(40, 0, 0, 0);

                    AddAnswerSingle(ref ca, ContentAlignment.MiddleLeft,
                        GetTextString(((DataRowView)assessmentManager.BindingSourceAnswer.Current).Row["Text"].ToString()));
                    
                    ra.Columns.Add(ca);
                    ra.Controls.Add(ca);
                    tableControlAssessment.Controls.Add(ra);
                    tableControlAssessment.Rows.Add(ra);
                    assessmentManager.BindingSourceAnswer.MoveNext();
                }
                assessmentManager.BindingSourceQuestion.MoveNext();
            }
        }

        /// <summary>
        /// Vertical layout with one check box per answer row, indented under its question. It has
        /// no separators.
        /// </summary>
        private void CopyAssessmentValuesToVsmControlsStates()
        {
            assessmentManager.BindingSourceQuestion.MoveFirst();

            for (var i = 0; i < assessmentManager.BindingSourceQuestion.Count; i++)
            {
                var r = new RowControl();
                var c = new ColumnControl();
                c.Padding = new Padding(20, 0, 0, 0);

                AddQuestion(ref c);

                r.Columns.Add(c);
                r.Controls.Add(c);
                tableControlAssessment.Controls.Add(r);
                tableControlAssessment.Rows.Add(r);


                assessmentManager.BindingSourceAnswer.MoveFirst();
                for (var j = 0; j < assessmentManager.BindingSourceAnswer.Count; j++)
                {
                    var ra = new RowControl();
                    var ca = new ColumnControl(); 
                    ca.Padding = new Padding(40, 0, 0, 0);

                    AddAnswerMultiple(ref ca, ContentAlignment.MiddleLeft);

                    ra.Columns.Add(ca);
                    ra.Controls.Add(ca);
                    tableControlAssessment.Controls.Add(ra);
                    tableControlAssessment.Rows.Add(ra);
                    assessmentManager.BindingSourceAnswer.MoveNext();
                }
                assessmentManager.BindingSourceQuestion.MoveNext();
            }
        }

        /// <summary>
        /// Matrix layout. A header row of answer labels comes first, then one row per question with
        /// a caption column and a text-less radio button under each header label. Short rows are
        /// padded to MaxNumberOfColumns columns.
        /// </summary>
        private void CopyAssessmentValuesToMmsControlsStates()
        {
            var r = new RowControl();

            assessmentManager.BindingSourceQuestion.MoveFirst();
            assessmentManager.BindingSourceAnswer.MoveFirst();
            
            // Steps through the questions until one has a first answer text of at least 2
            // characters, and stops at the last question. The header labels are taken from that
            // question's answers, read from its first answer onward.
            while(((DataRowView)assessmentManager.BindingSourceAnswer.Current).Row["Text"].ToString().Length < 2)    //find the first answer, (without categorisation)
            {
                assessmentManager.BindingSourceQuestion.MoveNext();
                assessmentManager.BindingSourceAnswer.MoveFirst();
                if (assessmentManager.BindingSourceQuestion.Position == assessmentManager.BindingSourceQuestion.Count-1)
                {
                    break;
                }
            }
            
            //add label-columns
            for(var c = 0; c < Convert.ToInt32(((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10); c++)
            {
                // Column 0 is left blank above the question captions; columns 1 to N-1 each take
                // the next answer's text. With N = 5, for example, the header is one blank column
                // and four labels.
                var cl = new ColumnControl();
                cl.WidthType = ColumnControl.WidthMeasurement.Percent;
                var lb = new Label();
                if (c == 0)         //The first one dosen't have to be so wide, it only contents the answers.
                {
                    // The caption column is twice as wide as an answer column. With N = 4 that is
                    // 200/5 = 40% plus 3 × 100/5 = 20%, which totals 100%. Integer division can
                    // leave a gap: with N = 5 it is 33% plus 4 × 16% = 97%.
                    cl.WidthPercent = 200/(Convert.ToInt32(((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10) + 1);
                    lb.Text = "";
                }
                else
                {
                    cl.WidthPercent = 100/(Convert.ToInt32(((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10) + 1);
                    lb.Text = GetTextString(((DataRowView)assessmentManager.BindingSourceAnswer.Current).Row["Text"].ToString());
                    assessmentManager.BindingSourceAnswer.MoveNext();
                }

                lb.FontStyle = FontStyle.Bold;
                lb.TextAlign = ContentAlignment.MiddleLeft;
                lb.AutoSize = false;
                lb.Dock = DockStyle.Fill;
                cl.Controls.Add(lb);
                r.Columns.Add(cl);
                r.Controls.Add(cl);
            }
            tableControlAssessment.Controls.Add(r);
            tableControlAssessment.Rows.Add(r);

            // Goes back to the first question, whatever position the header search left it at.
            assessmentManager.BindingSourceQuestion.MoveFirst();
            
            
            for (var i = 0; i < assessmentManager.BindingSourceQuestion.Count; i++)
            {
                var rq = new RowControl();
                var cq = new ColumnControl();
                cq.Padding = new Padding(20, 0, 0, 0);
                cq.WidthType = ColumnControl.WidthMeasurement.Percent;
                // Uses the same width as the blank header column, so the captions line up under
                // it.
                cq.WidthPercent = 200/(Convert.ToInt32(((DataRowView) assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10) + 1);

                AddQuestion(ref cq);
                if (i != 0)     //First item no seperator
                {
                    AddSeparatorLine(ref cq);
                }
                rq.Columns.Add(cq);
                rq.Controls.Add(cq);
                assessmentManager.BindingSourceAnswer.MoveFirst();

                for (var j = 0; j < assessmentManager.BindingSourceAnswer.Count; j++)
                {
                    var ca = new ColumnControl();
                    ca.WidthType = ColumnControl.WidthMeasurement.Percent;

                    ca.WidthPercent = 100/(Convert.ToInt32(((DataRowView) assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(),10) + 1);
                    // The radio buttons carry no text because the header row labels each column. A
                    // separator is put in every cell, not only in the caption cell, so the line
                    // runs across the whole row.
                    AddAnswerSingle(ref ca, ContentAlignment.MiddleCenter, "");
                    if (i != 0)     //First item no seperator
                    {
                        AddSeparatorLine(ref ca);
                    }

                    rq.Columns.Add(ca);
                    rq.Controls.Add(ca);
                    assessmentManager.BindingSourceAnswer.MoveNext();
                }

                for (var k = rq.Columns.Count; k < Convert.ToInt32(((DataRowView)assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10); k++) //fill the rest of the space in 
                {
                    var ca = new ColumnControl(); 
                    ca.WidthType = ColumnControl.WidthMeasurement.Percent;

                    // The padding loop starts at the columns already present (the caption plus one
                    // per answer). With N = 5 and 2 answers, the row has 3 columns, so 2 empty
                    // ones are added.
                    ca.WidthPercent = 100/(Convert.ToInt32(((DataRowView) assessmentManager.BindingSourceAssessment.Current).Row["MaxNumberOfColumns"].ToString(), 10) + 1);
                    rq.Columns.Add(ca);

                }

                tableControlAssessment.Controls.Add(rq);
                tableControlAssessment.Rows.Add(rq);

                assessmentManager.BindingSourceQuestion.MoveNext();

            }
        }

        /// <summary>
        /// Replaces every "[r]" marker with the platform line break.
        /// </summary>
        private static string GetTextString(string input)
        {
            return input.Replace(newLineChar, Environment.NewLine);
        }

        /// <summary>
        /// Adds the bold text of whichever question row BindingSourceQuestion currently points at,
        /// so the caller must have positioned that source first.
        /// </summary>
        private void AddQuestion(ref ColumnControl column)
        {
            var l = new Label();
            l.Text = GetTextString(((DataRowView)assessmentManager.BindingSourceQuestion.Current).Row["Text"].ToString());
            l.FontStyle = FontStyle.Bold;
            l.TextAlign = ContentAlignment.MiddleLeft;
            l.AutoSize = false;
            l.Dock = DockStyle.Fill;
            column.Controls.Add(l);
        }

        /// <summary>
        /// Adds a 1-pixel line across the top of the column, with its width taken from the column
        /// at this moment. Anchoring it left and right lets it stretch with the column, and
        /// BringToFront draws it over the question label that fills the column.
        /// </summary>
        private void AddSeparatorLine(ref ColumnControl column)
        {
            var l = new Label();
            l.RoundEdges = RoundEdgeStyles.None;
            l.Size = new Size(column.Width, 1);
            l.Location = new Point(0, 0);
            l.BackColor = separatorColor;
            l.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            column.Controls.Add(l);
            l.BringToFront();
        }

        /// <summary>
        /// Adds a radio button bound to the "Value" field of the current answer row. Because the
        /// row object is captured when the binding is made, moving the source afterwards does not
        /// rebind it, and OnPropertyChanged writes each click straight back. The Tag holds the
        /// question ID, which groups buttons for RadioButtonClick. The Name joins the question and
        /// answer IDs; for example, IDs "4" and "2" give "42".
        /// </summary>
        private void AddAnswerSingle(ref ColumnControl column, ContentAlignment alignment, string answerText)
        {
            var rb = new RadioButton();

            rb.DataBindings.Add("Checked", assessmentManager.BindingSourceAnswer.Current, "Value",
                        true, DataSourceUpdateMode.OnPropertyChanged);
            rb.Tag = ((DataRowView)assessmentManager.BindingSourceQuestion.Current).Row["ID"].ToString();
            rb.Name = ((DataRowView)assessmentManager.BindingSourceQuestion.Current).Row["ID"] +
                      ((DataRowView)assessmentManager.BindingSourceAnswer.Current).Row["ID"].ToString();
            rb.CheckAlign = alignment;
            rb.TextAlign = alignment;
            rb.Text = answerText;
            rb.TabStop = true;
            rb.AutoSize = true;
            rb.Dock = DockStyle.Fill;
            rb.Click += RadioButtonClick;
            column.Controls.Add(rb);
        }

        /// <summary>
        /// Adds a check box bound the same way as the radio buttons and labelled with the current
        /// answer's text. It has no click handler, so each check box toggles on its own.
        /// </summary>
        private void AddAnswerMultiple(ref ColumnControl column, ContentAlignment alignment)
        {
		    var cb = new CheckBox();

            cb.DataBindings.Add("Checked", assessmentManager.BindingSourceAnswer.Current, "Value",
                        true, DataSourceUpdateMode.OnPropertyChanged);
            cb.Tag = ((DataRowView)assessmentManager.BindingSourceQuestion.Current).Row["ID"].ToString();
            cb.Name = ((DataRowView)assessmentManager.BindingSourceQuestion.Current).Row["ID"].ToString() +
                      ((DataRowView)assessmentManager.BindingSourceAnswer.Current).Row["ID"].ToString();
            cb.CheckAlign = alignment;
            cb.TextAlign = alignment;
            cb.Text = GetTextString(((DataRowView) assessmentManager.BindingSourceAnswer.Current).Row["Text"].ToString());
            cb.TabStop = true;
            cb.AutoSize = true;
            cb.Dock = DockStyle.Fill;
            column.Controls.Add(cb);
        }

        /// <summary>
        /// Every radio button sits in its own column container, so Windows Forms does not make them
        /// exclusive by itself. When the clicked button is checked, this handler unchecks every
        /// other radio button in the table with the same Tag (question) and a different Name, and
        /// the binding clears their Value.
        /// </summary>
        private void RadioButtonClick(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                foreach (RowControl r in tableControlAssessment.Rows)
                {
                    foreach (ColumnControl c in r.Controls)
                    {
                        foreach (Control ct in c.Controls)
                        {
                            if (ct is RadioButton && ct.Tag == ((RadioButton) sender).Tag && ct.Name != ((RadioButton) sender).Name)
                            {
                                ((RadioButton)ct).Checked = false;
                            }
                        }
                    }
                }
            }
        }

		#region Buttons

        /// <summary>
        /// Steps the index and the source back together. Back is hidden on page 0, so the UI cannot
        /// take the index below zero.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            actualAssessment--;
            assessmentManager.BindingSourceAssessment.MovePrevious();
            ShowActualAssessment();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Moving past the last page saves. The result file is written and the action logged
            // only when a result path was given. A failed write is reported and the dialog stays
            // open on the last page; a logging failure is swallowed.
            actualAssessment++;
            // Pages remain, so the source advances in step with the index and the next page is
            // built; pressing Next on the last page leads to the save branch.
            if (actualAssessment < assessmentManager.Assessments.Assessment.Count)
            {
                assessmentManager.BindingSourceAssessment.MoveNext();
                ShowActualAssessment();
            }
            else
            {
                if (assessmentResultFullPathName != "")
                {
                    try
                    {
                        assessmentManager.Write(assessmentResultFullPathName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, GuiStrings.GetString("Error"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Undoing the increment keeps the index on the last page, so pressing OK
                        // again retries the write.
                        actualAssessment--;
                        return;
                    }
                    try
                    {
                        // Only the result file's name, not its full path, goes into the trace.
                        FALogHelper.TraceCommand("Assessment", null, new TraceParam("FileName", Path.GetFileName(assessmentResultFullPathName)));
                    }
                    catch { } 
                }
                
                DialogResult = DialogResult.OK;
                Close();
            }
        }

		#endregion Buttons


        
        #region Events

        /// <summary>
        /// Keeps the title bar and any separators created later in the same colour as the button
        /// panel.
        /// </summary>
        private void panelDialogButtons_BackColorChanged(object sender, EventArgs e)
        {
            labelTitle.BackColor = panelDialogButtons.BackColor;
            separatorColor = panelDialogButtons.BackColor;

        }

		#endregion Events

		#region Methods

		/// <summary>
		/// Uses the base GUI font scaled to the Medium relative size, with its style kept.
		/// </summary>
		protected override Font GuiFont
		{
			get
			{
				Font font = base.GuiFont;
				return FontHelper.GetRelativeFont(font, FontSize.Medium, font.Style);
			}
		}

		/// <summary>
		/// Only dialogs built from a config path run the base OnLoad, and with it the Load event.
		/// Dialogs built from a manager get a fixed 640×480 size and a medium font. Both kinds then
		/// copy the button panel colour to the title and the separators.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			if (assessmentConfigFullPathName != "")
            {
				base.OnLoad( e );
            }
            else
            {
                this.Size = new Size(640, 480);

                this.Font = FontHelper.GetRelativeFont(this.Font, FontSize.Medium, this.Font.Style);
            }

            labelTitle.BackColor = panelDialogButtons.BackColor;
            separatorColor = panelDialogButtons.BackColor;
		}

		/// <summary>
		/// Skips the base OnClosed, and with it the Closed event, for dialogs built from an
		/// existing manager.
		/// </summary>
		protected override void OnClosed( EventArgs e )
		{
			if (assessmentConfigFullPathName != "")
				base.OnClosed( e );
		}

        /// <summary>
        /// Aims at the middle two thirds of the main form. For example, a 1200×900 main form at
        /// (0,0) gives an area of 800×600 at (200,150). If the dialog is already larger than that
        /// area in either dimension, it is centred on the screen instead.
        /// </summary>
        protected override void SetFormDesktopBounds(Rectangle mainFormDesktopBounds)
        {
            Rectangle desktopBounds = new Rectangle();

            desktopBounds.Y = mainFormDesktopBounds.Y + mainFormDesktopBounds.Height / 6;
            desktopBounds.Height = mainFormDesktopBounds.Height * 2 / 3;
            desktopBounds.X = mainFormDesktopBounds.X + mainFormDesktopBounds.Width / 6;
            desktopBounds.Width = mainFormDesktopBounds.Width * 2 / 3;

            if ((desktopBounds.Width < this.Width) || (desktopBounds.Height < this.Height))
                CenterToScreen();
            else
            {
                GuiTools.MaximizeFormBounds(this, desktopBounds);
                GuiTools.CenterFormBounds(this, desktopBounds);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#endregion Methods

		#region Implementation private methods
        /// <summary>
        /// Supplies the per-control logging texts set in InitializeComponent, such as "Next
        /// Page/OK" for the Next button.
        /// </summary>
        private FALogExtenderProvider faLogExtenderProvider1;

		#endregion Implementation private methods

		#region Member variables
		/// <summary>
		/// Container for designer components, disposed in Dispose when disposing is true.
		/// </summary>
		private IContainer components;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Button buttonNext;
        private ZalleRo.AppPlatform.Gui.Button buttonBack;
        private ZalleRo.AppPlatform.Gui.Panel panelAssessment;
	    /// <summary>
	    /// Grid that each layout builder fills and RemoveDialogueControls empties on every page
	    /// change.
	    /// </summary>
	    private TableControl tableControlAssessment;
	    /// <summary>
	    /// Its designer text becomes the prefix of the page counter.
	    /// </summary>
	    private ZalleRo.AppPlatform.Gui.Label labelPage;
        private ZalleRo.AppPlatform.Gui.Panel captionPanelAssessment;
	    private ZalleRo.AppPlatform.Gui.Label labelTitle;


		#endregion Member variables

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssessmentWizardDialog));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonNext = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonBack = new ZalleRo.AppPlatform.Gui.Button();
            this.panelAssessment = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelTitle = new ZalleRo.AppPlatform.Gui.Label();
            this.labelPage = new ZalleRo.AppPlatform.Gui.Label();
            this.captionPanelAssessment = new ZalleRo.AppPlatform.Gui.Panel();
            this.tableControlAssessment = new ZalleRo.AppPlatform.Gui.TableControl();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.panelDialogButtons.SuspendLayout();
            this.panelAssessment.SuspendLayout();
            this.captionPanelAssessment.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.Add(this.buttonBack);
            this.panelDialogButtons.Controls.Add(this.buttonNext);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            this.panelDialogButtons.BackColorChanged += new System.EventHandler(this.panelDialogButtons_BackColorChanged);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonNext, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonBack, 0);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonCancel, "Cancel ");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BorderSize = 3;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonNext, "Next Page/OK");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.BorderSize = 3;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonBack, "Previous Page");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // panelAssessment
            // 
            resources.ApplyResources(this.panelAssessment, "panelAssessment");
            this.panelAssessment.Controls.Add(this.labelTitle);
            this.panelAssessment.Controls.Add(this.labelPage);
            this.panelAssessment.Controls.Add(this.captionPanelAssessment);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelAssessment, null);
            this.panelAssessment.Name = "panelAssessment";
            this.panelAssessment.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.BackColor = System.Drawing.Color.DarkGray;
            this.labelTitle.BorderColor = System.Drawing.Color.DarkGray;
            this.labelTitle.BorderSize = 0;
            this.labelTitle.EdgeSize = new System.Drawing.Size(6, 6);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelTitle, null);
            this.labelTitle.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Medium;
            this.labelTitle.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // labelPage
            // 
            resources.ApplyResources(this.labelPage, "labelPage");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelPage, null);
            this.labelPage.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
            this.labelPage.Name = "labelPage";
            // 
            // captionPanelAssessment
            // 
            this.captionPanelAssessment.BackColor = System.Drawing.Color.Transparent;
            this.captionPanelAssessment.Controls.Add(this.tableControlAssessment);
            resources.ApplyResources(this.captionPanelAssessment, "captionPanelAssessment");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAssessment, null);
            this.captionPanelAssessment.Name = "captionPanelAssessment";
            this.captionPanelAssessment.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // tableControlAssessment
            // 
            this.tableControlAssessment.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableControlAssessment, "tableControlAssessment");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.tableControlAssessment, null);
            this.tableControlAssessment.Name = "tableControlAssessment";
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Assessment Wizard Dialog";
            // 
            // AssessmentWizardDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelAssessment);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "AssessmentWizardDialog";
            this.Controls.SetChildIndex(this.panelAssessment, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.panelAssessment.ResumeLayout(false);
            this.captionPanelAssessment.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
