/*
 * Draws, through a picked point, the two lines that share one boundary end with a given line, one
 * line for each end. Init adds a one-entry parameters[2] and registers a second update entry with
 * its own renderer. The main entry draws through Draw and the second through DrawOtherLine; for
 * the same flag these take opposite branches, so each renderer shows a different line. Each branch
 * writes a second point of its line to parameters[2][0], and GetStandardPoints pairs that point
 * with the picked one.
 */
using System;
using UnityEngine;

using CircleEvklid = EvklidFunctions.Circle;
using LineEvklid = EvklidFunctions.Line;

using SectionEvklid = EvklidFunctions.Section;
using IntersectorEvklid = EvklidFunctions.Intersector;

public class LimitLinesMode : DrawMode
{
    public LimitLinesMode() : base(new GetObjectType[2] {GetObjectType.linelike, GetObjectType.point },GetObjectType.line, false, false)
    {

    }
	public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
	{

		Array.Resize(ref parameters, 3);
		Array.Resize(ref parameters[2], 1);

		script.Add(new UpdateScriptSupport(GetNewLineRenderer(), DrawOtherLine, types, GetStandardPoints, GetObjectType.line,gameObjects, InitOtherLine));
	}

	public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		// The given line's direction flag decides which end the main renderer takes. This makes
		// the choice follow the order of the line's two points rather than plain left or right.
		if (DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]).flag)
			DrawLine2(ref parameters, lineRenderer, gameObject, types, ref other);
		else
			DrawLine1(ref parameters, lineRenderer, gameObject, types, ref other);

	}
	public void DrawOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		if (DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]).flag)
			DrawLine1(ref parameters, lineRenderer, gameObject, types, ref other);
		else
			DrawLine2(ref parameters, lineRenderer, gameObject, types, ref other);
	}


	public void InitOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
	{
		Array.Resize(ref parameters, 3);
		Array.Resize(ref parameters[2], 1);
	}
	public void DrawLine1(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		// For a vertical line, this end is its foot on the x axis. The new line passes through
		// that foot and the picked point, and GetNewPointOnLine supplies a second point of it.
		if (DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1])) {
			var line = new LineEvklid(parameters[0][0], parameters[0][1]);
			var temp = DrawerLobachevskiy.GetNewPointOnLine(IntersectorEvklid.Intersect(LineEvklid.Base, line)[0], parameters[1][0]);
			parameters[2][0] = temp;
			
			DrawerLobachevskiy.DrawLine(temp, parameters[1][0] , lineRenderer);

			return;
		}
		// Otherwise the new line shares the given half-circle's right axis endpoint. A line
		// through (0,1) and (1,1) ends near (1.618,0), so the result lies on the half-circle
		// through that end and the picked point.
		var temp1 = DrawerLobachevskiy.GetNewPointOnLine(DrawerLobachevskiy.GetRightPointOfLine(parameters[0][0],parameters[0][1]), parameters[1][0]);
		parameters[2][0] = temp1;
		
		DrawerLobachevskiy.DrawLine(temp1, parameters[1][0], lineRenderer);
		
	}
	public void DrawLine2(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		if (DrawerLobachevskiy.IsVertical(parameters[0][0],parameters[0][1])) {
			var line = new LineEvklid(parameters[0][0], parameters[0][1]);
			
			
			// This branch uses where GetParalelLine through the point meets the axis. If that
			// crossing lies directly below the point, GetNewPointOnLine returns their midpoint,
			// which lies on the vertical through the point.
			var temp =  DrawerLobachevskiy.GetNewPointOnLine(IntersectorEvklid.Intersect(LineEvklid.Base, line.GetParalelLine(parameters[1][0]))[0], parameters[1][0]);
			parameters[2][0] = temp;
			
			DrawerLobachevskiy.DrawLine(temp, parameters[1][0], lineRenderer);

			return;
		}
		// Same as DrawLine1 but using the left axis endpoint.
		var temp1 =  DrawerLobachevskiy.GetNewPointOnLine(DrawerLobachevskiy.GetLeftPointOfLine(parameters[0][0], parameters[0][1]), parameters[1][0]);
		parameters[2][0] = temp1;
		DrawerLobachevskiy.DrawLine(temp1, parameters[1][0], lineRenderer);
	}
	protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
	{
		// parameters[1][0] is the picked point, and the last slot holds the point written by
		// whichever branch ran.
		return new Vector[2] { parameters[1][0], parameters[parameters.Length - 1][0] };
	}
}
