/*
 * Turns hyperbolic objects in the upper half-plane model into Euclidean drawing calls on
 * DrawerEvklid. A line through two points is either a vertical line, detected by IsVertical, or a
 * half-circle whose center sits on the x axis, found by GetLineCenter. Helpers derive that circle,
 * its two endpoints on the axis and further points on it. The Draw methods pass those centers and
 * endpoints on to DrawerEvklid. DrawPerpendicular builds the line through a point at right angles
 * to another line and returns a second point of it for callers to store.
 */
using System;
using EvklidFunctions;
using UnityEngine;
using Section = EvklidFunctions.Section;
using Line = EvklidFunctions.Line;
using Arc = EvklidFunctions.Arc;
using Circle = EvklidFunctions.Circle;
using Intersector = EvklidFunctions.Intersector;

public static class DrawerLobachevskiy
{
	public static bool IsSmall(double x) => DrawerEvklid.IsSmall(x);
	public static Circle GetCircleFromLine(Vector a, Vector b) {
		// Vertical lines have NaN centers, so flag then only records whether a is above b.
		// Otherwise flag records whether GetRadian gives a larger value for a than for b around
		// the center, tying it to the order of the two points.
		if (IsVertical(a,b)) {
			return new Circle(GetLineCenter(a, b), a) { flag = a.y > b.y};
		}
		else {
			var center = GetLineCenter(a, b);
		
			return new Circle(center, a) { flag = DrawerEvklid.GetRadian(center, a) - DrawerEvklid.GetRadian(center, b) > 0};
		}
	}
	public static Arc GetArcFromLine(Vector a, Vector b) {
		var center = GetLineCenter(a, b);

		return new Arc(center, GetRightPointOfLine(a,b),GetLeftPointOfLine(a, b)) { flag = DrawerEvklid.GetRadian(center, a) - DrawerEvklid.GetRadian(center, b) > 0 };
	}
	/// <summary>
	/// The horizontal gap is compared with the larger height, so the tolerance scales with the
	/// picture. At height 1000, points less than 0.01 apart in x count as vertical.
	/// </summary>
	public static bool IsVertical(Vector a, Vector b) => Math.Abs((a.x - b.x) / Math.Max(a.y, b.y)) < 0.00001d;
	public static bool IsSmall(Vector a) => DrawerEvklid.IsSmall(a);
	/// <summary>
	/// The result is the center minus the radius, the left point where the half-circle meets the
	/// axis. For example, (0,1) and (1,1) give center (0.5,0) and radius √1.25 ≈ 1.118, so the
	/// result is about (−0.618,0).
	/// </summary>
	public static Vector GetLeftPointOfLine(Vector point1, Vector point2) {
		var center = GetLineCenter(point1, point2);
		point1 -= center;
		var radius = Math.Sqrt(point1.x * point1.x + point1.y * point1.y);
		return center - new Vector(radius, 0);
	}
	/// <summary>
	/// Returns the point of the half-circle whose x is halfway between the inputs, with height
	/// √(rSquare − x²) and x measured from the center. For (0,1) and (1,1) that is (0.5, ≈1.118). A
	/// vertical pair instead gets its plain midpoint.
	/// </summary>
	public static Vector GetNewPointOnLine(Vector point1, Vector point2) {
		if (IsVertical(point1, point2)) {
			return (point1 + point2) / 2;
		}
		
		var center = GetLineCenter(point1, point2);
		var rSquare = DrawerEvklid.GetRadius(center, point1, false);

		var x = (point1.x + point2.x)/2 - center.x;

		return new Vector(x + center.x, Math.Sqrt(rSquare - x * x));
	}
	public static Vector GetRightPointOfLine(Vector point1, Vector point2) {
		var center = GetLineCenter(point1, point2);
		point1 -= center;
		var radius = Math.Sqrt(point1.x*point1.x+point1.y*point1.y);
		return center + new Vector(radius, 0);
	}
	/// <summary>
	/// The y formula reduces to ((p.x−c.x)² + p.y² + c.y²) / (2·p.y). A Euclidean circle with that
	/// center passing through point has lowest and highest points whose heights multiply to
	/// center.y². For example, center (0,1) and point (0,2) give (0,1.25), spanning heights 0.5 to
	/// 2.
	/// </summary>
	public static Vector GetEvklidCenterOfCircle(Vector center,Vector point)
	{
		
		return new Vector(center.x,(2 * point.x * (point.x - center.x) + center.y * center.y + point.y * point.y + center.x * center.x - point.x * point.x) / (2 * point.y));
	}
	/// <summary>
	/// Solves (x1−c)² + y1² = (x2−c)² + y2² for c, the one axis point equally far from both inputs;
	/// (0,1) and (1,1) give 0.5. A vertical pair would divide by a near-zero gap, so it returns NaN
	/// instead, and callers check IsVertical first.
	/// </summary>
	public static Vector GetLineCenter(Vector point1, Vector point2) {
		
		if (IsVertical(point1, point2)) {
			return new Vector(double.NaN, double.NaN);
		}
		var x1 = (point1.y * point1.y - point2.y * point2.y + point1.x * point1.x - point2.x * point2.x) / 2 / (point1.x - point2.x);
		return new Vector(x1, 0);
	}
	public static void DrawLine(Vector point1, Vector point2, LineRenderer lineRenderer) {
		if (IsVertical(point1, point2)) {
			DrawerEvklid.DrawLine(point1, point2, lineRenderer);
			return;
		}
		DrawerEvklid.DrawArc(GetLineCenter(point1, point2), GetRightPointOfLine(point1, point2), GetLeftPointOfLine(point1, point2), lineRenderer);
	}
	public static void DrawArc(Vector center, Vector point1, Vector point2,LineRenderer lineRenderer)
	{
		DrawerEvklid.DrawArc(GetEvklidCenterOfCircle(center, point1), point1, point2, lineRenderer);
	}
	/// <summary>
	/// The ray starts at point1 and runs through point2 to the axis endpoint on point2's side: the
	/// right endpoint when point2 lies to the right, otherwise the left one.
	/// </summary>
	public static void DrawRay(Vector point1, Vector point2, LineRenderer lineRenderer) {
		if (IsVertical(point1, point2)) {
			DrawerEvklid.DrawRay(point1, point2, lineRenderer);
			return;
		}
		var center = GetLineCenter(point1, point2);
		if (point1.x < point2.x) {
			DrawerEvklid.DrawArc(center, GetRightPointOfLine(point1, point2), point1, lineRenderer);
		}
		else {
			DrawerEvklid.DrawArc(center, point1, GetLeftPointOfLine(point1, point2), lineRenderer);
		}
	}

