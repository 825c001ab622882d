using System;
using UnityEngine;

/// <summary>
/// Euclidean helpers: measures, and lines, rays, sections and arcs written into a LineRenderer.
/// </summary>
public static class DrawerEvklid
{
	// How far past its points a line or a ray is drawn.
	private const double Far = 1000;
	private const int ArcPoints = 100;

	public static bool IsSmall(double x) => Math.Abs(x) < 0.000001d;
	public static bool IsSmall(Vector a) => IsSmall(a.x) && IsSmall(a.y);

	public static double GetRadian(Vector center, Vector point) => Math.Atan2(point.y - center.y, point.x - center.x);

	// The distance, or its square when root is false.
	public static double GetRadius(Vector center, Vector point, bool root)
	{
		var difference = point - center;
		var square = difference.x * difference.x + difference.y * difference.y;
		return root ? Math.Sqrt(square) : square;
	}

	public static bool IsNormal(Vector a, bool upper) => double.IsFinite(a.x) && double.IsFinite(a.y) && (!upper || a.y > 0);

	public static void DrawLine(Vector point1, Vector point2, LineRenderer lineRenderer)
	{
		var direction = GetDirection(point1, point2);
		SetPoints(lineRenderer, point1 - direction, point2 + direction);
	}

	public static void DrawRay(Vector point1, Vector point2, LineRenderer lineRenderer)
	{
		SetPoints(lineRenderer, point1, point2 + GetDirection(point1, point2));
	}

	public static void DrawSection(Vector point1, Vector point2, LineRenderer lineRenderer)
	{
		SetPoints(lineRenderer, point1, point2);
	}

	/// <summary>
	/// The arc round center through from, counterclockwise from from's angle to to's angle; the
	/// same angle at both ends gives the whole circle.
	/// </summary>
	public static void DrawArc(Vector center, Vector from, Vector to, LineRenderer lineRenderer)
	{
		var radius = GetRadius(center, from, true);
		var start = GetRadian(center, from);
		var sweep = GetRadian(center, to) - start;
		if (sweep <= 0)
			sweep += 2 * Math.PI;
		var points = new Vector[ArcPoints + 1];
		for (var i = 0; i <= ArcPoints; i++)
		{
			var angle = start + sweep * i / ArcPoints;
			points[i] = center + new Vector(Math.Cos(angle), Math.Sin(angle)) * radius;
		}
		SetPoints(lineRenderer, points);
	}

	// A shift from point1 towards point2, Far long.
	private static Vector GetDirection(Vector point1, Vector point2) => (point2 - point1) * (Far / GetRadius(point1, point2, true));

	private static void SetPoints(LineRenderer lineRenderer, params Vector[] points)
	{
		lineRenderer.positionCount = points.Length;
		lineRenderer.SetPositions(Array.ConvertAll(points, point => (Vector3)point));
	}
}
