// Stand-in for the facade's client search: conditions applied to the stored personal data.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class PatientComplexQuery : IPatientComplexQuery
	{
		private readonly List<PatientQueryCondition> _conditions = new List<PatientQueryCondition>();

		public PatientQueryCondition[] Query
		{
			get { return _conditions.ToArray(); }
		}

		public void Add(PatientQueryFields field, PatientQueryOperators op, object value)
		{
			Add(ComplexQueryLogicalOperators.And, field, op, value);
		}

		public void Add(ComplexQueryLogicalOperators logical, PatientQueryFields field, PatientQueryOperators op, object value)
		{
			_conditions.Add(new PatientQueryCondition(logical, field, op, value));
		}

		/// <summary>True if the client matches the conditions, joined left to right.</summary>
		public bool Matches(IPersonalData pd)
		{
			bool result = true;
			for (int i = 0; i < _conditions.Count; i++)
			{
				bool match = Matches(_conditions[i], pd);
				result = i == 0 ? match
					: _conditions[i].Logical == ComplexQueryLogicalOperators.And ? result && match : result || match;
			}
			return result;
		}

		private static bool Matches(PatientQueryCondition c, IPersonalData pd)
		{
			object field = FieldValue(c.Field, pd);
			if (field == null)
				return true;
			if (field is string)
			{
				string text = (string)field;
				string wanted = Convert.ToString(c.Value) ?? string.Empty;
				switch (c.Operator)
				{
					case PatientQueryOperators.ApproximateMatch:
						return text.IndexOf(wanted, StringComparison.CurrentCultureIgnoreCase) >= 0;
					case PatientQueryOperators.Equal:
						return string.Equals(text, wanted, StringComparison.CurrentCultureIgnoreCase);
					case PatientQueryOperators.GreaterThanEqual:
						return string.Compare(text, wanted, StringComparison.CurrentCultureIgnoreCase) >= 0;
					default:
						return string.Compare(text, wanted, StringComparison.CurrentCultureIgnoreCase) < 0;
				}
			}
			DateTime date = (DateTime)field;
			DateTime other = Convert.ToDateTime(c.Value);
			switch (c.Operator)
			{
				case PatientQueryOperators.GreaterThanEqual: return date >= other;
				case PatientQueryOperators.LessThan: return date < other;
				default: return date.Date == other.Date;
			}
		}

		private static object FieldValue(PatientQueryFields field, IPersonalData pd)
		{
			switch (field)
			{
				case PatientQueryFields.PatientNumber:
					return pd.PatientNumber ?? string.Empty;
				case PatientQueryFields.FamilyName:
					return pd.LastName ?? string.Empty;
				case PatientQueryFields.BirthDate:
					return pd.BirthDate;
				case PatientQueryFields.DateOfLastVisit:
					return pd.DateLastFitting;
				default:
					return null;
			}
		}
	}
}
