namespace EvklidFunctions
{
	/// <summary>
	/// The straight line a*x + b*y + c = 0; b is 0 for a vertical line.
	/// </summary>
	public class Line
	{
		public static readonly Line Base = new Line(new Vector(0, 0), new Vector(1, 0));

		public double a, b, c;

		public Line(Vector point1, Vector point2)
		{
			a = point1.y - point2.y;
			b = point2.x - point1.x;
			c = -a * point1.x - b * point1.y;
		}

		// (a, b) is at right angles to the line, (-b, a) along it.
		public Line GetPerpendicular(Vector point) => new Line(point, point + new Vector(a, b));
		public Line GetParalelLine(Vector point) => new Line(point, point + new Vector(-b, a));
	}
}
