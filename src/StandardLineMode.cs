/*
 * Draws the line through two picked points with DrawerLobachevskiy.DrawLine and reports those same
 * two points as the line's defining pair.
 */
using EvklidFunctions;
using UnityEngine;

internal class StandardLineMode : DrawMode
{
	public StandardLineMode() : base(new GetObjectType[2] {
		GetObjectType.point,
		GetObjectType.point
	}, GetObjectType.line, true, false)
	{
	}

	public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		DrawerLobachevskiy.DrawLine(parameters[0][0], parameters[1][0], lineRenderer);
	}

	protected override Vector[] GetStandardPoints(ref Vector[][] parameters,  GetObjectType[] types)
	{
		return new Vector[2] { parameters[0][0], parameters[1][0] };
	}
}
