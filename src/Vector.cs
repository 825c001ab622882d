/*
 * Double-precision point or shift with componentwise operators and conversions to and from the
 * engine's Vector3.
 */
using UnityEngine;

/// <summary>
/// A point or a shift in the plane, in double precision.
/// </summary>
public struct Vector
{
	public double x, y;

	public Vector(double x, double y)
	{
		this.x = x;
		this.y = y;
	}

	public static Vector operator +(Vector a, Vector b) => new Vector(a.x + b.x, a.y + b.y);
	public static Vector operator -(Vector a, Vector b) => new Vector(a.x - b.x, a.y - b.y);
	public static Vector operator *(Vector a, double k) => new Vector(a.x * k, a.y * k);
	public static Vector operator /(Vector a, double k) => new Vector(a.x / k, a.y / k);

	/// <summary>
	/// Goes to float with z set to 0, so points read back from a LineRenderer lose precision; the
	/// reverse drops z.
	/// </summary>
	public static implicit operator Vector3(Vector a) => new Vector3((float)a.x, (float)a.y, 0);
	public static implicit operator Vector(Vector3 a) => new Vector(a.x, a.y);
}