	/// <summary>
	/// Draws an arc from point back to the same point around the Euclidean center found in DrawArc.
	/// </summary>
	public static void DrawCircle(Vector center, Vector point, LineRenderer lineRenderer) {
		
		DrawArc(center, point, point, lineRenderer);

	}

	public static void DrawSection(Vector point1, Vector point2, LineRenderer lineRenderer) {
		if (IsVertical(point1, point2)) {
			DrawerEvklid.DrawSection(point1, point2, lineRenderer);
			return;
		}
		var center = GetLineCenter(point1, point2);
		// The endpoint with the larger x is passed first, matching the right-then-left order of
		// the other arc calls here.
		if (point1.x < point2.x) {
			DrawerEvklid.DrawArc(center,  point2, point1, lineRenderer);
		}
		else {
			DrawerEvklid.DrawArc(center, point1, point2, lineRenderer);
		}
	}

	/// <summary>
	/// Finds the half-circle whose tangent at point is the given line; its center is where the
	/// normal to the tangent at point meets the axis. When tangent.b is near zero, the result is
	/// straight above point at twice its height.
	/// </summary>
	public static Vector GetOtherPointOnLineWithTangent(Line tangent, Vector point) {

		if (IsSmall(tangent.b)) {
			return new Vector(point.x,point.y*2);
		}
		var center = Intersector.Intersect(Line.Base, tangent.GetPerpendicular(point))[0];
		var r = new Circle(center, point).r;
		
		return GetNewPointOnLine(center + new Vector(r, 0), point);
	}

	public static Vector DrawPerpendicular(Vector a, Vector b, Vector c, LineRenderer lineRenderer) {
		
		Vector temp,temp2;
		// For a vertical line, the perpendicular through c is the half-circle centered at the
		// line's foot. The returned point lies a third of the way round from its left end, so
		// center (0,0) with radius 2 gives (−1, √3).
		if (IsVertical(a, b)) {
			var circle1 = new Circle(Intersector.Intersect(new Line(a, b), Line.Base)[0], c);
			
			double x1 = circle1.x - circle1.r;
			var difX = (x1-circle1.x)/2;

			temp = new Vector((circle1.x + x1)/2, Math.Sqrt(circle1.r*circle1.r-difX*difX));
			
			DrawLine(temp, c, lineRenderer);
			return temp;

		}

		var lineCircle = GetCircleFromLine(a, b);

		var line = new Section(lineCircle.Center, c);

		var inversionCircle = lineCircle;
		// The radius r² / line.Size(true) places the crossing with the ray from the center through
		// c at c's image under inversion in the line's circle. A circle through a point and its
		// image crosses that circle at right angles.
		inversionCircle.r = inversionCircle.r * inversionCircle.r / line.Size(true);

		var output = Intersector.Intersect((Line)line,inversionCircle);

		// Keeps the chosen crossing in the upper half-plane.
		if (output[0].y < 0) {
			(output[0], output[1]) = (output[1], output[0]);
		}

		// When the image coincides with c, c lies on the line itself. A circle centered where the
		// tangent at c meets the axis, and passing through c, then crosses the line's circle at
		// right angles.
		if (DrawerEvklid.IsSmall(output[0] - c)) {
			
			Vector tangentialPoint;
			try {
				tangentialPoint = Intersector.Intersect(lineCircle.GetTangentWhenOnCircle(output[0]),Line.Base)[0];
			}
			catch {
				// At the top of the half-circle the tangent is level and never meets the axis: the
				// perpendicular is then the vertical through c.
				temp2 = new Vector(c.x, c.y * 2);
				DrawLine(temp2, c, lineRenderer);
				return temp2;
			}

			var circle2 = new Circle(tangentialPoint, c);
			// The top of that half-circle becomes the second point. If that top is c itself, the
			// third-of-the-way point from the vertical case is used instead.
			temp2 = new Vector(circle2.x, circle2.r);

			if (DrawerEvklid.IsSmall(temp2 - c)) {
				var x1 = circle2.x - circle2.r;


				var difX = (x1 - circle2.x) / 2;
				temp2 = new Vector((circle2.x + x1) / 2, Math.Sqrt(circle2.r * circle2.r - difX * difX));

			}
			DrawLine(temp2, c, lineRenderer);
			return temp2;

		}
		else {
			DrawLine(output[0], c, lineRenderer);

			return output[0];
		}
	}
}
