public class StaticVariables
{
	public static bool openModeMultiplayerUnlock;

	// PlayerPrefs keys, 1 once that pack is bought.
	public static string allPurchased = "AllPurchased";
	public static string bussedPurchased = "BussedPurchased";
	public static string levelsPurchased = "LevelsPurchased";
}
