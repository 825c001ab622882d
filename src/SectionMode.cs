/*
 * A two-point tool: each frame it draws the hyperbolic section between the first standard point of
 * each input.
 */
using UnityEngine;

/// <summary>
/// The section between two points.
/// </summary>
public class SectionMode : DrawMode
{
	public SectionMode() : base(new GetObjectType[2] {
		GetObjectType.point,
		GetObjectType.point
	}, GetObjectType.section, true, false)
	{
	}

	public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		DrawerLobachevskiy.DrawSection(parameters[0][0], parameters[1][0], lineRenderer);
	}

	protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
	{
		// Its ends, in click order, are what tools built on this section read.
		return new Vector[2] { parameters[0][0], parameters[1][0] };
	}
}
