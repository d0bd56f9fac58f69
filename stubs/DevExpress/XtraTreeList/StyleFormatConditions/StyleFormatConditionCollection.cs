// Stand-in for DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection: the format conditions of a tree list.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
	public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
	{
		public void AddRange(StyleFormatCondition[] conditions)
		{
			foreach (StyleFormatCondition condition in conditions)
			{
				if (condition != null)
					Add(condition);
			}
		}
	}
}
