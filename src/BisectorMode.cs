/*
 * Builds the two angle bisectors of two crossing lines in the half-plane model. Init sizes the
 * parameter array and registers a second update entry with its own renderer. The main renderer
 * then draws one bisector through Draw and DrawLine1, and the second renderer draws the other
 * through DrawOtherLine and DrawLine2. Each method recomputes the whole construction from the two
 * input lines on every call. Each stores its bisector's two defining points in parameters[2],
 * which GetStandardPoints hands out.
 */
using System;
using LobachevskiyFunctions;
using UnityEngine;

internal class BisectorMode : DrawMode
{
	public BisectorMode() : base(new GetObjectType[2] {
		GetObjectType.linelike,
		GetObjectType.linelike
	}, GetObjectType.line, true, false)
	{
	}

	public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		DrawLine1(ref parameters, lineRenderer, gameObject, types, ref other);
	}

	public void DrawOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		DrawLine2(ref parameters, lineRenderer, gameObject, types, ref other);
	}

	public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
	{
		// Slots 0 and 1 hold the input lines; slot 2 is added for the result line's two points.
		Array.Resize(ref parameters, 3);
		Array.Resize(ref parameters[parameters.Length - 1], 2);
		// The extra entry shares the same inputs. It gets InitOtherLine so that its own parameter
		// array is sized the same way before DrawOtherLine writes to parameters[2].
		script.Add(new UpdateScriptSupport(GetNewLineRenderer(), DrawOtherLine, types, GetStandardPoints, GetObjectType.line, gameObjects, InitOtherLine));
	}

	public void InitOtherLine(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other, GameObject[] gameObjects)
	{
		Array.Resize(ref parameters, 3);
		Array.Resize(ref parameters[parameters.Length - 1], 2);
	}

	public void DrawLine1(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		var line1 = new Line(parameters[0][0], parameters[0][1]);
		var line2 = new Line(parameters[1][0], parameters[1][1]);
		var crossings = Intersector.Intersect(line1, line2);

		if (crossings.Length == 0)
			throw new NotFiniteNumberException("Прямые не пересекаются");
		
		var position = crossings[0];
		// Any circle centered at the crossing works here. Its crossings with the two lines are
		// equally far from the center, so they form an isosceles triangle with the crossing as its
		// apex.
		var circle = new Circle(position, position + new Vector(Math.PI, Math.PI));
		var firstPoint = Intersector.Intersect(circle, line1)[0];
		// line2 must cut the circle twice, once on each side of the crossing. Picking one crossing
		// or the other is what separates the two bisectors, and DrawLine2 takes index 1.
		var otherPoints = Intersector.Intersect(line2, circle);


		if (otherPoints.Length < 2)
		{
			throw new NotFiniteNumberException("Биссектрисс нет");
		}
		// This is the midpoint of the isosceles triangle's base. The perpendicular from the apex
		// to the base passes through it and halves the angle at the apex.
		var middle = new LobachevskiyFunctions.Section(otherPoints[0], firstPoint).GetMiddle();

		if (!DrawerEvklid.IsNormal(middle, true) || !DrawerEvklid.IsNormal(position, true))
			throw new NotFiniteNumberException("Прямые не пересекаются");
		
		// DrawPerpendicular draws the line through position at right angles to the line
		// firstPoint–middle. It returns a second point on it, which is stored with position as the
		// result pair.
		DrawerLobachevskiy.DrawPerpendicular(firstPoint, middle, position, lineRenderer);

		parameters[2][0] = position;
		parameters[2][1] = DrawerLobachevskiy.DrawPerpendicular(firstPoint, middle, position, lineRenderer);
	}
	public void DrawLine2(ref Vector[][] parameters, LineRenderer lineRenderer, GameObject gameObject, GetObjectType[] types, ref object[] other)
	{
		var line1 = new Line(parameters[0][0], parameters[0][1]);
		var line2 = new Line(parameters[1][0], parameters[1][1]);
		var crossings = Intersector.Intersect(line1, line2);

		if (crossings.Length == 0)
			throw new NotFiniteNumberException("Прямые не пересекаются");

		var position = crossings[0];
		var circle = new Circle(position, position + new Vector(Math.PI, Math.PI));
		var firstPoint = Intersector.Intersect(circle, line1)[0];
		var otherPoints = Intersector.Intersect(line2, circle);
		

		if (otherPoints.Length < 2)
		{
			throw new NotFiniteNumberException("Биссектрисс нет");
		}


		// The construction is the same as in DrawLine1 but uses the other crossing on line2, which
		// gives the bisector of the neighbouring angle.
		var middle = new LobachevskiyFunctions.Section(otherPoints[1], firstPoint).GetMiddle();

		if (!DrawerEvklid.IsNormal(middle, true) || !DrawerEvklid.IsNormal(position, true))
			throw new NotFiniteNumberException("Прямые не пересекаются");

		DrawerLobachevskiy.DrawPerpendicular(firstPoint, middle, position, lineRenderer);
		parameters[2][0] = position;
		parameters[2][1] =DrawerLobachevskiy.DrawPerpendicular(firstPoint, middle, position, lineRenderer);
	}
	

	protected override Vector[] GetStandardPoints(ref Vector[][] parameters,GetObjectType[] types)
	{
		// Returns both entries of the last slot, which Init sized to two.
		return new Vector[2] { parameters[parameters.Length - 1][0], parameters[parameters.Length - 1][1] };
	}
}
