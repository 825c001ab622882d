using System;

namespace LobachevskiyFunctions
{
	public class Section
	{
		public Vector point1, point2;

		public Section(Vector point1, Vector point2)
		{
			this.point1 = point1;
			this.point2 = point2;
		}

		/// <summary>
		/// The hyperbolic midpoint. Along a half-circle the length is ln tan(t/2) of the angle t
		/// seen from its centre, so the middle's tan(t/2) is the geometric mean of the ends'.
		/// </summary>
		public Vector GetMiddle()
		{
			if (DrawerLobachevskiy.IsVertical(point1, point2))
				return new Vector(point1.x, Math.Sqrt(point1.y * point2.y));
			var center = DrawerLobachevskiy.GetLineCenter(point1, point2);
			var tan1 = Math.Tan(DrawerEvklid.GetRadian(center, point1) / 2);
			var tan2 = Math.Tan(DrawerEvklid.GetRadian(center, point2) / 2);
			var angle = 2 * Math.Atan(Math.Sqrt(tan1 * tan2));
			return center + new Vector(Math.Cos(angle), Math.Sin(angle)) * DrawerEvklid.GetRadius(center, point1, true);
		}
	}
}
