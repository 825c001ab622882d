using System;

/// <summary>
/// The kinds of object that a tool takes or makes.
/// </summary>
[Flags]
public enum GetObjectType
{
	point = 1,
	section = 2,
	line = 4,
	linelike = section | line
}
