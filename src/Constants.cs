/// <summary>
/// The store identity that the rate-us prompt links to and names; neutral placeholder values.
/// </summary>
public static class Constants
{
	public const string GAME_BUNDLE_ID = "com.example.kidsgame";
	public const string GAME_NAME = "Kids Game";
}
