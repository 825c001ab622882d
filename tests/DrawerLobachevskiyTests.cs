/*
 * Checks the half-plane drawing and intersection code against Geometry's formulas: each drawn
 * polyline is read back and tested point by point for lying on the right geodesic, keeping to the
 * right piece of it and having the right hyperbolic distances.
 */
using System;
using Xunit;
using static Geometry;

public class DrawerLobachevskiyTests
{
	static readonly Vector A = new Vector(0, 1), B = new Vector(1, 1);
	// The half-circle through A and B.
	static readonly Vector Centre = new Vector(0.5, 0);
	/// <summary>
	/// Centre is equally far from A and B, 0.5² + 1² = 1.25, so the axis ends lie near x = -0.618
	/// and 1.618.
	/// </summary>
	static readonly double Radius = Math.Sqrt(1.25);
	static readonly Vector RightEnd = Centre + new Vector(Radius, 0), LeftEnd = Centre - new Vector(Radius, 0);

	static void AssertOnArc(Vector[] points, Vector from, Vector to)
	{
		AssertOnGeodesic(A, B, points);
		AssertNear(from, points[0]);
		AssertNear(to, points[^1]);
		// The x range check shows that only the piece between from and to is drawn, not the rest
		// of the half-circle.
		Assert.All(points, point => Assert.InRange(point.x, Math.Min(from.x, to.x) - 1e-4, Math.Max(from.x, to.x) + 1e-4));
	}

	[Fact]
	public void DrawLineGivesTheUpperHalfCircleOrTheVertical()
	{
		var points = Draw(lineRenderer => DrawerLobachevskiy.DrawLine(A, B, lineRenderer));
		// From the right end to the left: the points go counterclockwise round Centre and stay
		// above the axis.
		AssertOnArc(points, RightEnd, LeftEnd);
		Assert.All(points, point => Assert.True(point.y > -1e-4));

		var vertical = Draw(lineRenderer => DrawerLobachevskiy.DrawLine(new Vector(2, 1), new Vector(2, 3), lineRenderer));
		Assert.All(vertical, point => Assert.Equal(2, point.x, Digits));
		Assert.True(vertical[0].y < 1 && vertical[^1].y > 3);
	}

	[Fact]
	public void DrawRayRunsFromItsStartThroughTheOtherPointToTheEnd()
	{
		// Both rays are drawn counterclockwise whatever the start: from A through B the piece runs
		// from the right end back to A, and from B through A it runs from B to the left end.
		AssertOnArc(Draw(lineRenderer => DrawerLobachevskiy.DrawRay(A, B, lineRenderer)), RightEnd, A);
		AssertOnArc(Draw(lineRenderer => DrawerLobachevskiy.DrawRay(B, A, lineRenderer)), B, LeftEnd);
	}

	[Fact]
	public void DrawSectionRunsBetweenItsEndsInEitherOrder()
	{
		// In both orders the drawing starts at B, the end with the greater x.
		AssertOnArc(Draw(lineRenderer => DrawerLobachevskiy.DrawSection(A, B, lineRenderer)), B, A);
		AssertOnArc(Draw(lineRenderer => DrawerLobachevskiy.DrawSection(B, A, lineRenderer)), B, A);
	}

	[Fact]
	public void DrawCircleIsClosedAndHyperbolicallyRound()
	{
		var center = new Vector(1, 2);
		var points = Draw(lineRenderer => DrawerLobachevskiy.DrawCircle(center, new Vector(1, 1), lineRenderer));
		AssertNear(points[0], points[^1]);
		// The hyperbolic radius is acosh(1 + 1²/(2·2·1)) = acosh(1.25) = ln 2, checked to three
		// digits at every drawn point.
		Assert.All(points, point => Assert.Equal(Math.Log(2), HyperbolicDistance(center, point), 3));
	}

	[Theory]
	[InlineData(0, 1, 1, 1, 2, 2)] // off the line
	[InlineData(0, 1, 1, 1, 0.5, 3)] // straight above the centre
	[InlineData(0, 1, 1, 1, -0.5, 1)] // on the line
	[InlineData(0, 1, 1, 1, 0.5, 1.118033988749895)] // on the line, at its top
	[InlineData(1, 1, 1, 2, 3, 1)] // to a vertical line
	public void DrawPerpendicularPassesThePointAtRightAngles(double ax, double ay, double bx, double by, double x, double y)
	{
		Vector a = new Vector(ax, ay), b = new Vector(bx, by), c = new Vector(x, y);
		var other = new Vector();
		var points = Draw(lineRenderer => other = DrawerLobachevskiy.DrawPerpendicular(a, b, c, lineRenderer));
		Assert.True(DrawerEvklid.IsNormal(other, true));
		AssertRightAngle(a, b, c, other);
		AssertOnGeodesic(c, other, points);
	}

