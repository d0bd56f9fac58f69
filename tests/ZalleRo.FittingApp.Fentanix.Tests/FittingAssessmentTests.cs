/*
 * Builds assessment data by hand and checks how it corrects bad question and answer entries and
 * how it reports the first problem it finds.
 */
using Xunit;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FittingAssessmentTests
	{
		// The rules are checked on the assessment data itself; the questionnaire's job test reads them through
		// AssessmentManager.
		private static AssessmentObjects CreateWithOneAnswer(string questionType, string answerType, string value)
		{
			// One assessment, one question under it and one answer under that, each row pointing
			// to its parent's ID; the types and the value are taken as given.
			AssessmentObjects data = new AssessmentObjects();
			AssessmentDataSet.AssessmentRow assessment = (AssessmentDataSet.AssessmentRow)data.Assessment.NewRow();
			assessment.Text = "Satisfaction";
			data.Assessment.Rows.Add(assessment);
			AssessmentDataSet.QuestionRow question = (AssessmentDataSet.QuestionRow)data.Question.NewRow();
			question.Text = "Speech in quiet";
			question.QuestionType = questionType;
			question.Assessment = assessment.ID;
			data.Question.Rows.Add(question);
			AssessmentDataSet.AnswerRow answer = (AssessmentDataSet.AnswerRow)data.Answer.NewRow();
			answer.Text = "Good";
			answer.AnswerType = answerType;
			answer.Value = value;
			answer.Question = question.ID;
			data.Answer.Rows.Add(answer);
			return data;
		}

		[Fact]
		public void InvalidTypesAndValuesAreCorrected()
		{
			// The question type, answer type and value given here are not valid ones; each is
			// replaced, and the value becomes false.
			AssessmentObjects data = CreateWithOneAnswer("xx", "m", "yes");

			Assert.Equal(AssessmentObjects.QuestionTypeHorizontalSingle, data.Question[0].QuestionType);
			Assert.Equal(AssessmentObjects.AnswerTypeMultiple, data.Answer[0].AnswerType);
			Assert.Equal(bool.FalseString, data.Answer[0].Value);
		}

		[Fact]
		public void AssessmentCheckNamesTheFirstProblem()
		{
			Assert.Equal("No Assessment.", new AssessmentObjects().GetAssessmentError());
			// A single question of type MM is rejected as the wrong number of questions.
			AssessmentObjects data = CreateWithOneAnswer("MM", "S", "True");
			Assert.Equal("Satisfaction (s1): Wrong number of Questions.", data.GetAssessmentError());
		}
	}
}
