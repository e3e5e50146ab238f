/// <summary>
/// The type of GameManager's player field, which nothing uses.
/// </summary>
public class Player
{
}
