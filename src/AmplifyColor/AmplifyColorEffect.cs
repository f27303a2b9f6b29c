/*
 * Declares the quality levels and tonemapping modes as plain enums.
 */
using UnityEngine;

namespace AmplifyColor
{
public enum Quality
{
	Mobile,
	Standard
}

public enum Tonemapping
{
	Disabled = 0,
	Photographic = 1,
	FilmicHable = 2,
	FilmicACES = 3
}
}
