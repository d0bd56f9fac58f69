// Stand-in for the platform's graph axis: its range, linear or logarithmic scale, grid, label and snap steps.
using System;
using System.Collections.Generic;
using System.Globalization;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Gui
{
	public class Axis
	{
		private readonly GraphControl _owner;
		private double _rangeStart;
		private double _rangeEnd;
		private bool _isInverted;

		/// <summary>
		/// An axis from rangeStart to rangeEnd. A linear axis (logBase 0) has grid lines every gridStep, labels every labelStep and
		/// snaps to snapStep; a logarithmic one (logBase 10) has labels at labelValues, grid lines at gridValues and snaps to snapValues.
		/// </summary>
		public Axis(GraphControl owner, double rangeStart, double rangeEnd, bool isInverted, double gridStep, double snapStep, double labelStep,
			int logBase, string labelValues, string gridValues, string snapValues)
		{
			_owner = owner;
			_rangeStart = rangeStart;
			_rangeEnd = rangeEnd;
			_isInverted = isInverted;
			GridStep = gridStep;
			SnapStep = snapStep;
			LabelStep = labelStep;
			LogBase = logBase;
			LabelValues = Parse(labelValues);
			GridValues = Parse(gridValues);
			SnapValues = Parse(snapValues);
		}

		public double RangeStart
		{
			get { return _rangeStart; }
			set { _rangeStart = value; Changed(); }
		}

		public double RangeEnd
		{
			get { return _rangeEnd; }
			set { _rangeEnd = value; Changed(); }
		}

		public bool IsInverted
		{
			get { return _isInverted; }
			set { _isInverted = value; Changed(); }
		}

		public double GridStep { get; private set; }

		public double SnapStep { get; private set; }

		public double LabelStep { get; private set; }

		public int LogBase { get; private set; }

		public double[] LabelValues { get; private set; }

		public double[] GridValues { get; private set; }

		public double[] SnapValues { get; private set; }

		/// <summary>The values curves are sampled on along this axis; setting it also sets the grid lines.</summary>
		public DoubleArray LogGrid
		{
			get { return new DoubleArray(GridValues.Length > 0 ? GridValues : new List<double>(Labels()).ToArray()); }
			set
			{
				GridValues = value == null ? new double[0] : value.ToArray();
				Changed();
			}
		}

		public bool IsLogarithmic
		{
			get { return LogBase > 1 && _rangeStart > 0 && _rangeEnd > 0; }
		}

		/// <summary>Position 0..1 of value along the axis.</summary>
		public double ToRelative(double value)
		{
			double start = _rangeStart, end = _rangeEnd;
			double rel;
			if (IsLogarithmic)
			{
				rel = (Math.Log(Math.Max(value, 1e-9)) - Math.Log(start)) / (Math.Log(end) - Math.Log(start));
			}
			else
			{
				rel = end == start ? 0 : (value - start) / (end - start);
			}
			return _isInverted ? 1 - rel : rel;
		}

		/// <summary>The value at position 0..1 along the axis.</summary>
		public double FromRelative(double rel)
		{
			if (_isInverted) rel = 1 - rel;
			if (IsLogarithmic)
			{
				return Math.Exp(Math.Log(_rangeStart) + rel * (Math.Log(_rangeEnd) - Math.Log(_rangeStart)));
			}
			return _rangeStart + rel * (_rangeEnd - _rangeStart);
		}

		/// <summary>The nearest snap value (a listed value on a logarithmic axis, a multiple of SnapStep on a linear one), kept in range.</summary>
		public double Snap(double value)
		{
			double min = Math.Min(_rangeStart, _rangeEnd), max = Math.Max(_rangeStart, _rangeEnd);
			if (SnapValues.Length > 0)
			{
				double best = SnapValues[0];
				foreach (double v in SnapValues)
				{
					double d = IsLogarithmic ? Math.Abs(Math.Log(v) - Math.Log(Math.Max(value, 1e-9))) : Math.Abs(v - value);
					double bd = IsLogarithmic ? Math.Abs(Math.Log(best) - Math.Log(Math.Max(value, 1e-9))) : Math.Abs(best - value);
					if (d < bd) best = v;
				}
				return best;
			}
			if (SnapStep > 0) value = Math.Round(value / SnapStep) * SnapStep;
			return Math.Max(min, Math.Min(max, value));
		}

		/// <summary>Values where grid lines are drawn.</summary>
		public IEnumerable<double> GridLines()
		{
			return Steps(GridValues, GridStep);
		}

		/// <summary>Values where labels are written.</summary>
		public IEnumerable<double> Labels()
		{
			return Steps(LabelValues, LabelStep);
		}

		private IEnumerable<double> Steps(double[] values, double step)
		{
			if (values.Length > 0 || IsLogarithmic)
			{
				foreach (double v in values) yield return v;
				yield break;
			}
			if (step <= 0) yield break;
			double min = Math.Min(_rangeStart, _rangeEnd), max = Math.Max(_rangeStart, _rangeEnd);
			for (double v = Math.Ceiling(min / step) * step; v <= max + 1e-9; v += step) yield return v;
		}

		private void Changed()
		{
			if (_owner != null) _owner.Invalidate();
		}

		private static double[] Parse(string values)
		{
			List<double> result = new List<double>();
			foreach (string part in (values ?? "").Split(','))
			{
				double v;
				if (double.TryParse(part.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) result.Add(v);
			}
			return result.ToArray();
		}
	}
}
