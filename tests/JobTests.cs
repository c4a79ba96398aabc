/*
 * Checks the vehicle picker, in-app purchases and level-end popups in a scene that
 * Program.BuildScene builds anew for each test. SceneTest's constructor lets the previous scene's
 * pending Start calls and timers play out, then resets PlayerPrefs, the store and the static mode
 * flags before building. Tests move time by hand with Time.Advance, stepping across tween and
 * Invoke delays. Parallel runs are off because Time, PlayerPrefs and the Instance fields are
 * shared statics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new scene built by the example, from empty PlayerPrefs and an unpaid store.
public abstract class SceneTest
{
	protected readonly VehicleUpgradeManager picker;

	protected SceneTest()
	{
		Time.Advance(10); // the previous test's scene plays out first
		// Wiped after the advance, so anything the old scene saved while playing out can't leak
		// in.
		PlayerPrefs.DeleteAll();
		AppStore.paid = false;
		GlobalVariables.selectedMultiplayerMode = false;
		StaticVariables.openModeMultiplayerUnlock = false;
		SceneManager.loadedScene = null;
		// BuildScene runs each script's Awake but not Start, which waits for the next
		// Time.Advance.
		Program.BuildScene();
		// Read only after BuildScene has added this scene's VehicleUpgradeManager.
		picker = VehicleUpgradeManager.Instance;
	}

	/// <summary>
	/// Saved coin count under the PlayerPrefs key; an unset key reads 0.
	/// </summary>
	protected static int Coins
	{
		get { return PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable); }
		set { PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, value); }
	}

	protected static string Unlocked { get { return PlayerPrefs.GetString(MyGamePrefs.Unlocked_Vehicles); } }

	/// <summary>
	/// Active vehicle names joined by commas; empty when every vehicle is hidden.
	/// </summary>
	protected string Shown { get { return string.Join(",", picker.allVehicles.Where(v => v.activeSelf).Select(v => v.name)); } }

	/// <summary>
	/// From Vehicle1, Right(2) lands on Vehicle3, index 2.
	/// </summary>
	protected void Right(int clicks)
	{
		for (int i = 0; i < clicks; i++) picker.RightArrowClick();
	}
}

public class PickerTests : SceneTest
{
	[Fact]
	public void OpensOnFirstVehicleAndOffersTheDiscountAfterTwoSeconds()
	{
		Coins = 300;
		// Runs Start but stays under the two seconds after which the discount popup is expected.
		Time.Advance(1.9f);
		Assert.Equal("Vehicle1", Shown);
		Assert.False(picker.leftArrow.activeSelf || picker.buyBtn.activeSelf || picker.discountPopUp.activeSelf);
		Assert.True(picker.rightArrow.activeSelf && picker.playBtn.activeSelf && picker.unlockAllVehiclesBtn.activeSelf);
		// A fresh save unlocks only the first vehicle.
		Assert.Equal("1000000000", Unlocked);
		Assert.Equal("300", picker.totalCoins.text);
		// Time reaches 2.1 seconds, past those two.
		Time.Advance(0.2f);
		Assert.True(picker.discountPopUp.activeSelf);
	}

	[Fact]
	public void OnceAllAreBoughtNeitherUnlockAllNorDiscountShows()
	{
		// Set before Advance lets Start run, so the picker starts with the pack already bought.
		PlayerPrefs.SetInt(StaticVariables.bussedPurchased, 1);
		Time.Advance(5);
		Assert.False(picker.unlockAllVehiclesBtn.activeSelf || picker.discountPopUp.activeSelf);
	}

	[Fact]
	public void BrowsingShowsOneVehicleWithPlayCoinOrInAppControls()
	{
		// Advance(0) runs Start while letting no time pass.
		Time.Advance(0);
		Right(1);
		Assert.Equal("Vehicle2", Shown);
		Assert.True(picker.vehicle2IAPBtn.activeSelf && picker.lockIcon.activeSelf);
		Assert.False(picker.playBtn.activeSelf || picker.buyBtn.activeSelf);
		// Price from productPrices[12], the product PurchaseProduct maps to vehicle index 1.
		Assert.Equal("$1.99", picker.cost_vehicle2IAPBtn.text);
		Right(1);
		Assert.True(picker.buyBtn.activeSelf && !picker.vehicle2IAPBtn.activeSelf);
		// carCosts[2] = 2 * 250 = 500.
		Assert.Equal("500", picker.cost_CarValue.text);
		Right(2);
		Assert.True(picker.vehicle5IAPBtn.activeSelf);
		// productPrices[13], the product that unlocks vehicle index 4.
		Assert.Equal("$2.99", picker.cost_vehicle5IAPBtn.text);
		for (int i = 0; i < 4; i++) picker.LeftArrowClick();
		Assert.Equal("Vehicle1", Shown);
		Assert.True(picker.playBtn.activeSelf);
	}

	[Fact]
	public void ArrowsStopAtBothEnds()
	{
		Time.Advance(0);
		picker.LeftArrowClick();
		Assert.Equal("Vehicle1", Shown);
		// Twelve clicks overshoot the nine steps to the last vehicle.
		Right(12);
		Assert.Equal("Vehicle10", Shown);
		Assert.True(picker.leftArrow.activeSelf && !picker.rightArrow.activeSelf);
	}

	[Fact]
	public void BuyingWithEnoughCoinsTakesTheCostAndUnlocks()
	{
		Coins = 600;
		Time.Advance(0);
		Right(2);
		picker.BuyBtnClick();
		// 600 minus Vehicle3's 500 leaves 100, and index 2 of the unlock string turns to '1'.
		Assert.Equal(100, Coins);
		Assert.Equal("100", picker.totalCoins.text);
		Assert.Equal("1010000000", Unlocked);
		Assert.True(picker.playBtn.activeSelf && !picker.buyBtn.activeSelf);
	}

	[Fact]
	public void BuyingWithTooFewCoinsTweensTheShopIn()
	{
		// One coin short of Vehicle3's 500.
		Coins = 499;
		Time.Advance(0);
		Right(2);
		picker.BuyBtnClick();
		Assert.Equal(499, Coins);
		Assert.Equal("1000000000", Unlocked);
		Assert.Equal("", Shown);
		Assert.True(picker.shopPage.activeSelf);
		// ScaleFrom sets scale 0 at once and restores 1 after 0.5 seconds, so 0.6 passes it.
		Assert.Equal(0, picker.shopPage.transform.localScale.x);
		Time.Advance(0.6f);
		Assert.Equal(1, picker.shopPage.transform.localScale.x);
	}

	[Fact]
	public void PlayLoadsGamePlayWithTheCar()
	{
		// Vehicle2 is unlocked up front so Play is offered for it.
		PlayerPrefs.SetString(MyGamePrefs.Unlocked_Vehicles, "1100000000");
		Time.Advance(0);
		Right(1);
		picker.PlayBtnClick();
		Assert.Equal(1, GlobalVariables.mCurrentcarIndex);
		Assert.Equal(SceneNames.GamePlay, GlobalVariables.sSceneToBeLoaded);
		Assert.Equal(SceneNames.Loading, SceneManager.loadedScene);
	}

	[Theory]
	[InlineData(SelectedMode.Easy, "MultiPlayer_Easy")]
	[InlineData(SelectedMode.Medium, "MultiPlayer_Medium")]
	[InlineData(SelectedMode.Hard, "MultiPlayer_Hard")]
	public void PlayInMultiplayerLoadsTheSceneOfTheMode(SelectedMode mode, string scene)
	{
		// No Advance here, so Start never runs and only the mode flags steer PlayBtnClick.
		GlobalVariables.selectedMultiplayerMode = true;
		GlobalVariables.selectedMode = mode;
		picker.PlayBtnClick();
		Assert.Equal(scene, GlobalVariables.sSceneToBeLoaded);
	}

	[Fact]
	public void BackLoadsTheMenu()
	{
		picker.BackBtnClick();
		Assert.Equal(SceneNames.Menu, GlobalVariables.sSceneToBeLoaded);
		Assert.Equal(SceneNames.Loading, SceneManager.loadedScene);
	}

	[Fact]
	public void PagesHideTheVehiclesAndBackBringsThemAgain()
	{
		Time.Advance(0);
		Right(1);
		picker.ShopBtnClick();
		Assert.Equal("", Shown);
		Assert.False(picker.lockIcon.activeSelf);
		// Changed while the shop is open, to check that coming back refreshes the total.
		Coins = 50;
		picker.ShopBackClick();
		Assert.Equal("Vehicle2", Shown);
		Assert.True(picker.lockIcon.activeSelf);
		Assert.Equal("50", picker.totalCoins.text);
		picker.LockBtnClick();
		Assert.Equal("", Shown);
		picker.StoreBackClick();
		Assert.Equal("Vehicle2", Shown);
		Assert.True(picker.lockIcon.activeSelf);
	}
}

public class PurchaseTests : SceneTest
{
	[Fact]
	public void UnpaidPurchasesChangeNothing()
	{
		// With AppStore.paid false, PurchaseProduct returns before any unlock.
		Time.Advance(0);
		picker.Vehicle2IAPBtnClick();
		picker.UnlockAllVehiclesBtnClick();
		Assert.Equal("1000000000", Unlocked);
		Assert.True(picker.unlockAllVehiclesBtn.activeSelf);
	}

	[Fact]
	public void PaidProductsUnlockTheirVehicles()
	{
		AppStore.paid = true;
		Time.Advance(0);
		Right(1);
		picker.Vehicle2IAPBtnClick();
		Assert.Equal("1100000000", Unlocked);
		Assert.True(picker.playBtn.activeSelf);
		picker.Vehicle5IAPBtnClick();
		Assert.Equal("1100100000", Unlocked);
		// Product 9 sets bussedPurchased and unlocks every vehicle.
		picker.StoreBuyClick(9);
		Assert.Equal("1111111111", Unlocked);
		Assert.False(picker.unlockAllVehiclesBtn.activeSelf);
	}

	[Fact]
	public void DiscountShowsBothPricesOverTheVehiclesAndBuyUnlocksAllThenCloses()
	{
		AppStore.paid = true;
		Time.Advance(2.1f);
		// Old price is product 9's, new price product 11's.
		Assert.Equal("$9.99", picker.discount_OldPrice.text);
		Assert.Equal("$4.99", picker.discount_NewPrice.text);
		Assert.Equal("", Shown);
		picker.DiscountBuyClick();
		Assert.Equal("1111111111", Unlocked);
		Assert.False(picker.discountPopUp.activeSelf);
		Assert.Equal("Vehicle1", Shown);
	}
}

public class PopupTests : SceneTest
{
	GameObject Popup { get { return LevelCleared.Instance.levelClearedPopup; } }

	[Fact]
	public void LevelClearedScalesInAndPlayAddsTheRewardCoins()
	{
		Coins = 20;
		LevelCleared.Instance.Open();
		Assert.True(Popup.activeSelf);
		Assert.Equal(0, Popup.transform.localScale.x);
		Time.Advance(0.6f);
		Assert.Equal(1, Popup.transform.localScale.x);
		LevelCleared.Instance.PlayBtnClick();
		// 520 is these 20 plus the 500 specialRewardCoins BuildScene sets; the ad stub reports
		// every video watched.
		Assert.Equal(520, Coins);
	}

	[Fact]
	public void NoThanksShrinksOpensTheCompletePageThenHides()
	{
		GameObject page = LevelCompletePage.Instance.levelCompletePage;
		LevelCleared.Instance.Open();
		Time.Advance(0.6f);
		// After the click: page still hidden at 0.2 s, shown with the popup still up at 0.3 s,
		// popup hidden at scale 1 by 0.4 s.
		LevelCleared.Instance.NoThanksClick();
		Time.Advance(0.2f);
		Assert.False(page.activeSelf);
		Time.Advance(0.1f);
		Assert.True(page.activeSelf && Popup.activeSelf);
		Time.Advance(0.1f);
		Assert.False(Popup.activeSelf);
		Assert.Equal(1, Popup.transform.localScale.x);
	}

	[Fact]
	public void MultiplayerPopupClaimRecordsTheUnlockAndHides()
	{
		// Looked up by type name in Program.scripts.
		MultiplayerModePopup popup = (MultiplayerModePopup)Program.scripts["MultiplayerModePopup"];
		popup.Open();
		Assert.True(StaticVariables.openModeMultiplayerUnlock && popup.multiplayerModePopup.activeSelf);
		Assert.False(GameDataHandler.Instance.GameData.IsMultiplayerModeUnlocked);
		Time.Advance(0.6f);
		// Claim records the unlock at once; the popup stays up at 0.4 s and is hidden by 0.6 s at
		// scale 0.
		popup.ClaimBtnClick();
		Assert.True(GameDataHandler.Instance.GameData.IsMultiplayerModeUnlocked);
		Time.Advance(0.4f);
		Assert.True(popup.multiplayerModePopup.activeSelf);
		Time.Advance(0.2f);
		Assert.False(popup.multiplayerModePopup.activeSelf);
		Assert.Equal(0, popup.multiplayerModePopup.transform.localScale.x);
	}
}
