// Stand-in for the platform's data point of a graph line: x, y and the symbol drawn there.
namespace ZalleRo.AppPlatform.Gui
{
	public struct DataPoint
	{
		public DataPoint(double x, double y)
			: this(x, y, GraphLine.DataPointSymbols.Default)
		{
		}

		public DataPoint(double x, double y, GraphLine.DataPointSymbols symbol)
		{
			X = x;
			Y = y;
			Symbol = symbol;
		}

		public double X;

		public double Y;

		/// <summary>Default draws the line's DataPointSymbol.</summary>
		public GraphLine.DataPointSymbols Symbol;

		public override string ToString()
		{
			return "(" + X + ", " + Y + ")";
		}
	}
}
