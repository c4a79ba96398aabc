/// <summary>
/// Holds scene names as static strings, each field's value equal to its own name.
/// </summary>
public class SceneNames
{
	public static string Menu = "Menu";
	public static string Loading = "Loading";
	public static string GamePlay = "GamePlay";
	public static string MultiPlayer_Easy = "MultiPlayer_Easy";
	public static string MultiPlayer_Medium = "MultiPlayer_Medium";
	public static string MultiPlayer_Hard = "MultiPlayer_Hard";
}
