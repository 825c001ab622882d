// Plays the engine's part: puts an UpdateScript on a GameObject, presses the tool buttons and
// clicks as standard input says, then writes an SVG picture of every shown LineRenderer.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

var updateScript = new GameObject("Scene").AddComponent<UpdateScript>();
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 2 && words[0] == "mode")
		updateScript.SetMode(int.Parse(words[1]));
	else if (words.Length == 3 && words[0] == "click")
	{
		// One frame with the left button down at the world point.
		Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
		Input.mouseButtonsDown[0] = true;
		updateScript.Update();
		Input.mouseButtonsDown[0] = false;
	}
}

// The view is the half-plane from x = -10 to 10 and y = 0 to 10; y is negated so that it points up.
Console.WriteLine("<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"-10 -10 20 10\" fill=\"none\" stroke=\"black\" stroke-width=\"0.03\">");
foreach (var support in DrawMode.script.Where(support => support.lineRenderer.enabled))
{
	var points = new Vector3[support.lineRenderer.positionCount];
	support.lineRenderer.GetPositions(points);
	var text = string.Join(" ", points.Select(point => FormattableString.Invariant($"{point.x},{-point.y}")));
	Console.WriteLine($"<polyline class=\"{support.type}\" points=\"{text}\"/>");
}
Console.WriteLine("</svg>");
