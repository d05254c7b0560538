/*
 * Shows a garage-style chooser for game modes. Start spawns the saved mode's model and fills the
 * panel. ChangeMode steps between modes and respawns the model, and ChangeModePrice decides, from
 * XP, purchase flags and the coming-soon rule, which of the select, purchase, buy and mode buttons
 * are visible. SelectMode saves the choice and swaps the main menu's mode panels. The unlock paths
 * (coins or a share) record a purchase flag that XpToUnlock then treats as zero cost.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using DG.Tweening;
using Prime31;


public class ModeChooser : MonoBehaviour {

	public int hideModeWy;
	public MainMenu mainMenu;
	public GameObject btn_modeWy;
	public GameObject btn_select;
	public GameObject btn_purchase;
	public GameObject btn_buy;
	public GameObject btn_share_unlock;
	public GameObject txt_comingsoon;
	[HideInInspector]
	public int currMode;
	/// <summary>
	/// Model spawned for currMode; ChangeMode destroys it before spawning the next one.
	/// </summary>
	GameObject mode;
	public Transform mode_spawn_pos;
	
	public UILabel val_xptounlock;
	public UILabel txt_xptounlock;
	public UILabel val_coinstounlock;
	public UILabel val_mode_title;
	/// <summary>
	/// Modulus for stepping, so indices 8 and above are never reached by ChangeMode.
	/// </summary>
	int totModes = 8;
	
	void Start(){
		currMode = Level.GetGameMode();
		// Loads a prefab whose name ends in the mode number, so one must exist for each mode that
		// can be shown.
		mode = Instantiate(Resources.Load("VehiclesGarage/new vehiclesgarage/mode" + currMode.ToString()),mode_spawn_pos.position,mode_spawn_pos.rotation) as GameObject;
		ChangeModePrice();
		UpdateInfoPanel();
		FBCheck();
	}
	
	/// <summary>
	/// Re-applies btn_modeWy every frame from hideModeWy, so every branch that shows or hides it
	/// must also set hideModeWy (1 hides, 0 shows).
	/// </summary>
	void Update(){
		if(hideModeWy == 1){
			btn_modeWy.SetActive(false);
		}else{
			btn_modeWy.SetActive(true);
		}
	}
	
	/// <summary>
	/// Maps currMode to the localization key "modeN" for 0 to 8; any other value leaves the title
	/// as it was.
	/// </summary>
	public void UpdateInfoPanel(){
		if(currMode == 0){
			val_mode_title.text = Localization.Get("mode0");
		}else if(currMode == 1){
			val_mode_title.text = Localization.Get("mode1");
		}else if(currMode == 2){
			val_mode_title.text = Localization.Get("mode2");
		}else if(currMode == 3){
			val_mode_title.text = Localization.Get("mode3");
		}else if(currMode == 4){
			val_mode_title.text = Localization.Get("mode4");
		}else if(currMode == 5){
			val_mode_title.text = Localization.Get("mode5");
		}else if(currMode == 6){
			val_mode_title.text = Localization.Get("mode6");
		}else if(currMode == 7){
			val_mode_title.text = Localization.Get("mode7");
		}else if(currMode == 8){
			val_mode_title.text = Localization.Get("mode8");
		}
	}
	
	public void ChangeMode(bool direction_right){
		Destroy(mode);
		if(direction_right){
			// Stepping right, 1 becomes 2 and is remapped to 6, and 6 becomes 7 and is remapped to
			// 0, so the sequence from 0 is 0, 1, 6, 0.
			currMode = (currMode + 1) % totModes;
		}else{
			// Stepping left from 0 gives 6, from 6 gives 1, and from 1 gives 0.
			if(currMode == 0){
				currMode = 6;
			}else if(currMode == 6){
				currMode = 1;
			}else if(currMode == 1){
				currMode = 0;
			}else{
				
			}
			// mod keeps a negative value in range, e.g. mod(-1, 8) = 7.
			currMode = mod(currMode,totModes);
		}
		if(currMode == 2){
			currMode = 6;
		}
		if(currMode == 7){
			currMode = 0;
		}
		mode = Instantiate(Resources.Load("VehiclesGarage/new vehiclesgarage/mode" + currMode.ToString()),mode_spawn_pos.position,mode_spawn_pos.rotation) as GameObject;
		UpdateInfoPanel();
		ChangeModePrice();
		FBCheck();
	}
	
	public void SelectMode(){
		Level.SetGameMode(currMode);
		// Hides every mode panel, then shows the one at currMode, so modes must have more than
		// currMode entries.
		for(int i = 0; i < mainMenu.modes.Length; i++){
			mainMenu.modes[i].SetActive(false);
		}
		mainMenu.modes[currMode].SetActive(true);
		
		mainMenu.RefreshLevels();
	}

	void FBCheck(){
		if(Level.GetFbShareUnlockVehicle() == 1){
			btn_share_unlock.SetActive(false);
		}else{
			btn_share_unlock.SetActive(false);
		}
	}
	
	public void FbSharedToUnlock(){
		btn_share_unlock.SetActive(false);
		Level.SetFbShareUnlockVehicle(1);
		// The share marks mode 1 as purchased, which makes XpToUnlock(1) return 0 and so unlocks
		// it.
		Level.SetPurchasedMode(1,1);
		ChangeModePrice();
		if(currMode == 1){
			btn_select.SetActive(true);
			hideModeWy = 1;
			btn_purchase.SetActive(false);
			btn_modeWy.SetActive(false);
		}
	}
	
	/// <summary>
	/// Later blocks override earlier ones. The label block runs first, then the XP-based button
	/// state, then the hyper override, and last the coming-soon state.
	/// </summary>
	public void ChangeModePrice(){
		if(currMode == 100){
			if(Level.GetPurchasedMode(currMode) == 1){ //purchased
				txt_xptounlock.text = Localization.Get("xptounlock");
				val_xptounlock.text = Localization.Get("unlocked");
				val_xptounlock.color = Color.green;
			}else{
				txt_xptounlock.text = Localization.Get("price");
				val_xptounlock.color = new Color(0f,749f,1f); //light blue
				val_xptounlock.text = "2.99 €";
				if(mainMenu.price_hypercar != string.Empty){
					val_xptounlock.text = mainMenu.price_hypercar;
				}
			}
		}else{
			txt_xptounlock.text = Localization.Get("xptounlock");
			if(Level.GetTotalXP() >= XpToUnlock(currMode)){
				val_xptounlock.text = Localization.Get("unlocked");
				val_xptounlock.color = Color.green;
			}else{
				// For mode 1 with too little XP this shows 15000 with group separators, e.g.
				// "15,000 XP", and 300 coins.
				val_xptounlock.text = XpToUnlock(currMode).ToString("#,###") + " XP";
				val_xptounlock.color = Color.red;
				val_coinstounlock.text = CoinsToUnlock(currMode).ToString();
			}
		}
		
		// Purchased modes pass here because XpToUnlock returns 0 for them, and mode 0 always
		// passes.
		if(Level.GetTotalXP() >= XpToUnlock(currMode)){
			btn_select.SetActive(true);
			hideModeWy = 1;
			btn_modeWy.SetActive(false);
			btn_purchase.SetActive(false);
			btn_buy.SetActive(false);
		}else{
			btn_select.SetActive(false);
			hideModeWy = 0;
			btn_modeWy.SetActive(true);
			btn_purchase.SetActive(true);
			btn_buy.SetActive(false);
		}
		
		if(currMode == 100){	//hyper
			if(Level.GetPurchasedMode(currMode) == 1){
				btn_select.SetActive(true);
				hideModeWy = 1;
				btn_modeWy.SetActive(false);
				btn_purchase.SetActive(false);
				btn_buy.SetActive(false);
			}else{
				btn_select.SetActive(false);
				hideModeWy = 0;
				btn_modeWy.SetActive(true);
				btn_purchase.SetActive(false);
				btn_buy.SetActive(true);
			}
		}
		
		// if coming soon hack on all the buttons (same than if 'currMode == 0' without showing 'u can buy it')
		txt_comingsoon.SetActive(false);
		if(IsComingSoon(currMode)){	//coming soon
			btn_select.SetActive(false);
			hideModeWy = 0;
			btn_modeWy.SetActive(true);
			btn_purchase.SetActive(false);
			btn_buy.SetActive(false);
			txt_comingsoon.SetActive(true);
		}
	}
	
	public void UpdateGUIPurchasedVehicle(){
		ChangeModePrice();
		btn_select.SetActive(true);
		hideModeWy = 1;
		btn_modeWy.SetActive(false);
		btn_purchase.SetActive(false);
		UpdateInfoPanel();
	}
	
	public void UnlockWithCoins(){
		// Coins are only charged when the mode is neither purchased nor already unlocked by XP.
		if((Level.GetPurchasedMode(currMode) == 0) && (Level.GetTotalXP() < XpToUnlock(currMode))){
			if(Level.GetGold() >= CoinsToUnlock(currMode)){
				Level.SetGold(Level.GetGold() - CoinsToUnlock(currMode));
				ChangeModePrice();
				mainMenu.RefreshCoins();
				// After the flag is saved, the second ChangeModePrice sees a cost of 0 and
				// switches the buttons to select.
				Level.SetPurchasedMode(currMode,1);
				ChangeModePrice();
			}else{
				// With too few coins, nothing is charged and the not-enough-coins panel is shown.
				mainMenu.container_notenough_coins.SetActive(true);
			}
		}
	}
	
	public void PurchaseVehicle(){
		if(currMode == 100){
		}
	}
	
	bool IsComingSoon(int m){
		return m >= 9;
	}
	
	int XpToUnlock(int m){

		// A purchase flag overrides the table, so a bought mode needs no XP.
		if(Level.GetPurchasedMode(m) == 1){	//purchased
			return 0;
		}

		switch(m){
			case 0: return 0;
			case 1: return 15000;
			case 2: return 35000;
			case 3: return 70000;
			case 4: return 90000;
			case 5: return 120000;
			case 6: return 150000;
			case 7: return 250000;
			case 8: return 450000;
			
		case 9: return 300000;
		case 10: return 400000;
		default: return 350000;     //HyperCar
		}
	}
	
	int CoinsToUnlock(int m){
		if(Level.GetPurchasedMode(m) == 1){	//purchased
			return 0;
		}
		switch(m){
			case 0: return 0;
			case 1: return 300;
			case 2: return 500;
			case 3: return 100;
			case 4: return 200;
			case 5: return 300;
			case 6: return 400;
			case 7: return 500;
			case 8: return 600;
				
		case 9: return 700;
		case 10: return 800;
		default: return 100;     //HyperCar
		}
	}
	
	int mod(int x,int m){
        // C# % keeps the dividend's sign, so m is added before the second % to give a result from
        // 0 to m-1.
        return (x % m + m) % m;
    }
}
