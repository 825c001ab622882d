using System;
using UnityEngine;

/// <summary>
/// Keeps one construction drawn: every frame it reads its inputs' standard points again and draws.
/// </summary>
public class UpdateScriptSupport
{
	public delegate void DrawFunction(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other);
	public delegate void InitFunction(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects);
	public delegate Vector[] StandardPointsFunction(ref Vector[][] parameters, GetObjectType[] types);

	public readonly LineRenderer lineRenderer;
	public readonly GetObjectType type;
	// The points that constructions made from this one read.
	public Vector[] standardPoints;

	private readonly DrawFunction draw;
	private readonly GetObjectType[] types;
	private readonly StandardPointsFunction getStandardPoints;
	private readonly GameObject[] gameObjects;
	private Vector[][] parameters;
	private object[] other = new object[0];

	public UpdateScriptSupport(LineRenderer lineRenderer, DrawFunction draw, GetObjectType[] types, StandardPointsFunction getStandardPoints, GetObjectType type, GameObject[] gameObjects, InitFunction init)
	{
		this.lineRenderer = lineRenderer;
		this.draw = draw;
		this.types = types;
		this.getStandardPoints = getStandardPoints;
		this.type = type;
		this.gameObjects = gameObjects;
		parameters = new Vector[gameObjects.Length][];
		ReadInputs();
		init(ref parameters, lineRenderer, lineRenderer.gameObject, types, ref other, gameObjects);
	}

	public void Update()
	{
		ReadInputs();
		try
		{
			draw(ref parameters, lineRenderer, lineRenderer.gameObject, types, ref other);
		}
		catch (NotFiniteNumberException)
		{
			// Lines that do not cross, or no bisector: hidden until the inputs allow it again.
			lineRenderer.enabled = false;
			return;
		}
		standardPoints = getStandardPoints(ref parameters, types);
		lineRenderer.enabled = true;
	}

	// Each input's entry is the current standard points of the construction that it names.
	private void ReadInputs()
	{
		for (var i = 0; i < gameObjects.Length; i++)
		{
			var input = gameObjects[i];
			parameters[i] = DrawMode.script.Find(support => support.lineRenderer.gameObject == input).standardPoints;
		}
	}
}
