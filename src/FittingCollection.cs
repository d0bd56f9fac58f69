/*
 * Exposes the current fitting of each side, as returned by FittingTools.GetCurrentFitting, as a
 * collection that stores nothing; Count, Sides and CopyTo query every side afresh, and enumeration
 * goes through FittingEnumerator.
 */
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FittingCollection : System.Collections.ICollection
	{
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new FittingEnumerator();
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public int Count
		{
			get
			{
				int count = 0;

				Side side;
				// Counts the sides in Side.Sides whose current fitting is non-null.
				foreach (ESide eside in Side.Sides)
				{
					side = (Side)eside;
					if (FittingTools.GetCurrentFitting(side) != null)
					{
						count++;
					}
				}

				return count;
			}
		}

		public ZalleRo.AppFramework.Side Sides
		{
			get
			{
				int count = Count;
				// Two fittings map to Both and none to NotSet; with one, the Left check picks Left
				// or Right.
				if (count == 2)
				{
					return Side.Both;
				}
				else if (count == 0)
				{
					return Side.NotSet;
				}
				else if (FittingTools.GetCurrentFitting(Side.Left) != null)
				{
					return Side.Left;
				}
				else
				{
					return Side.Right;
				}
			}
		}

		public void CopyTo(System.Array array, int index)
		{
			Side side;
			foreach (ESide eside in Side.Sides)
			{
				side = (Side)eside;
				if (FittingTools.GetCurrentFitting(side) != null)
				{
					array.SetValue(FittingTools.GetCurrentFitting(side), index);
					// Filled slots are consecutive, with empty sides skipped.
					index++;
				}
			}
		}

		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
	}
}
