/*
 * Holds the per-source settings for cutting a texture into sprites: trim, padding, pivot and
 * border. The class is marked Serializable, so the Sources list of an SpAtlas asset can store it.
 * A new instance starts flagged JustCreated and dirty.
 */
using System;
using UnityEngine;

/// <summary>
/// Source texture of a single graphic. Package. A valid collection of sprites.
/// </summary>

[Serializable]
public class SpSource
{
	public SpFlag Flag = SpFlag.JustCreated;
	public bool Dirty = true;
	public string Identifier;

	/// <summary>
	/// Whether sprite gets trimmed when it gets cut.
	/// </summary>

	public bool Trim;

	/// <summary>
	/// Size of padding for the source.
	/// </summary>

	public int PadSize;
	public SpPadStyle PadStyle;

	/// <summary>
	/// Should custom pivot point be used.
	/// </summary>

	public bool UseCustomPivot;
	/// <summary>
	/// The default (0.5, 0.5) is the centre of the sprite in normalized coordinates.
	/// </summary>
	public Vector2 CustomPivot = new Vector2(0.5f, 0.5f);

	/// <summary>
	/// Should custom borders be used.
	/// </summary>

	public bool UseCustomBorder;
	public Vector4 CustomBorder;
}
