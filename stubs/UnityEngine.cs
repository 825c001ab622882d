// A stand-in for the Unity engine: only the members that the scripts call. Nothing is rendered;
// whoever plays the engine's part (the example or a test) sets the mouse and runs the frames.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class GameObject
	{
		public string name;

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return new T { gameObject = this };
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
	}

	// Keeps the points it is given.
	public class LineRenderer : Component
	{
		public bool enabled = true;
		private Vector3[] positions = new Vector3[0];

		public int positionCount
		{
			get => positions.Length;
			set => Array.Resize(ref positions, value);
		}

		public void SetPositions(Vector3[] points)
		{
			Array.Copy(points, positions, Math.Min(points.Length, positions.Length));
		}

		public int GetPositions(Vector3[] points)
		{
			var count = Math.Min(points.Length, positions.Length);
			Array.Copy(positions, points, count);
			return count;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// Whether each mouse button went down in this frame.
		public static bool[] mouseButtonsDown = new bool[3];

		public static bool GetMouseButtonDown(int button) => mouseButtonsDown[button];
	}

	// The stand-in's screen is the world plane.
	public class Camera
	{
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}
}
