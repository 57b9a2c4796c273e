/// <summary>
/// Colour of a life pickup, black or white, set by GameplayScene.Life.
/// </summary>
public enum Lifetype
{
	BLACK,
	WHITE
}
