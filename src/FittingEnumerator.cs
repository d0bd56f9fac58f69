/*
 * Enumerates current fittings by casting indexes 0 and 1 to Side and skipping sides that have
 * none.
 */
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FittingEnumerator : System.Collections.IEnumerator
	{
		public void Reset()
		{
			_index = -1;
		}

		public object Current
		{
			get
			{
				return FittingTools.GetCurrentFitting((Side)_index);
			}
		}

		public bool MoveNext()
		{
			_index++;
			if (_index > 1)
			{
				return false;
			}

			// An empty side recurses to the next index.
			return (FittingTools.GetCurrentFitting((Side)_index) != null) || MoveNext();
		}

		private int _index = -1;
	}
}