	[Fact]
	public void GetOtherPointOnLineWithTangentStaysOnTheTouchingGeodesic()
	{
		var point = new Vector(0, 1);
		// With a vertical tangent at (0, 1) the geodesic is the vertical itself, and the point
		// returned is (0, 2).
		AssertNear(new Vector(0, 2), DrawerLobachevskiy.GetOtherPointOnLineWithTangent(new EvklidFunctions.Line(point, new Vector(0, 3)), point));
		// The normal at point in the direction (1, 1) meets the axis at (1, 0).
		var other = DrawerLobachevskiy.GetOtherPointOnLineWithTangent(new EvklidFunctions.Line(point, new Vector(1, 2)), point);
		// The point must be a real second point on the half-circle centred at (1, 0) with radius
		// √2, the distance from there to (0, 1).
		Assert.True(other.y > 0 && Distance(point, other) > 0.1);
		Assert.Equal(Math.Sqrt(2), Distance(new Vector(1, 0), other), Digits);
	}

	[Fact]
	public void EvklidIntersectorFindsEveryCrossing()
	{
		var diagonal = new EvklidFunctions.Line(new Vector(0, 0), new Vector(1, 1));
		AssertNear(new Vector(0, 0), EvklidFunctions.Intersector.Intersect(diagonal, EvklidFunctions.Line.Base)[0]);
		Assert.Empty(EvklidFunctions.Intersector.Intersect(diagonal, diagonal.GetParalelLine(new Vector(0, 1))));

		var circle = new EvklidFunctions.Circle(new Vector(0, 0), new Vector(0, 1));
		var crossings = EvklidFunctions.Intersector.Intersect(diagonal, circle);
		Assert.Equal(2, crossings.Length);
		Assert.All(crossings, point => Assert.Equal(point.x, point.y, Digits));
		Assert.All(crossings, point => Assert.Equal(1, Distance(point, new Vector()), Digits));
		// The line y = x + 2 is √2 from the origin, beyond the unit circle.
		Assert.Empty(EvklidFunctions.Intersector.Intersect(diagonal.GetParalelLine(new Vector(0, 2)), circle));

		var other = new EvklidFunctions.Circle(new Vector(1, 0), new Vector(0, 0));
		var both = EvklidFunctions.Intersector.Intersect(circle, other);
		Assert.Equal(2, both.Length);
		Assert.All(both, point => Assert.Equal(0.5, point.x, Digits));
		Assert.Empty(EvklidFunctions.Intersector.Intersect(circle, new EvklidFunctions.Circle(new Vector(3, 0), new Vector(2.5, 0))));
	}

	[Fact]
	public void LobachevskiyIntersectorKeepsCrossingsInTheHalfPlane()
	{
		var line = new LobachevskiyFunctions.Line(A, B);
		var vertical = new LobachevskiyFunctions.Line(new Vector(1, 1), new Vector(1, 2));
		// x = 1 meets the half-circle at (1, 1), since 0.5² + 1² = 1.25.
		var crossing = Assert.Single(LobachevskiyFunctions.Intersector.Intersect(line, vertical));
		AssertOnGeodesic(A, B, crossing);
		Assert.Equal(1, crossing.x, Digits);
		// The half-circle through (1, 1) and (3, 1) is centred at (2, 0); its two Euclidean
		// crossings mirror in the axis, and only the upper one is kept.
		Assert.Single(LobachevskiyFunctions.Intersector.Intersect(line, new LobachevskiyFunctions.Line(new Vector(1, 1), new Vector(3, 1))));

		// Nested half-circles, disjoint ones and two verticals never meet.
		Assert.Empty(LobachevskiyFunctions.Intersector.Intersect(line, new LobachevskiyFunctions.Line(new Vector(0.5, 0.5), new Vector(0.4, 0.5))));
		Assert.Empty(LobachevskiyFunctions.Intersector.Intersect(line, new LobachevskiyFunctions.Line(new Vector(5, 1), new Vector(6, 1))));
		Assert.Empty(LobachevskiyFunctions.Intersector.Intersect(vertical, new LobachevskiyFunctions.Line(new Vector(2, 1), new Vector(2, 2))));

		// From (0.5, 1) to (0.5, 2) the hyperbolic distance is acosh(1.25) = ln 2, the radius each
		// crossing is checked against.
		var circle = new LobachevskiyFunctions.Circle(new Vector(0.5, 1), new Vector(0.5, 2));
		Assert.All(LobachevskiyFunctions.Intersector.Intersect(circle, line), point => Assert.Equal(Math.Log(2), HyperbolicDistance(new Vector(0.5, 1), point), 3));
		Assert.Equal(2, LobachevskiyFunctions.Intersector.Intersect(vertical, circle).Length);
	}

	[Fact]
	public void GetMiddleIsOnTheGeodesicAndHyperbolicallyHalfway()
	{
		// The third pair is vertical, where the middle is at the geometric mean of the heights:
		// (2, 2).
		foreach (var (a, b) in new[] { (A, B), (new Vector(-1, 0.5), B), (new Vector(2, 1), new Vector(2, 4)) })
		{
			var middle = new LobachevskiyFunctions.Section(a, b).GetMiddle();
			AssertOnGeodesic(a, b, middle);
			Assert.Equal(HyperbolicDistance(a, middle), HyperbolicDistance(middle, b), Digits);
		}
	}
}
