using System;
using UnityEngine;
using Xunit;

// Assertions on half-plane figures, written from the model's definitions.
static class Geometry
{
	public const int Digits = 4;

	public static Vector[] Draw(Action<LineRenderer> draw)
	{
		var lineRenderer = new GameObject("test").AddComponent<LineRenderer>();
		draw(lineRenderer);
		return Points(lineRenderer);
	}

	public static Vector[] Points(LineRenderer lineRenderer)
	{
		var points = new Vector3[lineRenderer.positionCount];
		lineRenderer.GetPositions(points);
		return Array.ConvertAll(points, point => (Vector)point);
	}

	public static void AssertNear(Vector expected, Vector actual)
	{
		Assert.Equal(expected.x, actual.x, Digits);
		Assert.Equal(expected.y, actual.y, Digits);
	}

	public static double Distance(Vector a, Vector b) => Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

	public static double HyperbolicDistance(Vector a, Vector b) => Math.Acosh(1 + Math.Pow(Distance(a, b), 2) / (2 * a.y * b.y));

	static bool IsVertical(Vector a, Vector b) => Math.Abs(a.x - b.x) < 1e-6;

	// The centre on the x axis of the half-circle through a and b.
	public static Vector Centre(Vector a, Vector b) => new Vector((a.x * a.x + a.y * a.y - b.x * b.x - b.y * b.y) / (2 * (a.x - b.x)), 0);

	// Every point lies on the geodesic through a and b.
	public static void AssertOnGeodesic(Vector a, Vector b, params Vector[] points)
	{
		foreach (var point in points)
		{
			if (IsVertical(a, b))
				Assert.Equal(a.x, point.x, Digits);
			else
				Assert.Equal(Distance(Centre(a, b), a), Distance(Centre(a, b), point), Digits);
		}
	}

	// Half-circles cross at right angles when the squared distance of their centres is the sum of
	// their squared radii; a vertical line does when it passes the half-circle's centre.
	public static void AssertRightAngle(Vector a1, Vector b1, Vector a2, Vector b2)
	{
		Assert.False(IsVertical(a1, b1) && IsVertical(a2, b2));
		if (IsVertical(a1, b1))
			(a1, b1, a2, b2) = (a2, b2, a1, b1);
		var centre1 = Centre(a1, b1);
		if (IsVertical(a2, b2))
		{
			Assert.Equal(a2.x, centre1.x, Digits);
			return;
		}
		var centre2 = Centre(a2, b2);
		Assert.Equal(Math.Pow(Distance(centre1, centre2), 2), Math.Pow(Distance(centre1, a1), 2) + Math.Pow(Distance(centre2, a2), 2), Digits);
	}

	// The unit tangent, at point, of the geodesic through a and b.
	public static Vector Tangent(Vector a, Vector b, Vector point)
	{
		if (IsVertical(a, b))
			return new Vector(0, 1);
		var radius = point - Centre(a, b);
		return new Vector(-radius.y, radius.x) / Distance(radius, new Vector(0, 0));
	}
}
