/*
 * Serializable pair linking a texture to a surface index.
 */
using System;
using UnityEngine;

[Serializable]
public struct RegisteredMaterial
{
	public Texture texture;

	public int surfaceIndex;
}
