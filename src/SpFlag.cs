/// <summary>
/// State of a source texture; a new source starts JustCreated.
/// </summary>

public enum SpFlag
{
	JustCreated
}
