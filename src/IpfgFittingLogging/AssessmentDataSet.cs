using System;
using System.Data;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
	/// <summary>
	/// Typed data set of the fitting assessments: Assessment 1-n Question 1-n Answer, related by ID.
	/// Relations[0] links assessments to questions, Relations[1] questions to answers; both are
	/// nested, as in the assessment configuration XML.
	/// </summary>
	public class AssessmentDataSet : DataSet
	{
		#region Fields

		private readonly AssessmentDataTable _assessment;
		private readonly QuestionDataTable _question;
		private readonly AnswerDataTable _answer;

		#endregion

		public AssessmentDataSet()
		{
			DataSetName = "AssessmentDataSet";
			_assessment = new AssessmentDataTable();
			_question = new QuestionDataTable();
			_answer = new AnswerDataTable();
			Tables.Add(_assessment);
			Tables.Add(_question);
			Tables.Add(_answer);
			Relations.Add(new DataRelation("Assessment_Question", _assessment.IDColumn, _question.AssessmentColumn) { Nested = true });
			Relations.Add(new DataRelation("Question_Answer", _question.IDColumn, _answer.QuestionColumn) { Nested = true });
		}

		#region Tables

		public AssessmentDataTable Assessment
		{
			get { return _assessment; }
		}

		public QuestionDataTable Question
		{
			get { return _question; }
		}

		public AnswerDataTable Answer
		{
			get { return _answer; }
		}

		#endregion

		#region Helpers

		private static DataColumn AddColumn(DataTable table, string name, Type type)
		{
			DataColumn column = new DataColumn(name, type);
			table.Columns.Add(column);
			return column;
		}

		private static DataColumn AddIdColumn(DataTable table)
		{
			DataColumn column = AddColumn(table, "ID", typeof(string));
			column.Unique = true;
			return column;
		}

		private static T Get<T>(DataRow row, DataColumn column)
		{
			if (row.IsNull(column))
				throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table '" + column.Table.TableName + "' is DBNull.", null);
			return (T)row[column];
		}

		#endregion

		#region Assessment

		public class AssessmentDataTable : DataTable
		{
			internal readonly DataColumn IDColumn;
			internal readonly DataColumn TextColumn;
			internal readonly DataColumn AssessmentTypeColumn;
			internal readonly DataColumn MaxNumberOfColumnsColumn;

			public AssessmentDataTable() : base("Assessment")
			{
				IDColumn = AddIdColumn(this);
				TextColumn = AddColumn(this, "Text", typeof(string));
				AssessmentTypeColumn = AddColumn(this, "AssessmentType", typeof(string));
				MaxNumberOfColumnsColumn = AddColumn(this, "MaxNumberOfColumns", typeof(int));
				MaxNumberOfColumnsColumn.DefaultValue = 1;
				AddColumn(this, "Order", typeof(int));
			}

			public int Count
			{
				get { return Rows.Count; }
			}

			public AssessmentRow this[int index]
			{
				get { return (AssessmentRow)Rows[index]; }
			}

			protected override Type GetRowType()
			{
				return typeof(AssessmentRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AssessmentRow(builder);
			}
		}

		public class AssessmentRow : DataRow
		{
			private readonly AssessmentDataTable _table;

			internal AssessmentRow(DataRowBuilder builder) : base(builder)
			{
				_table = (AssessmentDataTable)Table;
			}

			public string ID
			{
				get { return Get<string>(this, _table.IDColumn); }
				set { this[_table.IDColumn] = value; }
			}

			public string Text
			{
				get { return Get<string>(this, _table.TextColumn); }
				set { this[_table.TextColumn] = value; }
			}

			public string AssessmentType
			{
				get { return Get<string>(this, _table.AssessmentTypeColumn); }
				set { this[_table.AssessmentTypeColumn] = value; }
			}

			public int MaxNumberOfColumns
			{
				get { return Get<int>(this, _table.MaxNumberOfColumnsColumn); }
				set { this[_table.MaxNumberOfColumnsColumn] = value; }
			}

			public bool IsIDNull()
			{
				return IsNull(_table.IDColumn);
			}

			public QuestionRow[] GetQuestionRows()
			{
				return Array.ConvertAll(GetChildRows(Table.ChildRelations[0]), r => (QuestionRow)r);
			}
		}

		#endregion

		#region Question

		public class QuestionDataTable : DataTable
		{
			internal readonly DataColumn IDColumn;
			internal readonly DataColumn TextColumn;
			internal readonly DataColumn QuestionTypeColumn;
			internal readonly DataColumn AssessmentColumn;

			public QuestionDataTable() : base("Question")
			{
				IDColumn = AddIdColumn(this);
				TextColumn = AddColumn(this, "Text", typeof(string));
				QuestionTypeColumn = AddColumn(this, "QuestionType", typeof(string));
				AssessmentColumn = AddColumn(this, "Assessment", typeof(string));
				AddColumn(this, "Order", typeof(int));
			}

			public int Count
			{
				get { return Rows.Count; }
			}

			public QuestionRow this[int index]
			{
				get { return (QuestionRow)Rows[index]; }
			}

			protected override Type GetRowType()
			{
				return typeof(QuestionRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new QuestionRow(builder);
			}
		}

		public class QuestionRow : DataRow
		{
			private readonly QuestionDataTable _table;

			internal QuestionRow(DataRowBuilder builder) : base(builder)
			{
				_table = (QuestionDataTable)Table;
			}

			public string ID
			{
				get { return Get<string>(this, _table.IDColumn); }
				set { this[_table.IDColumn] = value; }
			}

			public string Text
			{
				get { return Get<string>(this, _table.TextColumn); }
				set { this[_table.TextColumn] = value; }
			}

			public string QuestionType
			{
				get { return Get<string>(this, _table.QuestionTypeColumn); }
				set { this[_table.QuestionTypeColumn] = value; }
			}

			/// <summary>ID of the assessment this question belongs to.</summary>
			public string Assessment
			{
				get { return Get<string>(this, _table.AssessmentColumn); }
				set { this[_table.AssessmentColumn] = value; }
			}

			public bool IsIDNull()
			{
				return IsNull(_table.IDColumn);
			}

			public AnswerRow[] GetAnswerRows()
			{
				return Array.ConvertAll(GetChildRows(Table.ChildRelations[0]), r => (AnswerRow)r);
			}
		}

		#endregion

		#region Answer

		public class AnswerDataTable : DataTable
		{
			internal readonly DataColumn IDColumn;
			internal readonly DataColumn TextColumn;
			internal readonly DataColumn AnswerTypeColumn;
			internal readonly DataColumn ValueColumn;
			internal readonly DataColumn QuestionColumn;

			public AnswerDataTable() : base("Answer")
			{
				IDColumn = AddIdColumn(this);
				TextColumn = AddColumn(this, "Text", typeof(string));
				AnswerTypeColumn = AddColumn(this, "AnswerType", typeof(string));
				ValueColumn = AddColumn(this, "Value", typeof(string));
				QuestionColumn = AddColumn(this, "Question", typeof(string));
				AddColumn(this, "Order", typeof(int));
			}

			public int Count
			{
				get { return Rows.Count; }
			}

			public AnswerRow this[int index]
			{
				get { return (AnswerRow)Rows[index]; }
			}

			protected override Type GetRowType()
			{
				return typeof(AnswerRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AnswerRow(builder);
			}
		}

		public class AnswerRow : DataRow
		{
			private readonly AnswerDataTable _table;

			internal AnswerRow(DataRowBuilder builder) : base(builder)
			{
				_table = (AnswerDataTable)Table;
			}

			public string ID
			{
				get { return Get<string>(this, _table.IDColumn); }
				set { this[_table.IDColumn] = value; }
			}

			public string Text
			{
				get { return Get<string>(this, _table.TextColumn); }
				set { this[_table.TextColumn] = value; }
			}

			public string AnswerType
			{
				get { return Get<string>(this, _table.AnswerTypeColumn); }
				set { this[_table.AnswerTypeColumn] = value; }
			}

			/// <summary>"True" or "False": whether the answer is ticked.</summary>
			public string Value
			{
				get { return Get<string>(this, _table.ValueColumn); }
				set { this[_table.ValueColumn] = value; }
			}

			/// <summary>ID of the question this answer belongs to.</summary>
			public string Question
			{
				get { return Get<string>(this, _table.QuestionColumn); }
				set { this[_table.QuestionColumn] = value; }
			}

			public bool IsIDNull()
			{
				return IsNull(_table.IDColumn);
			}
		}

		#endregion
	}
}
