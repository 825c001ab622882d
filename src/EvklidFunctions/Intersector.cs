using System;

namespace EvklidFunctions
{
	/// <summary>
	/// Every crossing point of two lines or circles, 0 to 2.
	/// </summary>
	public static class Intersector
	{
		public static Vector[] Intersect(Line line1, Line line2)
		{
			var determinant = line1.a * line2.b - line2.a * line1.b;
			if (DrawerEvklid.IsSmall(determinant))
				return new Vector[0];
			return new[] { new Vector(line1.b * line2.c - line2.b * line1.c, line2.a * line1.c - line1.a * line2.c) / determinant };
		}

		public static Vector[] Intersect(Line line, Circle circle)
		{
			// The foot of the perpendicular from the centre, then both ways along the line.
			var normalSquare = line.a * line.a + line.b * line.b;
			var foot = circle.Center - new Vector(line.a, line.b) * ((line.a * circle.x + line.b * circle.y + line.c) / normalSquare);
			var square = circle.r * circle.r - DrawerEvklid.GetRadius(circle.Center, foot, false);
			if (square < 0)
				return new Vector[0];
			var along = new Vector(-line.b, line.a) * Math.Sqrt(square / normalSquare);
			return new[] { foot + along, foot - along };
		}

		public static Vector[] Intersect(Circle circle1, Circle circle2)
		{
			var distance = DrawerEvklid.GetRadius(circle1.Center, circle2.Center, true);
			if (DrawerEvklid.IsSmall(distance))
				return new Vector[0];
			// The crossings lie on the common chord, at right angles to the line of centres.
			var along = (circle1.r * circle1.r - circle2.r * circle2.r + distance * distance) / (2 * distance);
			var square = circle1.r * circle1.r - along * along;
			if (square < 0)
				return new Vector[0];
			var direction = (circle2.Center - circle1.Center) / distance;
			var middle = circle1.Center + direction * along;
			var across = new Vector(-direction.y, direction.x) * Math.Sqrt(square);
			return new[] { middle + across, middle - across };
		}
	}
}
