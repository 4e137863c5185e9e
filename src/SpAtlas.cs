/*
 * Stores an atlas as a Unity asset: the packed texture and its stored size, the sources packed
 * into it, and the sprites it holds. It also keeps the trim and padding defaults given to sprites
 * added from SpCutter. The class holds data only and has no methods. AutoUpdate starts off and
 * Dirty starts set, so every newly created atlas begins marked dirty. Width and Height are
 * separate fields that other code must keep in step with Texture.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Atlas is a collection of sprites created from a collection of source textures.
/// </summary>

public class SpAtlas : ScriptableObject
{
	public bool AutoUpdate = false;
	public bool Dirty = true;

	/// <summary>
	/// Should the atlas always be square? The extra space will be left trasparent.
	/// </summary>

	public bool ForceSquare = false;

	/// <summary>
	/// Whether sprites are trimmed by default (when added from SpCutter).
	/// </summary>

	public bool DefaultTrim = true;

	/// <summary>
	/// What padding sprites get by default (when added from SpCutter).
	/// </summary>

	public int DefaultPadSize = 1;

	/// <summary>
	/// Padding style sprites will get by default (when added from SpCutter).
	/// </summary>

	public SpPadStyle DefaultPadStyle;

	/// <summary>
	/// Atlas identifier that is used to create asset asset file. Used to guarantee uniqueness of texture asset path.
	/// </summary>

	public string Identifier;

	/// <summary>
	/// Atlas texture.
	/// </summary>

	public Texture2D Texture;
	public int Width;
	public int Height;

	/// <summary>
	/// Source package textures that are packed and packaged into this atlas. Useful to resolve texture asset conflicts.
	/// </summary>

	public List<SpSource> Sources = new List<SpSource>();

	/// <summary>
	/// Sprites that are located in this atlas.
	/// </summary>

	public List<Sprite> Sprites = new List<Sprite>();
}
