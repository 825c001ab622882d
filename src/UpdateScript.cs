using System;
using UnityEngine;

/// <summary>
/// The scene's component and the program's start: the tool buttons choose a tool, and every frame
/// the tool reads the mouse and every construction is drawn again.
/// </summary>
public class UpdateScript : MonoBehaviour
{
	private DrawMode mode;

	// What the tool buttons call.
	public void SetMode(int index)
	{
		mode = index switch
		{
			0 => new PointMode(),
			1 => new SectionMode(),
			2 => new StandardLineMode(),
			3 => new PerpendicularMode(),
			4 => new MiddlePerpendicularMode(),
			5 => new LimitLinesMode(),
			6 => new BisectorMode(),
			_ => throw new ArgumentOutOfRangeException(nameof(index))
		};
	}

	public void Update()
	{
		mode?.Update();
		foreach (var support in DrawMode.script)
			support.Update();
	}
}
