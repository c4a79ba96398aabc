/*
 * Runs a vehicle-selection screen that keeps one vehicle GameObject active at a time, chosen by
 * currentVehicleIndex, and shows the play, coin-buy or in-app-purchase button for it. Unlock state
 * is a PlayerPrefs string where character i is '1' when vehicle i is unlocked. CheckCurrentVehicle
 * seeds that string on first use, and coin purchases, UnlockSingleVehicle and UnlockAllVehicles
 * rewrite it. The coin balance also lives in PlayerPrefs, and DeductCash and UpdateCoins keep the
 * labels in step. The shop, lock and discount panels hide every vehicle, and their close handlers
 * reactivate the current one and recompute its buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleUpgradeManager : MonoBehaviour
{
	public GameObject[] allVehicles;
	public GameObject leftArrow, rightArrow, playBtn, buyBtn, vehicle2IAPBtn,vehicle5IAPBtn, lockIcon, unlockAllVehiclesBtn;
	public Text cost_vehicle2IAPBtn, cost_vehicle5IAPBtn, cost_CarValue, totalCoins,totalCoinsShopPage, discount_OldPrice, discount_NewPrice;
	public GameObject discountPopUp;
	public GameObject shopPage;
	public int[] carCosts;

	/// <summary>
	/// Indexes allVehicles, carCosts and the unlock string together. The arrow handlers move it one
	/// step at a time within 0..allVehicles.Length-1.
	/// </summary>
	protected internal int currentVehicleIndex;

	public static VehicleUpgradeManager Instance;

	void Awake()
	{
		// Each Awake overwrites the static reference, so it points at the most recently awakened
		// instance.
		Instance = this;
	}

	void Start()
	{
		// Deactivate all vehicles so that only index 0 is visible once Start finishes.
		for(int i = 0; i < allVehicles.Length; i++)
		{
			allVehicles[i].SetActive(false);
		}
		currentVehicleIndex = 0;
		// This must run before BuyBtnClick or UnlockSingleVehicle, because it is the only place
		// that creates the unlock key they read.
		CheckCurrentVehicle();
		allVehicles[currentVehicleIndex].SetActive(true);
		CheckArrowStatus();
		UpdateCoins();
		CheckUnlockAllBtnStatus();

		if (ServerDataHandler.Instance && ServerDataHandler.Instance.CommonData != null && ServerDataHandler.Instance.CommonData.Discount.isAvailable && PlayerPrefs.GetInt (StaticVariables.allPurchased) != 1 && PlayerPrefs.GetInt (StaticVariables.bussedPurchased) != 1 && PlayerPrefs.GetInt (StaticVariables.levelsPurchased) != 1) {
			// Invoke looks the method up by its string name, so renaming CheckForDiscount would
			// stop the popup from appearing.
			Invoke ("CheckForDiscount", 2f);
		}

	}

	public void RightArrowClick()
    {
		if(currentVehicleIndex < allVehicles.Length - 1)
		{
			currentVehicleIndex++;
			// After the increment, index-1 is the vehicle that was showing, so it is hidden and
			// the new one is shown.
			allVehicles[currentVehicleIndex - 1].SetActive(false);
			allVehicles[currentVehicleIndex].SetActive(true);
		}
		CheckCurrentVehicle();
		CheckArrowStatus();
    }

    public void LeftArrowClick()
    {
		if(currentVehicleIndex > 0)
		{
			currentVehicleIndex--;
			allVehicles[currentVehicleIndex + 1].SetActive(false);
			allVehicles[currentVehicleIndex].SetActive(true);
		}
		CheckCurrentVehicle();
		CheckArrowStatus();
    }

    public void CheckCurrentVehicle()
    {
		if (!PlayerPrefs.HasKey (MyGamePrefs.Unlocked_Vehicles)) {
			// Ten characters with only position 0 set, so the first vehicle starts unlocked.
			PlayerPrefs.SetString (MyGamePrefs.Unlocked_Vehicles, "1000000000");
		}


		char[] val = PlayerPrefs.GetString (MyGamePrefs.Unlocked_Vehicles).ToCharArray ();

		// Hide every action first so that each call leaves exactly one button set visible for the
		// current vehicle.
		playBtn.SetActive (false);
		buyBtn.SetActive (false);
		lockIcon.SetActive (false);
		vehicle2IAPBtn.SetActive (false);
		vehicle5IAPBtn.SetActive (false);

		if (val [currentVehicleIndex] == '1') {
			playBtn.SetActive (true);
		}
		else if (val [currentVehicleIndex] != '1') {
			// Locked vehicles 1 and 4 are sold only through in-app products 12 and 13, whose store
			// price is written into their labels. Any other locked index shows its coin price,
			// e.g. index 3 shows carCosts[3].
			if (currentVehicleIndex == 1) {
				vehicle2IAPBtn.SetActive (true);
				lockIcon.SetActive (true);

				if(PluginManager.Instance != null)
				{
					PluginManager.Instance.SetProductText (12, cost_vehicle2IAPBtn, PluginManager.InAppPriceType.Normal);
				}
			
			} else if (currentVehicleIndex == 4) {
				vehicle5IAPBtn.SetActive (true);
				lockIcon.SetActive (true);

				if(PluginManager.Instance != null)
				{
					PluginManager.Instance.SetProductText (13, cost_vehicle5IAPBtn, PluginManager.InAppPriceType.Normal);
				}

			}else {
				lockIcon.SetActive (true);
				buyBtn.SetActive (true);
				cost_CarValue.text = carCosts[currentVehicleIndex].ToString();
			}
		}



    }

    public void PlayBtnClick()
    {
		// The target scene is stored in sSceneToBeLoaded and the Loading scene is loaded instead
		// of it.
		GlobalVariables.mCurrentcarIndex = currentVehicleIndex;
		if (GlobalVariables.selectedMultiplayerMode) {

            if(GlobalVariables.selectedMode == SelectedMode.Easy)
            {
				GlobalVariables.sSceneToBeLoaded = SceneNames.MultiPlayer_Easy;
			}else if(GlobalVariables.selectedMode == SelectedMode.Medium)
            {
				GlobalVariables.sSceneToBeLoaded = SceneNames.MultiPlayer_Medium;
            }else if(GlobalVariables.selectedMode == SelectedMode.Hard)
            {
				GlobalVariables.sSceneToBeLoaded = SceneNames.MultiPlayer_Hard;
			}

		} else {
			GlobalVariables.sSceneToBeLoaded = SceneNames.GamePlay;
		}
		SceneManager.LoadScene (SceneNames.Loading);
    }

    public void BuyBtnClick()
    {
		char[] val = PlayerPrefs.GetString (MyGamePrefs.Unlocked_Vehicles).ToCharArray ();
		if (val [currentVehicleIndex] != '1') {

			// Example: with 500 coins and a cost of 300, the balance becomes 200, the character is
			// set to '1', and the refresh shows the play button. With too few coins, the shop
			// opens instead.
			if (PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable) >= carCosts [currentVehicleIndex]) {
				DeductCash (carCosts [currentVehicleIndex]);
				val [currentVehicleIndex] = '1';
				PlayerPrefs.SetString (MyGamePrefs.Unlocked_Vehicles, new string (val));
				CheckCurrentVehicle ();
			} else {

				shopPage.GetComponent<Tween_Packs> ().Tween_In ();
				ShopBtnClick ();
			}
		}
    }

    void DeductCash(int cash)
    {
        int coins = PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
        // There is no floor check here, so the caller must confirm the balance first.
        coins -= cash;
        PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, coins);
        UpdateCoins();
    }

    public void Vehicle2IAPBtnClick()
    {
		if(PluginManager.Instance != null)
		{
			PluginManager.Instance.PurchaseProduct(12, PluginManager.InAppPriceType.Normal);
		}
    }

    public void Vehicle5IAPBtnClick()
    {
		if(PluginManager.Instance != null)
		{
			PluginManager.Instance.PurchaseProduct(13, PluginManager.InAppPriceType.Normal);
		}
    }

    void CheckArrowStatus()
    {
		leftArrow.SetActive(true);
		rightArrow.SetActive(true);
		// With the else-if, the left arrow is hidden at index 0 and the right arrow at the last
		// index.
		if(currentVehicleIndex == 0)
		{
			leftArrow.SetActive(false);
		}else if(currentVehicleIndex == allVehicles.Length - 1)
		{
			rightArrow.SetActive(false);
		}
    }

    public void UnlockSingleVehicle(int index)
    {
		char[] val = PlayerPrefs.GetString (MyGamePrefs.Unlocked_Vehicles).ToCharArray ();
		// The whole string is written back, then refreshed so the buttons update if index is the
		// vehicle on screen.
		val[index] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Unlocked_Vehicles, new string (val));
		CheckCurrentVehicle ();
    }

    public void UnlockAllVehicles()
    {
		// Overwrites all ten characters but does not refresh the buttons, so the screen changes on
		// the next CheckCurrentVehicle call.
		PlayerPrefs.SetString (MyGamePrefs.Unlocked_Vehicles, "1111111111");
    }

    public void UnlockAllVehiclesBtnClick()
    {
		if (PluginManager.Instance != null) {
			PluginManager.Instance.PurchaseProduct (9, PluginManager.InAppPriceType.Normal);
		}
    }

    public void BackBtnClick()
    {
		GlobalVariables.sSceneToBeLoaded = SceneNames.Menu;
		SceneManager.LoadScene (SceneNames.Loading);
    }

	public void ShopBtnClick(){
		// ShopBtnClick, LockBtnClick and CheckForDiscount share this hide-all step, and their
		// matching close handlers restore the current vehicle.
		lockIcon.SetActive (false);
		for (int i = 0; i < allVehicles.Length; i++) {
			allVehicles [i].SetActive (false);
		}
	}

	public void ShopBackClick(){
		allVehicles[currentVehicleIndex].SetActive (true);
		CheckCurrentVehicle ();
		// Unlike StoreBackClick, this also refreshes both coin labels.
		UpdateCoins();
	}

	public void LockBtnClick(){
		lockIcon.SetActive (false);
		for (int i = 0; i < allVehicles.Length; i++) {
			allVehicles [i].SetActive (false);
		}
	}

	public void StoreBackClick(){
		allVehicles[currentVehicleIndex].SetActive (true);
		CheckCurrentVehicle ();
	}

	public void StoreBuyClick(int index){
		if (PluginManager.Instance != null) {
			PluginManager.Instance.PurchaseProduct (index, PluginManager.InAppPriceType.Normal);
		}
	}

	public void ShopBuyClick(int index){
		if (PluginManager.Instance != null) {
			PluginManager.Instance.PurchaseProduct (index, PluginManager.InAppPriceType.Normal);
		}
	}

	public void UpdateCoins(){
		totalCoins.text = PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable)+"";
		totalCoinsShopPage.text = PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable)+"";
	}

	public void CheckUnlockAllBtnStatus(){
		// Only ever hides the button and never shows it again.
		if (PlayerPrefs.GetInt (StaticVariables.bussedPurchased) == 1) {
			unlockAllVehiclesBtn.SetActive (false);
		}
	}

	void CheckForDiscount(){
		discountPopUp.SetActive (true);

		if (PluginManager.Instance != null) {
			// Fills the old price from product 9 and the new price from product 11 side by side.
			PluginManager.Instance.SetProductText (9, discount_OldPrice, PluginManager.InAppPriceType.Normal);
			PluginManager.Instance.SetProductText (11, discount_NewPrice, PluginManager.InAppPriceType.Normal);
		}

		lockIcon.SetActive (false);
		for (int i = 0; i < allVehicles.Length; i++) {
			allVehicles [i].SetActive (false);
		}
	}

	public void DiscountCloseClick(){
		discountPopUp.SetActive (false);
		allVehicles[currentVehicleIndex].SetActive (true);
		CheckCurrentVehicle ();
	}

	public void DiscountBuyClick(){

		if (PluginManager.Instance != null) {
			PluginManager.Instance.PurchaseProduct (11, PluginManager.InAppPriceType.Normal);
		}
		// The popup closes as soon as the purchase is requested, without waiting for its result.
		DiscountCloseClick ();
	}


}
