/// <summary>
/// How a sprite's padding is filled; the sources and atlases only store it.
/// </summary>

public enum SpPadStyle
{
}
