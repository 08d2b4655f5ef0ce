/*
 * Runs the weapon store screen: it shows one gun at a time, lets the player buy, equip and upgrade
 * it, and keeps all progress in PlayerPrefs. "GunN" holds 1 when gun N is owned, "GunNClipping",
 * "GunNDemage" and "GunNZoom" hold upgrade levels 0 to 3, and "SelectedGunNo" holds the equipped
 * gun. The static GunIndex names the gun on display, and every per-gun key and price lookup goes
 * through it. Purchases and upgrades check a price against Constant_UI's gold before spending it;
 * a shortfall swaps the panels for the not-enough-cash popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponController_UI : MonoBehaviour {

	public GameObject[] gunList;
	public Image[] gunBtnList;

	public GameObject selectBtn;
	public GameObject selectedBtn;
	public GameObject purchaseBtn;
	/// <summary>
	/// Static, so every instance shares it and it keeps its value across enables until Init reloads
	/// it from "SelectedGunNo".
	/// </summary>
	static int GunIndex = 0;

	public static int SelectedGun = 1;

	public GameObject clippingUpgradeBtn;
	public GameObject demageUpgradeBtn;
	public GameObject zoomUpgradeBtn;

	public Text clippingPriceTxt;
	public Text demagePriceTxt;
	public Text zoomPriceTxt;

	public Image clippingSlider;
	public Image demageSlider;
	public Image zoomSlider;

	/// <summary>
	/// Indexed by the track's current level: element k is the cost of going from level k to k+1, so
	/// each array needs three entries.
	/// </summary>
	public int[] clippingPriceToUpgrade;
	public int[] demagePriceToUpgrade;
	public int[] zoomPriceToUpgrade;

	public Text totalCashTxt;
	public GameObject notEnoughCashPopUp;
	public GameObject weaponUIPanel;
	public GameObject weaponPanel;


	public Text gunPriceTxt;
	/// <summary>
	/// One price per gun, in the same order as gunList.
	/// </summary>
	public int[] gunPriceList;

	public GameObject backBtn;

	private UIController_UI uiController;
	public Animator[] gunAnimatorList;

	/// <summary>
	/// The unlock-all flags are written before Init runs, so Init's lock check and buttons already
	/// see every gun as owned.
	/// </summary>
	void OnEnable(){
		UnlockAllStatusChecking ();
		Init ();
		TotalCash ();
	}

	void UnlockAllStatusChecking(){
		// Only guns 0 to 3 are written here, so the unlock covers four guns.
		if (PlayerPrefs.GetInt ("UnlockAll") == 1) {
			PlayerPrefs.SetInt ("Gun0", 1);
			PlayerPrefs.SetInt ("Gun1", 1);
			PlayerPrefs.SetInt ("Gun2", 1);
			PlayerPrefs.SetInt ("Gun3", 1);
			PurchasingStatusCheck (GunIndex);
		}
	}
	// Use this for initialization
	void Start () {
		// Looked up once; the panel navigation handlers use it.
		uiController = FindObjectOfType<UIController_UI> ();
	}

	public void BackWeaponStoreBtn(){
		print ("BackBtn Weapon Clicked");
		// Closes panels 7 and 9 and reopens panel 1, undoing what NextBtnClicked and
		// TotalCashBtnClicked open.
		uiController.UIPanelsList [7].SetActive (false);
		uiController.UIPanelsList [1].SetActive (true);

		uiController.UIPanelsList [9].SetActive (false);
		uiController.backMenuBtn.SetActive (true);
		uiController.backGunStoreCashStoreBtn.SetActive (false);
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
	}

	public void BackWeaponCashStoreBtn(){
		print ("BackWeaponCashStoreBtn Clicked");
		uiController.UIPanelsList [7].SetActive (true);
		uiController.UIPanelsList [2].SetActive (false);

		uiController.UIPanelsList [9].SetActive (true);
		backBtn.SetActive (true);
		uiController.backGunStoreCashStoreBtn.SetActive (false);
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
	}

	void Init(){
		DisableAllGunList ();
		// A missing "SelectedGunNo" reads as 0, so a first run shows gun 0, which GunsLockingInit
		// marks as owned.
		GunIndex = PlayerPrefs.GetInt ("SelectedGunNo");
		// PurchasingStatusCheck compares against this value to choose between the select and
		// selected buttons.
		LevelsController_UI.SelectedGun = PlayerPrefs.GetInt ("SelectedGunNo");
		// gunList and gunBtnList are parallel arrays; DisableAllGunList walks gunBtnList using
		// gunList's length.
		gunList [GunIndex].SetActive (true);
		gunBtnList [GunIndex].color = Color.gray;
		// Seeds the lock flags before PurchasingStatusCheck reads them.
		GunsLockingInit ();
		PurchasingStatusCheck (GunIndex);
		GunsStatsInfo ();
		UpdateSliderStatsAndButton ();
		GunPrice ();
	}

	void GunPrice(){
		// For example, gunPriceList[2] = 1500 gives the label "1500 Gold".
		gunPriceTxt.text = gunPriceList [GunIndex] + " Gold";
	}

	void DisableAllGunList(){
		for (int i = 0; i < gunList.Length; i++) {
			gunList [i].SetActive (false);
			gunBtnList [i].color = Color.white;
		}
	}

	/// <summary>
	/// Called from a gun button with that gun's index; the grey tint marks the gun on display.
	/// </summary>
	public void GunBtnCliked(int gunindex){
		DisableAllGunList ();
		gunList[gunindex].SetActive (true);
		gunBtnList[gunindex].color = Color.gray;
		GunIndex = gunindex;
		PurchasingStatusCheck (GunIndex);
		UpdateSliderStatsAndButton ();
		GunPrice ();
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
	}

	/// <summary>
	/// Owned and equipped shows the selected badge; owned but not equipped shows the select button;
	/// not owned shows only the purchase button and hides all upgrades. The final
	/// UpdateSliderStatsAndButton hides the upgrade button of any track already at level 3, after
	/// UpgradeBtn has turned all three on.
	/// </summary>
	void PurchasingStatusCheck(int gunIndex){
		if (GetUnlockGun (gunIndex) == 1) {
			purchaseBtn.SetActive (false);
			UpgradeBtn (true,true,true);
			PriceToUpgrade ();
			if (LevelsController_UI.SelectedGun == gunIndex) {
				selectedBtn.SetActive (true);
				selectBtn.SetActive (false);
				LevelsController_UI.SelectedGun = gunIndex;
				print ("Selected Gun "+gunIndex);
			} else {
				selectBtn.SetActive (true);
				selectedBtn.SetActive (false);
			}
		} else {
			purchaseBtn.SetActive (true);
			selectBtn.SetActive (false);
			selectedBtn.SetActive (false);
			UpgradeBtn (false,false,false);
		}
		UpdateSliderStatsAndButton ();
	}

	public void PurchaseBtnClicked(){
		// Equal gold is enough: with 500 gold and a price of 500, the gun is bought and the
		// balance drops to 0.
		if (gunPriceList [GunIndex] <= Constant_UI.GetTotalCash ()) {
			print ("Purchasing Gun Index NO = " + GunIndex);
			// The gun is marked owned first, so PurchasingStatusCheck swaps the purchase button
			// for select and upgrades; the gold is taken afterwards and the label refreshed.
			SetUnlockGun ();
			PurchasingStatusCheck (GunIndex);
			Constant_UI.ConsumeCash (gunPriceList [GunIndex]);
			TotalCash ();
		} else {
			// Nothing is spent; both weapon panels close while the popup shows.
			notEnoughCashPopUp.SetActive (true);
			weaponUIPanel.SetActive (false);
			weaponPanel.SetActive (false);

		}
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
	}

	public void SelectBtnClicked(){
		print ("SelectBtnClicked Index NO = "+GunIndex);
		// Setting SelectedGun first makes PurchasingStatusCheck show the selected badge; the saved
		// "SelectedGunNo" lets Init restore this gun the next time the screen opens.
		LevelsController_UI.SelectedGun = GunIndex;
		PurchasingStatusCheck (GunIndex);
		PlayerPrefs.SetInt ("SelectedGunNo",GunIndex);
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
	}

	public void NextBtnClicked(){
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
		if (uiController != null) {
			uiController.UIPanelsList [7].SetActive (false);
			uiController.UIPanelsList [9].SetActive (false);
			uiController.UIPanelsList [8].SetActive (true);
		}
	}

	public void EquippedBtnClicked(){
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
		print ("Equiped Gun NO "+GunIndex);
	}

	public void TotalCashBtnClicked(){
		if (uiController != null) {
			uiController.UIPanelsList [7].SetActive (false);
			uiController.UIPanelsList [9].SetActive (false);
			uiController.UIPanelsList [1].SetActive (true);
			uiController.UIPanelsList [2].SetActive (true);
			uiController.backGunStoreCashStoreBtn.SetActive (true);
		}
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
	}

	void UpgradeBtn(bool cp,bool demage,bool zoom){
		print (GunIndex +" +clip size checking "+ GetClipSize ());
		clippingUpgradeBtn.SetActive (cp);
		demageUpgradeBtn.SetActive (demage);
		zoomUpgradeBtn.SetActive (zoom);
	}

	void UpdateSliderStatsAndButton(){
		// Each level adds 0.1 to a base of 0.1, so level 2 fills 0.3. At level 3 the track's
		// upgrade button is also hidden, and a value outside 0 to 3 leaves the slider as it was.
		if (GetClipSize () == 0) {
			clippingSlider.fillAmount = 0.1f;
		}else if (GetClipSize () == 1) {
			clippingSlider.fillAmount = 0.2f;
		}else if (GetClipSize () == 2) {
			clippingSlider.fillAmount = 0.3f;
		}else if (GetClipSize () == 3) {
			clippingSlider.fillAmount = 0.4f;
			clippingUpgradeBtn.SetActive (false);
		}

		if (GetDemageSize () == 0) {
			demageSlider.fillAmount = 0.1f;
		}else if (GetDemageSize () == 1) {
			demageSlider.fillAmount = 0.2f;
		}else if (GetDemageSize () == 2) {
			demageSlider.fillAmount = 0.3f;
		}else if (GetDemageSize () == 3) {
			demageSlider.fillAmount = 0.4f;
			demageUpgradeBtn.SetActive (false);
		}

		if (GetZoomSize () == 0) {
			zoomSlider.fillAmount = 0.1f;
		}else if (GetZoomSize () == 1) {
			zoomSlider.fillAmount = 0.2f;
		}else if (GetZoomSize () == 2) {
			zoomSlider.fillAmount = 0.3f;
		}else if (GetZoomSize () == 3) {
			zoomSlider.fillAmount = 0.4f;
			zoomUpgradeBtn.SetActive (false);
		}
	}

	public void ClippingUpgradeBtnClicked (){
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
		// The level picks the price: at level 1 with clippingPriceToUpgrade[1] = 200 and 350 gold,
		// the level becomes 2, the slider fills 0.3 and 150 gold remains. Any case that fails,
		// such as too little gold, falls to the popup branch.
		if(GetClipSize () == 0 && clippingPriceToUpgrade[0] <= Constant_UI.GetTotalCash ()){
			clippingSlider.fillAmount = 0.2f;
			SetClipSize ();
			Constant_UI.ConsumeCash (clippingPriceToUpgrade [0]);
		}else if(GetClipSize () == 1 && clippingPriceToUpgrade[1] <= Constant_UI.GetTotalCash ()){
			clippingSlider.fillAmount = 0.3f;
			SetClipSize ();
			Constant_UI.ConsumeCash (clippingPriceToUpgrade [1]);
		}else if(GetClipSize () == 2 && clippingPriceToUpgrade[2] <= Constant_UI.GetTotalCash ()){
			clippingSlider.fillAmount = 0.4f;
			SetClipSize ();
			// Reaching level 3 hides the button, as UpdateSliderStatsAndButton does when the
			// screen opens.
			clippingUpgradeBtn.SetActive (false);
			Constant_UI.ConsumeCash (clippingPriceToUpgrade [2]);
		}else{
			notEnoughCashPopUp.SetActive (true);
			weaponUIPanel.SetActive (false);
			weaponPanel.SetActive (false);
		}
		// Refreshes the labels on both success and failure paths.
		TotalCash ();
		// Runs after SetClipSize, so the label reads the new level and shows the next upgrade's
		// price.
		PriceToUpgrade ();
	}

	/// <summary>
	/// Same scheme as clipping upgrades, applied to the gun's "Demage" level and price array.
	/// </summary>
	public void DemageUpgradeBtnClicked(){
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
		if(GetDemageSize() == 0 && demagePriceToUpgrade[0] <= Constant_UI.GetTotalCash ()){
			demageSlider.fillAmount = 0.2f;
			SetDemageSize ();
			Constant_UI.ConsumeCash (demagePriceToUpgrade [0]);
		}else if(GetDemageSize() == 1 && demagePriceToUpgrade[1] <= Constant_UI.GetTotalCash ()){
			demageSlider.fillAmount = 0.3f;
			SetDemageSize ();
			Constant_UI.ConsumeCash (demagePriceToUpgrade [1]);
		}else if(GetDemageSize() == 2 && demagePriceToUpgrade[2] <= Constant_UI.GetTotalCash ()){
			demageSlider.fillAmount = 0.4f;
			SetDemageSize ();
			demageUpgradeBtn.SetActive (false);
			Constant_UI.ConsumeCash (demagePriceToUpgrade [2]);
		}else{
			notEnoughCashPopUp.SetActive (true);
			weaponUIPanel.SetActive (false);
			weaponPanel.SetActive (false);
		}
		TotalCash ();
		PriceToUpgrade ();
	}

	/// <summary>
	/// Same scheme as clipping upgrades, applied to the gun's "Zoom" level and price array.
	/// </summary>
	public void ZoomUpgradeBtnClicked(){
		if (SoundController_UI.instance_ != null) {
			SoundController_UI.instance_.ButtonClickSound ();
		}
		if(GetZoomSize() == 0 && zoomPriceToUpgrade[0] <= Constant_UI.GetTotalCash ()){
			zoomSlider.fillAmount = 0.2f;
			SetZoomSize ();
			Constant_UI.ConsumeCash (zoomPriceToUpgrade [0]);
		}else if(GetZoomSize() == 1 && zoomPriceToUpgrade[1] <= Constant_UI.GetTotalCash ()){
			zoomSlider.fillAmount = 0.3f;
			SetZoomSize ();
			Constant_UI.ConsumeCash (zoomPriceToUpgrade [1]);
		}else if(GetZoomSize() == 2 && zoomPriceToUpgrade[2] <= Constant_UI.GetTotalCash ()){
			zoomSlider.fillAmount = 0.4f;
			SetZoomSize ();
			zoomUpgradeBtn.SetActive (false);
			Constant_UI.ConsumeCash (zoomPriceToUpgrade [2]);
		}else{
			notEnoughCashPopUp.SetActive (true);
			weaponUIPanel.SetActive (false);
			weaponPanel.SetActive (false);
		}
		TotalCash ();
		PriceToUpgrade ();
	}

	void GunsStatsInfo(){
		// Only "Gun0Clipping" is checked, so all twelve keys are written once on the first run;
		// the getters default to 0 in any case.
		if (!PlayerPrefs.HasKey ("Gun0Clipping")) {
			PlayerPrefs.SetInt ("Gun0Clipping", 0);
			PlayerPrefs.SetInt ("Gun1Clipping", 0);
			PlayerPrefs.SetInt ("Gun2Clipping", 0);
			PlayerPrefs.SetInt ("Gun3Clipping", 0);

			PlayerPrefs.SetInt ("Gun0Demage", 0);
			PlayerPrefs.SetInt ("Gun1Demage", 0);
			PlayerPrefs.SetInt ("Gun2Demage", 0);
			PlayerPrefs.SetInt ("Gun3Demage", 0);

			PlayerPrefs.SetInt ("Gun0Zoom", 0);
			PlayerPrefs.SetInt ("Gun1Zoom", 0);
			PlayerPrefs.SetInt ("Gun2Zoom", 0);
			PlayerPrefs.SetInt ("Gun3Zoom", 0);
		}
	}

	/// <summary>
	/// Reads the gun on display; the overload below reads any gun by index.
	/// </summary>
	int GetClipSize(){
		return PlayerPrefs.GetInt ("Gun" + GunIndex + "Clipping",0);
	}

	public int GetClipSize(int gunIndex){
		return PlayerPrefs.GetInt ("Gun" + gunIndex + "Clipping",0);
	}

	/// <summary>
	/// Caps the level at 3: from level 3 the sum is 4, so nothing is written.
	/// </summary>
	void SetClipSize(){
		int currentSize = GetClipSize ();
		int totalSize = currentSize + 1;
		print ("total count =="+totalSize);
		if (totalSize <= 3) {
			PlayerPrefs.SetInt ("Gun" + GunIndex + "Clipping", totalSize);
			print ("Set total count =="+totalSize);
		}
	}

	int GetDemageSize(){
		return PlayerPrefs.GetInt ("Gun" + GunIndex + "Demage",0);
	}

	public int GetDemageSize(int gunIndex){
		return PlayerPrefs.GetInt ("Gun" + gunIndex + "Demage",0);
	}

	void SetDemageSize(){
		int currentSize = GetDemageSize ();
		int totalSize = currentSize + 1;

		if (totalSize <= 3) {
			PlayerPrefs.SetInt ("Gun" + GunIndex + "Demage", totalSize);
		}

	}
		
	int GetZoomSize(){
		return PlayerPrefs.GetInt ("Gun" + GunIndex + "Zoom",0);
	}

	public int GetZoomSize(int gunIndex){
		return PlayerPrefs.GetInt ("Gun" + gunIndex + "Zoom",0);
	}

	void SetZoomSize(){
		int currentSize = GetZoomSize ();
		int totalSize = currentSize + 1;
		if (totalSize <= 3) {
			PlayerPrefs.SetInt ("Gun" + GunIndex + "Zoom", totalSize);
		}


	}

	/// <summary>
	/// Each label shows the price that its next upgrade charges, indexed by that track's level as the
	/// upgrade handlers index it; a track at level 3, whose button is hidden, keeps the last price.
	/// </summary>
	void PriceToUpgrade(){
		clippingPriceTxt.text = clippingPriceToUpgrade [Mathf.Min (GetClipSize (), 2)] + " Gold";
		demagePriceTxt.text = demagePriceToUpgrade [Mathf.Min (GetDemageSize (), 2)] + " Gold";
		zoomPriceTxt.text = zoomPriceToUpgrade [Mathf.Min (GetZoomSize (), 2)] + " Gold";
	}

	void TotalCash(){
		// Shows the raw balance followed by "$", for example "150$".
		totalCashTxt.text = Constant_UI.GetTotalCash () + "$";
	}

	void GunsLockingInit(){
		// First run only: gun 0 starts owned and guns 1 to 3 locked. If the unlock-all flag has
		// already written "Gun0", this step is skipped.
		if(!PlayerPrefs.HasKey("Gun0")){
			PlayerPrefs.SetInt ("Gun0",1);
			PlayerPrefs.SetInt ("Gun1",0);
			PlayerPrefs.SetInt ("Gun2",0);
			PlayerPrefs.SetInt ("Gun3",0);
		}
	}

	/// <summary>
	/// 1 means owned; 0 means locked, or that the key was never written.
	/// </summary>
	public static int GetUnlockGun(int index){
		return PlayerPrefs.GetInt ("Gun" + index);
	}

	/// <summary>
	/// Checks the gun held in LevelsController_UI.SelectedGun, not the gun on display.
	/// </summary>
	public static int GetUnlockGun(){
		return PlayerPrefs.GetInt ("Gun" + LevelsController_UI.SelectedGun);
	}

	public static void SetUnlockGun(){
		// Static, but it marks the gun on display, taken from GunIndex, as owned.
		PlayerPrefs.SetInt ("Gun" + GunIndex,1);
	}
}
