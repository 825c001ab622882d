namespace EvklidFunctions
{
	/// <summary>
	/// The arc round center from one point to another, counterclockwise.
	/// </summary>
	public class Arc
	{
		public Vector center, from, to;
		public bool flag;

		public Arc(Vector center, Vector from, Vector to)
		{
			this.center = center;
			this.from = from;
			this.to = to;
		}
	}
}
