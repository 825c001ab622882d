using UnityEngine;

/// <summary>
/// A point where the user clicks, drawn as a small circle round it.
/// </summary>
public class PointMode : DrawMode
{
	private const double Radius = 0.05;

	public PointMode() : base(new GetObjectType[0], GetObjectType.point, false, false)
	{
	}

	public override void Update()
	{
		// The model is the upper half-plane: a click on or below the x axis places nothing.
		if (GetMousePosition().y > 0)
			base.Update();
	}

	public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
	{
		parameters = new[] { new[] { GetMousePosition() } };
	}

	public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		var edge = parameters[0][0] + new Vector(Radius, 0);
		DrawerEvklid.DrawArc(parameters[0][0], edge, edge, lineRenderer);
	}

	protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
	{
		return new Vector[1] { parameters[0][0] };
	}
}
