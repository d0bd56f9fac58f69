// Stand-in for the platform's list of the data points of a graph line.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Gui
{
	public class DataPointArray : List<DataPoint>
	{
		public DataPointArray()
		{
		}

		public DataPointArray(double[] x, double[] y)
		{
			AddRange(x, y);
		}

		public void Add(double x, double y)
		{
			Add(new DataPoint(x, y));
		}

		public void AddRange(double[] x, double[] y)
		{
			int n = System.Math.Min(x.Length, y.Length);
			for (int i = 0; i < n; i++) Add(new DataPoint(x[i], y[i]));
		}

		/// <summary>The index of the point at x, or -1.</summary>
		public int IndexOfValueX(double x)
		{
			return FindIndex(p => System.Math.Abs(p.X - x) <= 1e-6 * System.Math.Max(1, System.Math.Abs(x)));
		}

		public double[] XValues
		{
			get { return ConvertAll(p => p.X).ToArray(); }
		}

		public double[] YValues
		{
			get { return ConvertAll(p => p.Y).ToArray(); }
		}
	}
}
