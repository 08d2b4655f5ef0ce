/*
 * Drives the weapon store as button clicks would, and checks the panels shown, the labels, the
 * slider fills and what the shop's getters read back. Each test starts from a fresh scene with no
 * gold, where gun 0 is owned and selected, and the prices are those set in LoadScene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponShopTests : SceneTest {
	static WeaponController_UI shop => Get<WeaponController_UI> ("WeaponStore");

	static bool Shown (string name) => Find (name).activeSelf;

	static string Label (string name) => Get<Text> (name).text;

	/// <summary>
	/// Hiding and then showing the store calls the shop's OnDisable and OnEnable again, where they
	/// exist, as when the player leaves the store and reopens it.
	/// </summary>
	static void Reopen () {
		Find ("WeaponStore").SetActive (false);
		Find ("WeaponStore").SetActive (true);
	}

	[Fact]
	public void OpensOnAFirstRunWithGunZeroOwnedAndSelected () {
		Assert.True (Shown ("Gun0"));
		Assert.False (Shown ("Gun1"));
		Assert.Equal (Color.gray, Get<Image> ("GunBtn0").color);
		Assert.Equal (new[] { 1, 0, 0, 0 }, Enumerable.Range (0, 4).Select (i => WeaponController_UI.GetUnlockGun (i)));
		Assert.True (Shown ("SelectedBtn"));
		Assert.False (Shown ("SelectBtn") || Shown ("PurchaseBtn"));
		Assert.Equal ("0$", Label ("TotalCash"));
		Assert.All (new[] { "ClippingSlider", "DemageSlider", "ZoomSlider" }, slider => Assert.Equal (0.1f, Get<Image> (slider).fillAmount));
	}

	[Fact]
	public void BrowsingALockedGunOffersItForSale () {
		shop.GunBtnCliked (2);
		Assert.True (Shown ("Gun2") && Shown ("PurchaseBtn"));
		Assert.False (Shown ("Gun0") || Shown ("SelectBtn") || Shown ("ClippingUpgradeBtn") || Shown ("DemageUpgradeBtn") || Shown ("ZoomUpgradeBtn"));
		Assert.Equal ("1000 Gold", Label ("GunPrice"));
	}

	[Fact]
	public void BuyingAGunTakesItsPriceOrOpensThePopup () {
		// Buying gun 2 takes 1200 - 1000, leaving 200, which is short of the 1500 that gun 3
		// costs, so the second purchase opens the popup and hides the store.
		Constant_UI.IncreaseCash (1200);
		shop.GunBtnCliked (2);
		shop.PurchaseBtnClicked ();
		Assert.Equal (1, WeaponController_UI.GetUnlockGun (2));
		Assert.Equal ("200$", Label ("TotalCash"));
		Assert.True (Shown ("SelectBtn"));
		Assert.False (Shown ("PurchaseBtn"));

		shop.GunBtnCliked (3);
		shop.PurchaseBtnClicked ();
		Assert.Equal (0, WeaponController_UI.GetUnlockGun (3));
		Assert.Equal (200, Constant_UI.GetTotalCash ());
		Assert.True (Shown ("NotEnoughCashPopUp"));
		Assert.False (Shown ("WeaponStore") || Shown ("WeaponView"));
	}

	[Fact]
	public void ASelectedGunIsKeptForTheNextOpening () {
		// Exactly gun 1's price, so no gold is left.
		Constant_UI.IncreaseCash (500);
		shop.GunBtnCliked (1);
		shop.PurchaseBtnClicked ();
		shop.SelectBtnClicked ();
		shop.EquippedBtnClicked ();
		Assert.Equal (1, LevelsController_UI.SelectedGun);
		Assert.True (Shown ("SelectedBtn"));
		Assert.False (Shown ("SelectBtn"));
		Assert.Contains ("Equiped Gun NO 1", Lines ());

		// This only browses gun 0 and does not select it, so after reopening, the store shows the
		// selected gun 1 again.
		shop.GunBtnCliked (0);
		Reopen ();
		Assert.True (Shown ("Gun1") && Shown ("SelectedBtn"));
		Assert.False (Shown ("Gun0"));
	}

	[Fact]
	public void AnUpgradeTrackRisesToLevelThreeChargingThePriceItsLabelShows () {
		Constant_UI.IncreaseCash (1600);
		shop.GunBtnCliked (2);
		shop.PurchaseBtnClicked ();
		Assert.Equal ("100 Gold", Label ("ClippingPrice"));
		// Starting from 1600 - 1000 = 600 gold, each click pays the shown price and adds 0.1 fill:
		// 600-100=500, then 500-200=300, then 300-300=0; past the last level the label keeps 300
		// and the button is hidden.
		foreach (var (fill, gold, price) in new[] { (0.2f, 500, "200 Gold"), (0.3f, 300, "300 Gold"), (0.4f, 0, "300 Gold") }) {
			shop.ClippingUpgradeBtnClicked ();
			Assert.Equal (fill, Get<Image> ("ClippingSlider").fillAmount);
			Assert.Equal (gold, Constant_UI.GetTotalCash ());
			Assert.Equal (price, Label ("ClippingPrice"));
		}
		Assert.False (Shown ("ClippingUpgradeBtn"));
		Assert.True (Shown ("DemageUpgradeBtn"));

		// The first damage step costs 150 and no gold is left, so the level stays 0.
		shop.DemageUpgradeBtnClicked ();
		Assert.True (Shown ("NotEnoughCashPopUp"));
		Assert.Equal (0, shop.GetDemageSize (2));
	}

	[Fact]
	public void NavigationButtonsSwitchPanelsWithAClick () {
		shop.BackWeaponStoreBtn ();
		Assert.True (Shown ("MainMenu") && Shown ("BackMenuBtn"));
		Assert.False (Shown ("WeaponStore") || Shown ("WeaponView"));

		shop.TotalCashBtnClicked ();
		Assert.True (Shown ("CashStore") && Shown ("BackGunStoreCashStoreBtn"));

		shop.BackWeaponCashStoreBtn ();
		Assert.True (Shown ("WeaponStore") && Shown ("WeaponView") && Shown ("BackBtn"));
		Assert.False (Shown ("CashStore") || Shown ("BackGunStoreCashStoreBtn"));

		shop.NextBtnClicked ();
		Assert.True (Shown ("LevelSelect"));
		Assert.False (Shown ("WeaponStore") || Shown ("WeaponView"));
		// Each of the four navigation calls plays the click once.
		Assert.Equal (4, Lines ().Count (line => line == "SoundController plays click"));
	}

	[Fact]
	public void GameplayReadsGunLevelsAndOwnership () {
		// 120 is the first zoom price; the upgrade goes to gun 0, the gun shown and selected, and
		// leaves gun 1 and the other tracks at 0.
		Constant_UI.IncreaseCash (120);
		shop.ZoomUpgradeBtnClicked ();
		Assert.Equal (1, shop.GetZoomSize (0));
		Assert.Equal (0, shop.GetZoomSize (1));
		Assert.Equal (0, shop.GetClipSize (0));
		Assert.Equal (0, shop.GetDemageSize (0));
		Assert.Equal (1, WeaponController_UI.GetUnlockGun ());

		shop.GunBtnCliked (3);
		// Called without an argument, SetUnlockGun unlocks the gun being browsed, here gun 3.
		WeaponController_UI.SetUnlockGun ();
		Assert.Equal (1, WeaponController_UI.GetUnlockGun (3));
	}

	[Fact]
	public void UnlockAllOwnsEveryGunAtTheNextOpening () {
		// The UnlockAll key takes effect when the store opens again.
		PlayerPrefs.SetInt ("UnlockAll", 1);
		Reopen ();
		Assert.All (Enumerable.Range (0, 4), i => Assert.Equal (1, WeaponController_UI.GetUnlockGun (i)));
	}
}
