public class MyGamePrefs
{
	// PlayerPrefs key of the unlock string, one char per vehicle.
	public static string Unlocked_Vehicles = "Unlocked_Vehicles";
}
