namespace LobachevskiyFunctions
{
	/// <summary>
	/// The hyperbolic circle round center through point: in the half-plane a Euclidean circle
	/// with another centre.
	/// </summary>
	public class Circle
	{
		public EvklidFunctions.Circle evklidCircle;

		public Circle(Vector center, Vector point)
		{
			evklidCircle = new EvklidFunctions.Circle(DrawerLobachevskiy.GetEvklidCenterOfCircle(center, point), point);
		}
	}
}
