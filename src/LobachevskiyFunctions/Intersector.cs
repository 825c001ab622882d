/*
 * Crosses geodesics and hyperbolic circles by swapping each for its Euclidean carrier, a vertical
 * line or the circle from DrawerLobachevskiy.GetCircleFromLine, and using the Euclidean
 * Intersector. Whole geodesics take part, and points with y of 0 or less are dropped.
 */
using System;
using IntersectorEvklid = EvklidFunctions.Intersector;
using LineEvklid = EvklidFunctions.Line;
using CircleEvklid = EvklidFunctions.Circle;

namespace LobachevskiyFunctions
{
	/// <summary>
	/// The crossing points of geodesics and circles in the half-plane; none for those that do not
	/// meet.
	/// </summary>
	public static class Intersector
	{
		public static Vector[] Intersect(Line line1, Line line2)
		{
			// A vertical geodesic, if there is one, goes to line1, so line2 becomes a circle
			// unless both are vertical.
			if (IsVertical(line2))
				(line1, line2) = (line2, line1);
			// Two verticals give a zero determinant, so nothing comes back, even when they share
			// the same x.
			if (IsVertical(line2))
				return InHalfPlane(IntersectorEvklid.Intersect(GetEvklidLine(line1), GetEvklidLine(line2)));
			return Intersect(line1, DrawerLobachevskiy.GetCircleFromLine(line2.point1, line2.point2));
		}

		public static Vector[] Intersect(Circle circle, Line line) => Intersect(line, circle);

		public static Vector[] Intersect(Line line, Circle circle) => Intersect(line, circle.evklidCircle);

		private static Vector[] Intersect(Line line, CircleEvklid circle)
		{
			if (IsVertical(line))
				return InHalfPlane(IntersectorEvklid.Intersect(GetEvklidLine(line), circle));
			return InHalfPlane(IntersectorEvklid.Intersect(DrawerLobachevskiy.GetCircleFromLine(line.point1, line.point2), circle));
		}

		private static bool IsVertical(Line line) => DrawerLobachevskiy.IsVertical(line.point1, line.point2);

		private static LineEvklid GetEvklidLine(Line line) => new LineEvklid(line.point1, line.point2);

		private static Vector[] InHalfPlane(Vector[] points) => Array.FindAll(points, point => point.y > 0);
	}
}
