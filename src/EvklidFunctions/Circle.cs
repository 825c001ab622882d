namespace EvklidFunctions
{
	public struct Circle
	{
		public double x, y, r;
		public bool flag;

		public Circle(Vector center, Vector point)
		{
			x = center.x;
			y = center.y;
			r = DrawerEvklid.GetRadius(center, point, true);
			flag = false;
		}

		public Vector Center => new Vector(x, y);

		// The tangent at a point of the circle is at right angles to the radius there.
		public Line GetTangentWhenOnCircle(Vector point) => new Line(Center, point).GetPerpendicular(point);
	}
}
