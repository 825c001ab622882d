namespace LobachevskiyFunctions
{
	/// <summary>
	/// The geodesic through two points of the half-plane.
	/// </summary>
	public class Line
	{
		public Vector point1, point2;
		public EvklidFunctions.Arc arc;

		public Line(Vector point1, Vector point2)
		{
			this.point1 = point1;
			this.point2 = point2;
			arc = DrawerLobachevskiy.GetArcFromLine(point1, point2);
		}
	}
}
