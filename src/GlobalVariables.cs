public class GlobalVariables
{
	// PlayerPrefs key of the saved coins.
	public static string sTotalCoinsAvaliable = "TotalCoins";
	public static string sSceneToBeLoaded;
	public static int mCurrentcarIndex;
	public static bool selectedMultiplayerMode;
	public static SelectedMode selectedMode;
}
