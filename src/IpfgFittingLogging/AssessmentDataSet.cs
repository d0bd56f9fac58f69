/*
 * Typed ADO.NET data set whose three tables of assessment items are built in code rather than from
 * a schema. Each table derives from a shared base that adds the ID and Text columns and makes
 * NewRow create the matching typed row class. Each row class reads its columns through the shared
 * Get helper, which throws on DBNull. The constructor adds the tables before the relations. Rows
 * fetch their children by position in their table's ChildRelations.
 */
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
			// The tables must be in the set before relations between their columns can be added.
			Tables.Add(_assessment);
			Tables.Add(_question);
			Tables.Add(_answer);
			// Adding a relation creates constraints by default: parent IDs must be unique, and a
			// non-null child key must match an existing parent ID or the change throws. Nested
			// makes WriteXml write each child element inside its parent's element.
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
			// A second row with the same ID in one table throws a ConstraintException; the same ID
			// may appear in different tables.
			column.Unique = true;
			return column;
		}

		private static T Get<T>(DataRow row, DataColumn column)
		{
			// An unset column throws instead of returning null or zero, so callers test with
			// IsIDNull or row.IsNull first.
			if (row.IsNull(column))
				throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table '" + column.Table.TableName + "' is DBNull.", null);
			// A direct unboxing cast, so T must be the column's exact type, for example int for
			// the int columns.
			return (T)row[column];
		}

		#endregion

		#region Item base

		/// <summary>Columns and count shared by the three tables: ID and Text come first.</summary>
		public abstract class ItemDataTable : DataTable
		{
			internal readonly DataColumn IDColumn;
			internal readonly DataColumn TextColumn;

			protected ItemDataTable(string tableName) : base(tableName)
			{
				// Created in the base constructor, so ID and Text are columns 0 and 1 of every
				// table.
				IDColumn = AddIdColumn(this);
				TextColumn = AddColumn(this, "Text", typeof(string));
			}

			public int Count
			{
				get { return Rows.Count; }
			}
		}

		/// <summary>Table whose rows are TRow, made by the given constructor.</summary>
		public abstract class ItemDataTable<TRow> : ItemDataTable where TRow : ItemRow
		{
			private readonly Func<DataRowBuilder, TRow> _newRow;

			protected ItemDataTable(string tableName, Func<DataRowBuilder, TRow> newRow) : base(tableName)
			{
				_newRow = newRow;
			}

			public TRow this[int index]
			{
				// The cast holds because NewRowFromBuilder builds every row of the table as TRow.
				get { return (TRow)Rows[index]; }
			}

			/// <summary>
			/// Tells DataTable which row type to use when it creates typed row arrays.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(TRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				// DataTable calls this for every new row, whether made by NewRow or by loading
				// data, so each row is the typed subclass.
				return _newRow(builder);
			}
		}

		public abstract class ItemRow : DataRow
		{
			private readonly ItemDataTable _itemTable;

			internal ItemRow(DataRowBuilder builder) : base(builder)
			{
				// The cast holds because only an ItemDataTable builds these rows.
				_itemTable = (ItemDataTable)Table;
			}

			public string ID
			{
				get { return Get<string>(this, _itemTable.IDColumn); }
				set { this[_itemTable.IDColumn] = value; }
			}

			public string Text
			{
				get { return Get<string>(this, _itemTable.TextColumn); }
				set { this[_itemTable.TextColumn] = value; }
			}

			public bool IsIDNull()
			{
				return IsNull(_itemTable.IDColumn);
			}
		}

		#endregion

		#region Assessment

		public class AssessmentDataTable : ItemDataTable<AssessmentRow>
		{
			internal readonly DataColumn AssessmentTypeColumn;
			internal readonly DataColumn MaxNumberOfColumnsColumn;

			public AssessmentDataTable() : base("Assessment", builder => new AssessmentRow(builder))
			{
				AssessmentTypeColumn = AddColumn(this, "AssessmentType", typeof(string));
				MaxNumberOfColumnsColumn = AddColumn(this, "MaxNumberOfColumns", typeof(int));
				// New rows get 1, so MaxNumberOfColumns reads 1 instead of throwing when it was
				// never set.
				MaxNumberOfColumnsColumn.DefaultValue = 1;
				AddColumn(this, "Order", typeof(int));
			}
		}

		public class AssessmentRow : ItemRow
		{
			private readonly AssessmentDataTable _table;

			internal AssessmentRow(DataRowBuilder builder) : base(builder)
			{
				_table = (AssessmentDataTable)Table;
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

			public QuestionRow[] GetQuestionRows()
			{
				// The assessment table has one child relation, Assessment_Question, so index 0
				// gives its questions. The rows cast to QuestionRow because the question table
				// builds them.
				return Array.ConvertAll(GetChildRows(Table.ChildRelations[0]), r => (QuestionRow)r);
			}
		}

		#endregion

		#region Question

		public class QuestionDataTable : ItemDataTable<QuestionRow>
		{
			internal readonly DataColumn QuestionTypeColumn;
			internal readonly DataColumn AssessmentColumn;

			public QuestionDataTable() : base("Question", builder => new QuestionRow(builder))
			{
				QuestionTypeColumn = AddColumn(this, "QuestionType", typeof(string));
				// Holds the parent assessment's ID, which the Assessment_Question relation matches
				// against the assessment ID column.
				AssessmentColumn = AddColumn(this, "Assessment", typeof(string));
				AddColumn(this, "Order", typeof(int));
			}
		}

		public class QuestionRow : ItemRow
		{
			private readonly QuestionDataTable _table;

			internal QuestionRow(DataRowBuilder builder) : base(builder)
			{
				_table = (QuestionDataTable)Table;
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

			public AnswerRow[] GetAnswerRows()
			{
				// The question table's only child relation is Question_Answer. Assessment_Question
				// is one of its parent relations and does not count here, so index 0 gives the
				// answers.
				return Array.ConvertAll(GetChildRows(Table.ChildRelations[0]), r => (AnswerRow)r);
			}
		}

		#endregion

		#region Answer

		public class AnswerDataTable : ItemDataTable<AnswerRow>
		{
			internal readonly DataColumn AnswerTypeColumn;
			internal readonly DataColumn ValueColumn;
			internal readonly DataColumn QuestionColumn;

			public AnswerDataTable() : base("Answer", builder => new AnswerRow(builder))
			{
				AnswerTypeColumn = AddColumn(this, "AnswerType", typeof(string));
				ValueColumn = AddColumn(this, "Value", typeof(string));
				// Holds the parent question's ID, which the Question_Answer relation matches
				// against the question ID column.
				QuestionColumn = AddColumn(this, "Question", typeof(string));
				AddColumn(this, "Order", typeof(int));
			}
		}

		public class AnswerRow : ItemRow
		{
			private readonly AnswerDataTable _table;

			internal AnswerRow(DataRowBuilder builder) : base(builder)
			{
				_table = (AnswerDataTable)Table;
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
		}

		#endregion
	}
}
