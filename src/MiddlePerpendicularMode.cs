/*
 * Draws the perpendicular bisector of a segment, given either as one picked section or as two
 * points. Draw finds the midpoint, draws the perpendicular through it and stores the midpoint plus
 * a second point of the result in parameters[3], which GetStandardPoints returns. Update completes
 * the mode after a single pick when that pick is a section.
 */
using System;
using LobachevskiyFunctions;
using UnityEngine;

public class MiddlePerpendicularMode : DrawMode
{
    public MiddlePerpendicularMode() : base(new GetObjectType[2] { GetObjectType.point |GetObjectType.section,GetObjectType.point},GetObjectType.line, true, false)
    {
        
    }
	public override void Update()
	{
		base.Update();
		// A section already supplies both ends. The object arrays are therefore cut to one entry
		// while AddToUpdateScript registers, then restored to two before Finish.
		if (types[0].HasFlag(GetObjectType.section)&&Input.GetMouseButtonDown(0)&& gameObjects[0] != null)
		{
			Array.Resize(ref gameObjects, 1);
			Array.Resize(ref types, 1);
			AddToUpdateScript();
			Array.Resize(ref gameObjects, 2);
			Array.Resize(ref types, 2);
			Finish();
		}
	}

	public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{	
		Line line;
		// A section keeps both ends in parameters[0]; two points sit in parameters[0][0] and
		// parameters[1][0].
		if (types[0] == GetObjectType.section)
		{
			parameters[2][0] = new Section(parameters[0][0], parameters[0][1]).GetMiddle();
			parameters[3][0] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[0][1], parameters[2][0], lineRenderer);
			line = new Line(parameters[0][0], parameters[0][1]);
		}
		else
		{
			parameters[2][0] = new Section(parameters[0][0], parameters[1][0]).GetMiddle();
			parameters[3][0] = DrawerLobachevskiy.DrawPerpendicular(parameters[0][0], parameters[1][0], parameters[2][0], lineRenderer);
			line =new Line(parameters[0][0], parameters[1][0]);
		}
		parameters[3][1] = parameters[2][0];
		// The pair starts as (second point, midpoint) and is reversed when the segment's arc flag
		// is set.
		if (line.arc.flag) {
			(parameters[3][1], parameters[3][0]) = (parameters[3][0], parameters[3][1]);
		}


	}

	public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other,GameObject[] gameObjects)
	{
		// Slot 2 holds the midpoint and slot 3 the two result points.
		Array.Resize(ref parameters, 4);
		Array.Resize(ref parameters[0], 2);
        Array.Resize(ref parameters[1], 1);
        Array.Resize(ref parameters[2], 1);
        Array.Resize(ref parameters[3], 2);
    }

	protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
	{
		return new Vector[2] { parameters[3][0],parameters[3][1] };
	}
}
