/*
 * Extends the typed assessment dataset with automatic repair of edited rows and with a structural
 * check of the whole data. Whenever a row of the Assessment, Question or Answer table changes, a
 * handler fills an empty ID with a prefixed counter. For questions and answers it also forces the
 * type code into the allowed set, copying it from sibling rows before falling back to a default.
 * The three handlers share one flag, so their own edits, and any change raised while one of them
 * runs, are not handled again. GetAssessmentError first recomputes the per-assessment layout
 * fields, then walks assessments, questions and answers, and returns the first broken rule as
 * text, or "No error".
 */
using System;
using System.Data;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
	///			Die Klasse ist ein typisiertes Dataset.
	/// </summary>
	public class AssessmentObjects : AssessmentDataSet
    {
        /// <summary>
        /// Klassische Liste: Horizontal angeordnete Einzelantworten
        /// </summary>
        public const string QuestionTypeHorizontalSingle = "HS";

        /// <summary>
        /// Vertikal angeordnete Einzelantworten
        /// </summary>
        public const string QuestionTypeVerticalSingle = "VS";

        /// <summary>
        /// Klassische Liste: Horizontal angeordnete Mehrfachantworten
        /// </summary>
        public const string QuestionTypeHorizontalMultiple = "HM";

        /// <summary>
        /// Horizontal und vertikal angeordnete Einzelantworten 
        /// </summary>
        public const string QuestionTypeMatrixMultiple = "MM";

        /// <summary>
        /// Einzelantwort
        /// </summary>
        public const string AnswerTypeSingle = "S";

        /// <summary>
        /// MehfachAntwort
        /// </summary>
        public const string AnswerTypeMultiple = "M";

        /// <summary>
        /// Question limits enforced by GetAssessmentError: HS and VS assessments need exactly this
        /// one question. HM assessments take between MinNumberOfMultipleQuestions and
        /// MaxNumberOfMultipleQuestions, and matrix assessments between
        /// MinNumberOfMultipleQuestions and MaxNumberOfMatrixQuestions.
        /// </summary>
        private const int NumberOfSingleQuestions           = 1;
        private const int MinNumberOfMultipleQuestions      = 2;
        private const int MaxNumberOfMultipleQuestions      = 5;
        private const int MaxNumberOfMatrixQuestions        = 15;
        /// <summary>
        /// Answer counts per question: at least MinNumberOfAnswers everywhere, at most
        /// MaxNumberOfVerticalAnswers for VS questions, and at most MaxNumberOfHorizontalAnswers
        /// for HS, HM and matrix questions.
        /// </summary>
        private const int MinNumberOfAnswers                = 2;
        private const int MaxNumberOfHorizontalAnswers      = 7;
        private const int MaxNumberOfVerticalAnswers        = 15;


        /// <summary>
        /// True wenn bereits innerhalb eines OnChange Events
        /// </summary>
        private bool onChangeInProgress;


		/// <summary>
		///		Die Klasse ist ein typisiertes Dataset.
		/// </summary>
		public AssessmentObjects() : base ()
        {
            //
            // Event für das automatische Setzen der Index Felder.
            //
            this.Answer.RowChanged   += new DataRowChangeEventHandler(Answer_RowChanged);
            // All three handlers check and set the same onChangeInProgress flag, so while one of
            // them writes to a row, RowChanged events raised by those writes in any of the three
            // tables return at once.
            this.Question.RowChanged += new DataRowChangeEventHandler(Question_RowChanged);
            this.Assessment.RowChanged += new DataRowChangeEventHandler(Assessment_RowChanged);
        }


        /// <summary>
        /// Recomputes two derived fields on each AssessmentRow. MaxNumberOfColumns becomes one more
        /// than the largest answer count among its questions, and AssessmentType becomes a question
        /// type joined with the type of that question's first answer. Called only from
        /// GetAssessmentError, which ignores any exception thrown here.
        /// </summary>
        private void InitializeStyleParameters()
        {
            // Iterates the assessment rows by index; an assessment without questions skips the
            // inner loop and keeps its previous AssessmentType.
            for (int i=0; i < Assessment.Count; i++)
            {
                // Starts at 1, so an assessment without questions still gets one column; with
                // questions of 3 and 5 answers the result is 6.
                int MaxNumberOfColumns = 1;

                // GetQuestionRows returns the child rows as an array and is called anew in each
                // step; GetLength(0) is that array's length.
                for (int j = 0; j < Assessment[i].GetQuestionRows().GetLength(0); j++)
                {
                    if (MaxNumberOfColumns < ((AssessmentDataSet.QuestionRow)Assessment[i].GetQuestionRows().GetValue(j)).GetAnswerRows().GetLength(0) + 1)
                    {
                        MaxNumberOfColumns = ((AssessmentDataSet.QuestionRow)Assessment[i].GetQuestionRows().GetValue(j)).GetAnswerRows().GetLength(0) + 1;
                    }

                    // Overwritten for each question, so the last question decides; a VS question
                    // whose first answer is S yields "VSS". A question without answers makes
                    // GetValue(0) throw, which leaves the method before MaxNumberOfColumns of this
                    // assessment is written.
                    Assessment[i].AssessmentType = ((AssessmentDataSet.QuestionRow) Assessment[i].GetQuestionRows().GetValue(j)).QuestionType+((AssessmentDataSet.AnswerRow) ((AssessmentDataSet.QuestionRow)Assessment[i].GetQuestionRows().GetValue(j)).GetAnswerRows().GetValue(0)).AnswerType;
                }
                // Written once per assessment after all its questions are seen; GetAssessmentError
                // compares matrix answer counts against this value minus one.
                Assessment[i].MaxNumberOfColumns = MaxNumberOfColumns;
            }
        }

        /// <summary>
        /// Vergibt dem Assessment eine ID, wenn keine gültige vorhanden ist.
        /// </summary>
        private void Assessment_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Writing the ID below raises RowChanged again on the same row; the flag turns that
            // nested call, and any event from the other two tables in the meantime, into a no-op.
            if (onChangeInProgress)
            {
                return;
            }
            onChangeInProgress = true;

            //
            // add ID if no legal ID is there
            //
            try
            {
                // Only a null or empty ID is replaced; an existing ID, even a repeated one, is
                // left unchanged. Setting ID to the empty string first replaces a null, so the
                // loop condition reads a string.
                if (((AssessmentDataSet.AssessmentRow)e.Row).IsIDNull() || ((AssessmentDataSet.AssessmentRow)e.Row).ID == "")
                {
                    ((AssessmentDataSet.AssessmentRow)e.Row).ID = "";

                    int counter = 1;

                    // Tries "s1", "s2" and so on. When an assignment throws, ID stays empty and
                    // the counter moves on, so the first value the row accepts is kept.
                    while (((AssessmentDataSet.AssessmentRow)e.Row).ID == "")
                    {
                        try
                        {
                            ((AssessmentDataSet.AssessmentRow)e.Row).ID = "s" + counter;
                        }
                        catch
                        {
                            counter++;
                        }
                    }
                }
            }
            catch
            {
            }

            // Every exception inside the handler is caught above, so this reset is always reached
            // and later changes are handled again.
            onChangeInProgress = false;
 
		}


        /// <summary>
        /// Fills the ID the same way as for assessments, with prefix "q", then repairs
        /// QuestionType. The code is upper-cased, and an unknown code is replaced by the type of
        /// another question of the same assessment, or else by HS. So "vs" becomes "VS", "X" with a
        /// sibling of type HM becomes "HM", and "X" with no siblings becomes "HS".
        /// </summary>
        private void Question_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (onChangeInProgress)
            {
                return;
            }
            onChangeInProgress = true;

            //
            // add ID if no legal ID is there
            //
            try
            {
                // Replaces only a null or empty ID; candidates "q1", "q2" and so on are tried
                // until one assignment does not throw.
                if (((AssessmentDataSet.QuestionRow)e.Row).IsIDNull() || ((AssessmentDataSet.QuestionRow)e.Row).ID == "")
                {
                    ((AssessmentDataSet.QuestionRow)e.Row).ID = "";

                    int counter = 1;

                    while (((AssessmentDataSet.QuestionRow)e.Row).ID == "")
                    {
                        try
                        {
                            ((AssessmentDataSet.QuestionRow)e.Row).ID = "q" + counter;
                        }
                        catch
                        {
                            counter++;
                        }
                    }
                }
            }
            catch
            {
            }

            //
            // correct Questiontype
            //
            try
            {
                ((AssessmentDataSet.QuestionRow)e.Row).QuestionType = ((AssessmentDataSet.QuestionRow)e.Row).QuestionType.ToUpper();

                // Only a code outside HS, HM, VS and MM goes on to the sibling search; a valid
                // code is kept once upper-cased.
                if (
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeHorizontalSingle &&
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeHorizontalMultiple &&
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeVerticalSingle &&
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeMatrixMultiple 
                    )
                {
                    // The loop does not stop at a match, so the last qualifying question in table
                    // order supplies the type, and that copied type is not checked here.
                    for (int i = 0; i < Question.Count; i++)
                    {
                        //
                        // search through all other questions of the same assessment for a matching Questiontype
                        //
                        try
                        {
                            // Siblings share the same parent AssessmentRow; comparing IDs keeps
                            // the changed row from copying its own value. An exception from one
                            // row only skips that row.
                            if (Question[i].Assessment == ((AssessmentDataSet.QuestionRow)e.Row).Assessment && Question[i].ID != ((AssessmentDataSet.QuestionRow)e.Row).ID)
                            {
                                ((AssessmentDataSet.QuestionRow)e.Row).QuestionType = Question[i].QuestionType;
                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
            catch
            {
            }


            // This second pass catches what the sibling search left invalid, such as an unknown
            // type copied from a sibling or a question with no siblings, and sets HS. If reading
            // QuestionType throws, both blocks are left early and the value stays as it was.
            try
            {
                ((AssessmentDataSet.QuestionRow)e.Row).QuestionType = ((AssessmentDataSet.QuestionRow)e.Row).QuestionType.ToUpper();

                if
                    (
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeHorizontalSingle &&
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeHorizontalMultiple &&
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeVerticalSingle &&
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType != AssessmentObjects.QuestionTypeMatrixMultiple 
                    )
                {
                    ((AssessmentDataSet.QuestionRow)e.Row).QuestionType = AssessmentObjects.QuestionTypeHorizontalSingle;
                }
            }
            catch
            {
            }

            onChangeInProgress = false;

        }


        /// <summary>
        /// Fills the ID the same way, with prefix "a", then makes two repairs. Value is forced into
        /// a boolean string, and AnswerType into S or M, first by copying from another answer of
        /// the same question and otherwise by falling back to S.
        /// </summary>
        private void Answer_RowChanged(Object sender, DataRowChangeEventArgs e)
        {
            if (onChangeInProgress)
            {
                return;
            }
            onChangeInProgress = true;

            //
            // add ID if no legal ID is there
            //
            try
            {
                // Replaces only a null or empty ID; the loop tries "a1", "a2" and so on and keeps
                // the first assignment that does not throw.
                if (((AssessmentDataSet.AnswerRow)e.Row).IsIDNull() || ((AssessmentDataSet.AnswerRow)e.Row).ID == "")
                {
                    ((AssessmentDataSet.AnswerRow)e.Row).ID = "";

                    int counter = 1;

                    while (((AssessmentDataSet.AnswerRow)e.Row).ID == "")
                    {
                        try
                        {
                            ((AssessmentDataSet.AnswerRow)e.Row).ID = "a" + counter;
                        }
                        catch
                        {
                            counter++;
                        }
                    }
                }
            }
            catch
            {
            }


            try
            {
                // The result is discarded; only whether the conversion throws matters. A string
                // such as "true" or "FALSE" passes and is kept as written, while "1", "yes" or a
                // Value whose read throws is replaced by "False".
                Convert.ToBoolean(((AssessmentDataSet.AnswerRow)e.Row).Value);
            }
            catch
            {
                ((AssessmentDataSet.AnswerRow)e.Row).Value = Boolean.FalseString;
            }


            //
            // correct Answertype
            //
            try
            {
                ((AssessmentDataSet.AnswerRow)e.Row).AnswerType = ((AssessmentDataSet.AnswerRow)e.Row).AnswerType.ToUpper();

                // Upper-casing happens first, so "m" becomes "M" and passes; only codes other than
                // S and M look for a sibling answer.
                if (
                    ((AssessmentDataSet.AnswerRow)e.Row).AnswerType != AnswerTypeSingle &&
                    ((AssessmentDataSet.AnswerRow)e.Row).AnswerType != AnswerTypeMultiple 
                    )
                {
                    // Siblings are answers with the same parent QuestionRow and a different ID.
                    // Without a break, the last such answer in table order wins, and its type is
                    // copied unchecked.
                    for(int i = 0; i < Answer.Count; i++)
                    {
                        //
                        // search through all other answers of the same question for a matching answertype
                        //
                        try
                        {
                            if (Answer[i].Question == ((AssessmentDataSet.AnswerRow)e.Row).Question && Answer[i].ID != ((AssessmentDataSet.AnswerRow)e.Row).ID)
                            {
                                ((AssessmentDataSet.AnswerRow)e.Row).AnswerType = Answer[i].AnswerType;
                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
            catch
            {
            }


            // Unlike the question handler, this pass does not upper-case again; anything that is
            // still not exactly S or M, such as a copied invalid code, becomes S.
            try
            {
                if
                    (
                    ((AssessmentDataSet.AnswerRow)e.Row).AnswerType != AnswerTypeSingle &&
                    ((AssessmentDataSet.AnswerRow)e.Row).AnswerType != AnswerTypeMultiple
                    )
                {
                    ((AssessmentDataSet.AnswerRow)e.Row).AnswerType = AnswerTypeSingle;
                }

            }
            catch
            {
            }

            onChangeInProgress = false;

        }


        /// <summary>
        /// Returns the first rule violation as a message that names the assessment, and where
        /// relevant the question, by Text and ID, or "No error" when all checks pass. Per
        /// assessment the checks run in this order: question presence and question count for the
        /// first question's type, then per question answer presence, equal question types, answer
        /// count for the type pair, and equal answer types.
        /// </summary>
        public string GetAssessmentError()
        {
            // Declared outside the try so the final catch can name the assessment and question
            // that were being read when an exception occurred.
            int ii = 0;
            int jj = 0;

            try
            {
                //
                // are there Assessments?
                //
                if (Assessment.Count < 1)
                {
                    // An empty Assessment table is reported before any other check runs.
                    return "No Assessment.";
                }
                else
                {
                    try
                    {
                        // Refreshes MaxNumberOfColumns, which the matrix answer count check
                        // depends on; if this throws, the checks run with whatever values the rows
                        // already hold.
                        InitializeStyleParameters();
                    }
                    catch
                    {}

                    for (ii = 0; ii < Assessment.Count;ii++)
                    {
                        //
                        // are there Questions?
                        //
                        if (Assessment[ii].GetQuestionRows().GetLength(0) < 1)
                        {
                            // An assessment with zero questions stops the whole check here, even
                            // if later assessments are fine.
                            return Assessment[ii].Text + " (" + Assessment[ii].ID + "): No Question.";
                        }

                        //
                        // check if there is a valid number of Questions
                        //
                        switch (((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(0)).QuestionType)
                        {

                            //
                            // except for Matrix
                            //
                            case (AssessmentObjects.QuestionTypeMatrixMultiple):
                                // Matrix assessments need 2 to 15 questions. The type is taken
                                // from the first question only; the other questions are compared
                                // with it later.
                                if
                                    (
                                        Assessment[ii].GetQuestionRows().GetLength(0) >= AssessmentObjects.MinNumberOfMultipleQuestions &&
                                        Assessment[ii].GetQuestionRows().GetLength(0) <= AssessmentObjects.MaxNumberOfMatrixQuestions
                                    )
                                {
                                }
                                else
                                {
                                    return Assessment[ii].Text + " (" + Assessment[ii].ID + "): Wrong number of Questions.";
                                }
                                break;


                            //
                            // default
                            //
                            default:
                                // Any code other than HS, HM and VS lands here and is rejected,
                                // with case taken into account.
                                if (
                                    ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(0)).QuestionType != AssessmentObjects.QuestionTypeHorizontalSingle &&
                                    ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(0)).QuestionType != AssessmentObjects.QuestionTypeHorizontalMultiple &&
                                    ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(0)).QuestionType != AssessmentObjects.QuestionTypeVerticalSingle 
                                    )
                                {
                                    return Assessment[ii].Text + " (" + Assessment[ii].ID + "): Wrong Question type.";
                                }
                                else
                                {
                                    //
                                    // check if there is a valid number of Single Horizontal and Vertical Questions
                                    //
                                    if  
                                    (
                                    ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(0)).QuestionType == AssessmentObjects.QuestionTypeHorizontalSingle && 
                                    Assessment[ii].GetQuestionRows().GetLength(0) == AssessmentObjects.NumberOfSingleQuestions 
                                    )
                                    {
                                    }
                                    else
                                    //
                                    // check if there is a valid number of Multiple Horizontal Questions
                                    //
                                    if  
                                    (
                                    ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(0)).QuestionType == AssessmentObjects.QuestionTypeHorizontalMultiple && 
                                    Assessment[ii].GetQuestionRows().GetLength(0) >= AssessmentObjects.MinNumberOfMultipleQuestions && 
                                    Assessment[ii].GetQuestionRows().GetLength(0) <= AssessmentObjects.MaxNumberOfMultipleQuestions
                                    )
                                    {
                                    }
                                    else
                                    //
                                    // check if there is a valid number of Single Vertical Questions
                                    //
                                    if  
                                    (
                                    ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(0)).QuestionType == AssessmentObjects.QuestionTypeVerticalSingle && 
                                    Assessment[ii].GetQuestionRows().GetLength(0) == AssessmentObjects.NumberOfSingleQuestions 
                                    )
                                    {
                                    }
                                    else
                                    {
                                        // Reached when the count does not fit the type: HS and VS
                                        // need exactly one question, HM needs two to five. An HM
                                        // assessment with 6 questions ends here.
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + "): Wrong number of Questions.";
                                    }
                                }
                                break;

                        }

                        // Reset for each assessment; type1 keeps the first question's type, and
                        // type2 the type of the first answer of the first question.
                        string type1 = "";
                        string type2 = "";

                        // Questions are checked in the order GetQuestionRows returns them, and the
                        // first failing question ends the method.
                        for (jj = 0; jj < Assessment[ii].GetQuestionRows().GetLength(0) ;jj++)
                        {
                            //
                            // are there Answers?
                            //
                            if (((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) < 1)
                            {
                                return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): No Answer.";
                            }

                            //
                            // get first question type
                            //
                            if (jj == 0)
                            {
                                // The first question sets the type that every other question of
                                // this assessment must match.
                                type1 = ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).QuestionType;
                            }
                            else
                            {
                                //
                                // are all question types the same?
                                //
                                if (type1 != ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).QuestionType)
                                {
                                    // Compared only against the first question, so a single
                                    // differing question fails the whole assessment.
                                    return Assessment[ii].Text + " (" + Assessment[ii].ID + "): Mixed Question Types.";
                                }
                            }

                            //
                            // check if there is a valid number of Answers
                            //
                            switch (((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).QuestionType + ((AssessmentDataSet.AnswerRow)((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetValue(0)).AnswerType)
                            {

                                // The switch key joins the question type with the type of the
                                // question's first answer, so an HS question with S answers gives
                                // "HSS". HS and HM questions allow 2 to 7 answers, whether the
                                // answers are S or M.
                                case (AssessmentObjects.QuestionTypeHorizontalSingle + AssessmentObjects.AnswerTypeSingle):
                                    if(
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) >= AssessmentObjects.MinNumberOfAnswers && 
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) <= AssessmentObjects.MaxNumberOfHorizontalAnswers
                                    )
                                    {
                                    }
                                    else
                                    {
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers.";
                                    }
                                    break;
                                case (AssessmentObjects.QuestionTypeHorizontalSingle + AssessmentObjects.AnswerTypeMultiple):
                                    if(
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) >= AssessmentObjects.MinNumberOfAnswers && 
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) <= AssessmentObjects.MaxNumberOfHorizontalAnswers
                                    )
                                    {
                                    }
                                    else
                                    {
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers.";
                                    }
                                    break;
                                // Vertical single questions take up to MaxNumberOfVerticalAnswers,
                                // 15, against 7 for the horizontal types.
                                case (AssessmentObjects.QuestionTypeVerticalSingle + AssessmentObjects.AnswerTypeSingle):
                                    if(
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) >= AssessmentObjects.MinNumberOfAnswers && 
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) <= AssessmentObjects.MaxNumberOfVerticalAnswers
                                    )
                                    {
                                    }
                                    else
                                    {
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers.";
                                    }
                                    break;
                                case (AssessmentObjects.QuestionTypeVerticalSingle + AssessmentObjects.AnswerTypeMultiple):
                                    if(
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) >= AssessmentObjects.MinNumberOfAnswers && 
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) <= AssessmentObjects.MaxNumberOfVerticalAnswers
                                    )
                                    {
                                    }
                                    else
                                    {
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers.";
                                    }
                                    break;
                                case (AssessmentObjects.QuestionTypeHorizontalMultiple + AssessmentObjects.AnswerTypeSingle):
                                    if(
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) >= AssessmentObjects.MinNumberOfAnswers && 
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) <= AssessmentObjects.MaxNumberOfHorizontalAnswers
                                    )
                                    {
                                    }
                                    else
                                    {
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers.";
                                    }
                                    break;
                                case (AssessmentObjects.QuestionTypeHorizontalMultiple + AssessmentObjects.AnswerTypeMultiple):
                                    if(
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) >= AssessmentObjects.MinNumberOfAnswers && 
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) <= AssessmentObjects.MaxNumberOfHorizontalAnswers
                                    )
                                    {
                                    }
                                    else
                                    {
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers.";
                                    }
                                    break;
                                // A matrix question must have exactly as many answers as the
                                // largest question of its assessment, so all questions share one
                                // count, and that count must lie between 2 and 7. With answer
                                // counts 3, 3 and 4, MaxNumberOfColumns is 5, and the first
                                // question fails with the "same for all" message.
                                case (AssessmentObjects.QuestionTypeMatrixMultiple + AssessmentObjects.AnswerTypeSingle):
                                    if(
                                     ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) == Assessment[ii].MaxNumberOfColumns - 1
                                    )
                                    {
                                        // Checked only after the count matched the maximum, so an
                                        // equal but out-of-range count, such as 8 answers on every
                                        // question, yields the plain count message.
                                        if(
                                            ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) < AssessmentObjects.MinNumberOfAnswers || 
                                            ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0) > AssessmentObjects.MaxNumberOfHorizontalAnswers
                                            )
                                        {
                                            return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers.";
                                        }
                                        else
                                        {
                                        }
                                    }
                                    else
                                    {
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong number of Answers. It must be the same for all Answers to this Question.";
                                    }
                                    break;
                                // Every combination not listed, among them MM with M answers, is
                                // reported as a wrong answer type.
                                default:
                                    return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Wrong Answer type.";
                            }

                            // type2 is set from the first answer of the first question. All other
                            // answers of the assessment, including the rest of the first question,
                            // are compared against that value.
                            for (int k = 0; k < ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetLength(0); k++)
                            {
                                //
                                // get first answer type
                                //
                                if (jj == 0 && k == 0)
                                {
                                    type2 = ((AssessmentDataSet.AnswerRow)((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetValue(k)).AnswerType;
                                }
                                else
                                {
                                    //
                                    // are all answer types the same?
                                    //
                                    if (type2 != ((AssessmentDataSet.AnswerRow)((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).GetAnswerRows().GetValue(k)).AnswerType)
                                    {
                                        // Because type2 comes from the first question, a later
                                        // question whose answers agree among themselves still
                                        // fails if they differ from that first answer.
                                        return Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + "): Mixed Answer Types.";
                                    }
                                }
                            }

                        }
                    }
                }

                // Reached only when every assessment, question and answer has passed all checks.
                return "No error";
            }
            catch
            {
                // Builds the message from ii and jj as they stood when the exception was raised,
                // naming the assessment and question whose data was being read.
                return "Unknown Error." + Environment.NewLine + "Please check " + Assessment[ii].Text + " (" + Assessment[ii].ID + ") / " + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).Text + " (" + ((AssessmentDataSet.QuestionRow)Assessment[ii].GetQuestionRows().GetValue(jj)).ID + ")";
            }
        }
	}
}
