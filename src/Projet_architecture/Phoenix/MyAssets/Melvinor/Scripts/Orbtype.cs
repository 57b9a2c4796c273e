/// <summary>
/// Colour of an orb pickup; its name becomes part of the object's name.
/// </summary>
public enum Orbtype
{
	BLACK,
	WHITE
}
