// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCollection: the repository items a control owns.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemCollection : Collection<RepositoryItem>
	{
		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem item in items)
			{
				if (item != null)
					Add(item);
			}
		}
	}
}
