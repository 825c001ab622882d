using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the tools: the user clicks the objects that a tool takes, one slot each, and then the
/// construction is handed to an UpdateScriptSupport that keeps it drawn.
/// </summary>
public abstract class DrawMode
{
	// How near the mouse an object must be to be chosen, in world units.
	private const double PickDistance = 0.1;

	// Every construction in the order made.
	public static List<UpdateScriptSupport> script = new List<UpdateScriptSupport>();

	protected GetObjectType[] types;
	protected GameObject[] gameObjects;
	private readonly GetObjectType[] startTypes;
	private readonly GetObjectType type;

	// The two flags are kept as the tools pass them; no tool gives them a meaning.
	protected DrawMode(GetObjectType[] types, GetObjectType type, bool firstFlag, bool secondFlag)
	{
		startTypes = types;
		this.type = type;
		Finish();
	}

	public virtual void Update()
	{
		if (!Input.GetMouseButtonDown(0))
			return;
		var slot = Array.IndexOf(gameObjects, null);
		if (slot >= 0)
		{
			var chosen = GetNearest(types[slot]);
			if (chosen == null)
				return;
			gameObjects[slot] = chosen.lineRenderer.gameObject;
			types[slot] = chosen.type;
		}
		if (Array.IndexOf(gameObjects, null) < 0)
		{
			AddToUpdateScript();
			Finish();
		}
	}

	public abstract void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other);

	public virtual void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
	{
	}

	protected abstract Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types);

	protected static Vector GetMousePosition() => Camera.main.ScreenToWorldPoint(Input.mousePosition);

	protected LineRenderer GetNewLineRenderer() => new GameObject("Construction").AddComponent<LineRenderer>();

	protected void AddToUpdateScript()
	{
		script.Add(new UpdateScriptSupport(GetNewLineRenderer(), Draw, types, GetStandardPoints, type, gameObjects, Init));
	}

	// Empty slots and fresh types for the next construction; the arrays handed on stay as they were.
	protected void Finish()
	{
		types = (GetObjectType[])startTypes.Clone();
		gameObjects = new GameObject[types.Length];
	}

	// The shown construction of an accepted kind nearest the mouse, within the pick distance.
	private static UpdateScriptSupport GetNearest(GetObjectType accepted)
	{
		var mouse = GetMousePosition();
		UpdateScriptSupport nearest = null;
		var nearestDistance = PickDistance;
		foreach (var support in script)
		{
			if (!support.lineRenderer.enabled || (support.type & accepted) == 0)
				continue;
			var distance = GetDistance(support, mouse);
			if (distance < nearestDistance)
			{
				nearest = support;
				nearestDistance = distance;
			}
		}
		return nearest;
	}

	// For a point the distance to it, for anything else to the polyline that its LineRenderer holds.
	private static double GetDistance(UpdateScriptSupport support, Vector mouse)
	{
		if (support.type == GetObjectType.point)
			return DrawerEvklid.GetRadius(support.standardPoints[0], mouse, true);
		var points = new Vector3[support.lineRenderer.positionCount];
		support.lineRenderer.GetPositions(points);
		var distance = double.PositiveInfinity;
		for (var i = 1; i < points.Length; i++)
		{
			Vector start = points[i - 1];
			var along = (Vector)points[i] - start;
			var lengthSquare = DrawerEvklid.GetRadius(start, points[i], false);
			// The share of the segment at which the point nearest the mouse lies.
			var share = lengthSquare > 0 ? Math.Clamp(((mouse.x - start.x) * along.x + (mouse.y - start.y) * along.y) / lengthSquare, 0, 1) : 0;
			distance = Math.Min(distance, DrawerEvklid.GetRadius(start + along * share, mouse, true));
		}
		return distance;
	}
}
