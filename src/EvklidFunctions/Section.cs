namespace EvklidFunctions
{
	public class Section
	{
		public Vector point1, point2;

		public Section(Vector point1, Vector point2)
		{
			this.point1 = point1;
			this.point2 = point2;
		}

		// The length, or its square when root is false.
		public double Size(bool root) => DrawerEvklid.GetRadius(point1, point2, root);

		public static explicit operator Line(Section section) => new Line(section.point1, section.point2);
	}
}
