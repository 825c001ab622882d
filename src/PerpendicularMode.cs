/*
 * Draws the perpendicular from a picked point to a line. It stores the result in parameters[2] as
 * the point returned by DrawPerpendicular and the picked point, in an order set by the test in
 * Draw.
 */
using System;
using EvklidFunctions;
using UnityEngine;

public class PerpendicularMode : DrawMode
{
	public PerpendicularMode() : base(new GetObjectType[2] {
		GetObjectType.linelike,
		GetObjectType.point
	}, GetObjectType.line, false, false)
	{
	}

	public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		parameters[2][0] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[1][0], lineRenderer);
		parameters[2][1] = parameters[1][0];
        var directionCircle = DrawerLobachevskiy.GetCircleFromLine(parameters[0][0], parameters[0][1]);

        double x1 = parameters[1][0].x;
        double y1 = parameters[1][0].y;

        // The pair is reversed when "vertical, or picked point inside the line's Euclidean circle"
        // differs from the circle's flag. For a vertical line the NaN circle is never tested,
        // because || stops early.
        if ((DrawerLobachevskiy.IsVertical(parameters[0][0], parameters[0][1]) || (x1 - directionCircle.x) * (x1 - directionCircle.x) + (y1 - directionCircle.y) * (y1 - directionCircle.y) - directionCircle.r * directionCircle.r < 0) != directionCircle.flag) {
            (parameters[2][1], parameters[2][0]) = (parameters[2][0], parameters[2][1]);
        }
    }

	public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other,GameObject[] gameObjects)
	{
		Array.Resize(ref parameters, 3);
        Array.Resize(ref parameters[2], 2);
    }

	protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
	{
		return new Vector[2] { parameters[2][0],parameters[2][1] };
	}
}
