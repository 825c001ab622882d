/*
 * Drives the tools end to end through one UpdateScript: Click plays one frame with the left button
 * down, Make picks a tool and clicks, and Geometry checks the standard points and polylines found
 * in DrawMode.script, emptied before each test.
 */
using System;
using UnityEngine;
using Xunit;
using static Geometry;

// The tools share the stand-in's Input and DrawMode.script, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolTests
{
	/// <summary>
	/// A fresh scene per test; until SetMode it has no tool, so clicks only redraw.
	/// </summary>
	readonly UpdateScript scene = new GameObject("Scene").AddComponent<UpdateScript>();
	static readonly Vector A = new Vector(-1, 1), B = new Vector(1, 1);
	// The top of the half-circle through A and B, a place to click the line on.
	static readonly Vector Top = new Vector(0, Math.Sqrt(2));

	public ToolTests()
	{
		DrawMode.script.Clear();
	}

	void Click(Vector point)
	{
		Input.mousePosition = point;
		Input.mouseButtonsDown[0] = true;
		scene.Update();
		Input.mouseButtonsDown[0] = false;
	}

	// Chooses the tool and clicks; returns the construction made last.
	UpdateScriptSupport Make(int mode, params Vector[] clicks)
	{
		scene.SetMode(mode);
		foreach (var click in clicks)
			Click(click);
		// If the last click made nothing, this is still whatever was made before.
		return DrawMode.script[^1];
	}

	// The drawn polyline lies on the geodesic through the standard points.
	static void AssertDrawnOnItsGeodesic(UpdateScriptSupport support)
	{
		Assert.True(support.lineRenderer.enabled);
		AssertOnGeodesic(support.standardPoints[0], support.standardPoints[1], Points(support.lineRenderer));
	}

	[Fact]
	public void PointIsPlacedWhereClickedAndNeverOnOrBelowTheAxis()
	{
		Click(new Vector(1, 2));
		Assert.Empty(DrawMode.script);
		// Only the first click places a point: (1, 0) lies on the axis and (1, -1) below it.
		var point = Make(0, new Vector(1, 2), new Vector(1, 0), new Vector(1, -1));
		Assert.Single(DrawMode.script);
		Assert.Equal(GetObjectType.point, point.type);
		AssertNear(new Vector(1, 2), point.standardPoints[0]);
		var radius = Distance(point.standardPoints[0], Points(point.lineRenderer)[0]);
		Assert.InRange(radius, 0.001, 0.1);
		Assert.All(Points(point.lineRenderer), drawn => Assert.Equal(radius, Distance(point.standardPoints[0], drawn), Digits));
	}

	[Fact]
	public void SectionRunsBetweenItsPointsOnTheirGeodesic()
	{
		Make(0, A, B);
		var section = Make(1, A, B);
		Assert.Equal(GetObjectType.section, section.type);
		AssertNear(A, section.standardPoints[0]);
		AssertNear(B, section.standardPoints[1]);
		AssertDrawnOnItsGeodesic(section);
		Assert.All(Points(section.lineRenderer), drawn => Assert.InRange(drawn.x, -1.0001, 1.0001));
	}

	[Fact]
	public void LinePassesBothPointsAndAnEmptyClickChangesNothing()
	{
		Make(0, A, B);
		scene.SetMode(2);
		Click(A);
		// Nothing lies within 0.1 of (5, 5), so the slot stays empty and no line is made.
		Click(new Vector(5, 5));
		Assert.Equal(2, DrawMode.script.Count);
		Click(B);
		var line = Assert.Single(DrawMode.script, support => support.type == GetObjectType.line);
		Assert.Equal(GetObjectType.line, line.type);
		AssertDrawnOnItsGeodesic(line);
		AssertOnGeodesic(line.standardPoints[0], line.standardPoints[1], A, B);
		// The half-circle through (-1, 1) and (1, 1) is centred at the origin with radius √2; the
		// drawing ends at its left end.
		Assert.Equal(-Math.Sqrt(2), Points(line.lineRenderer)[^1].x, 3);
	}

	[Fact]
	public void PerpendicularPassesThePointAtRightAngles()
	{
		var point = new Vector(2, 2);
		Make(0, A, B, point);
		Make(2, A, B);
		// A click on A takes the line through it: the first slot accepts no point.
		var perpendicular = Make(3, A, point);
		AssertDrawnOnItsGeodesic(perpendicular);
		AssertOnGeodesic(perpendicular.standardPoints[0], perpendicular.standardPoints[1], point);
		AssertRightAngle(A, B, perpendicular.standardPoints[0], perpendicular.standardPoints[1]);
	}

	[Fact]
	public void PerpendicularBisectorOfTwoPointsAndOfASectionPassesTheMiddleAtRightAngles()
	{
		Make(0, A, B);
		var ofPoints = Make(4, A, B);
		AssertDrawnOnItsGeodesic(ofPoints);
		// By symmetry the hyperbolic middle of A and B is Top, (0, √2), so the bisector passes it.
		AssertOnGeodesic(ofPoints.standardPoints[0], ofPoints.standardPoints[1], Top);
		AssertRightAngle(A, B, ofPoints.standardPoints[0], ofPoints.standardPoints[1]);

		Vector start = new Vector(2, 1), end = new Vector(4, 2);
		Make(0, start, end);
		var section = Make(1, start, end);
		var count = DrawMode.script.Count;
		// A vertex of the section's own polyline puts the mouse on the section, and this single
		// click makes one construction.
		var ofSection = Make(4, Points(section.lineRenderer)[50]);
		Assert.Equal(count + 1, DrawMode.script.Count);
		AssertDrawnOnItsGeodesic(ofSection);
		AssertOnGeodesic(ofSection.standardPoints[0], ofSection.standardPoints[1], new LobachevskiyFunctions.Section(start, end).GetMiddle());
		AssertRightAngle(start, end, ofSection.standardPoints[0], ofSection.standardPoints[1]);
	}

	[Fact]
	public void LimitingParallelsPassThePointAndMeetTheLineAtItsEnds()
	{
		var point = new Vector(0, 3);
		Make(0, A, B, point);
		Make(2, A, B);
		Make(5, Top, point);
		var ends = new[] { new Vector(-Math.Sqrt(2), 0), new Vector(Math.Sqrt(2), 0) };
		for (var i = 0; i < 2; i++)
		{
			// The newest parallel is checked against the left end (-√2, 0), the one before it
			// against the right end.
			var parallel = DrawMode.script[DrawMode.script.Count - 1 - i];
			AssertDrawnOnItsGeodesic(parallel);
			AssertOnGeodesic(parallel.standardPoints[0], parallel.standardPoints[1], point, ends[i]);
		}
	}

	[Fact]
	public void BisectorsHalveTheAnglesAndVanishWhenTheLinesDoNotCross()
	{
		Vector low = new Vector(0.5, 0.5), high = new Vector(0.5, 3);
		Make(0, A, B, low, high);
		Make(2, A, B);
		Make(2, low, high);
		Make(6, new Vector(-Math.Sqrt(1.5), Math.Sqrt(0.5)), new Vector(0.5, 2));
		// The vertical x = 0.5 meets the half-circle x² + y² = 2 at y = √1.75; the first click is
		// on that half-circle, since 1.5 + 0.5 = 2.
		var crossing = new Vector(0.5, Math.Sqrt(1.75));
		var bisectors = new[] { DrawMode.script[^1], DrawMode.script[^2] };
		var tangents = Array.ConvertAll(bisectors, bisector => Tangent(bisector.standardPoints[0], bisector.standardPoints[1], crossing));
		foreach (var bisector in bisectors)
		{
			AssertDrawnOnItsGeodesic(bisector);
			AssertNear(crossing, bisector.standardPoints[0]);
		}
		foreach (var tangent in tangents)
			Assert.Equal(Math.Abs(Dot(tangent, Tangent(A, B, crossing))), Math.Abs(tangent.y), Digits);
		Assert.Equal(0, Dot(tangents[0], tangents[1]), Digits);

		Vector far1 = new Vector(5, 1), far2 = new Vector(6, 1);
		Make(0, far1, far2);
		Make(2, far1, far2);
		// The top of the half-circle centred at (5.5, 0) with radius √1.25 is clicked; it lies too
		// far from the one through A and B to meet it, so both bisectors are made but hidden.
		Make(6, Top, new Vector(5.5, 1.1180339887498949));
		Assert.False(DrawMode.script[^1].lineRenderer.enabled);
		Assert.False(DrawMode.script[^2].lineRenderer.enabled);
	}

	static double Dot(Vector a, Vector b) => a.x * b.x + a.y * b.y;
}
