// Stand-ins for the app store and the ad network behind PluginManager; neither service is
// rebuilt. The store answers unpaid unless a test sets paid; the ad network shows no video and
// reports it watched.
public static class AppStore
{
	// Only a test's own call sets this.
	public static bool paid;

	public static bool Purchase(int product) { return paid; }
}

public static class AdNetwork
{
	public static bool ShowRewardedVideo(int placement) { return true; }
}
