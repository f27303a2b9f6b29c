/*
 * Serializable surface entry: a name and its footstep audio clips.
 */
using System;
using UnityEngine;

[Serializable]
public struct SurfaceDefinition
{
	public string name;

	public AudioClip[] footsteps;
}
