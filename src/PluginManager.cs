using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Joins the game to the app store and the ad network.
/// </summary>
public class PluginManager : MonoBehaviour
{
	public enum InAppPriceType {Normal};

	// Store price of each product, by product index.
	public string[] productPrices;
	public int specialRewardCoins;

	public static PluginManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void SetProductText(int index, Text text, InAppPriceType type)
	{
		text.text = productPrices[index];
	}

	public void PurchaseProduct(int index, InAppPriceType type)
	{
		if (!AppStore.Purchase(index)) {
			return;
		}
		if (index == 12) {
			VehicleUpgradeManager.Instance.UnlockSingleVehicle(1);
		} else if (index == 13) {
			VehicleUpgradeManager.Instance.UnlockSingleVehicle(4);
		} else if (index == 9 || index == 11) {
			// 11 is all vehicles at the discount.
			PlayerPrefs.SetInt(StaticVariables.bussedPurchased, 1);
			VehicleUpgradeManager.Instance.UnlockAllVehicles();
			VehicleUpgradeManager.Instance.CheckCurrentVehicle();
			VehicleUpgradeManager.Instance.CheckUnlockAllBtnStatus();
		}
	}

	public void ShowRewardedVideoAd(int placement, RewardType_BigCode rewardType)
	{
		if (AdNetwork.ShowRewardedVideo(placement) && rewardType == RewardType_BigCode.SpecialRewardCoins) {
			PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable) + specialRewardCoins);
		}
	}
}
