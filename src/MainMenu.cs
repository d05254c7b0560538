using UnityEngine;

public class MainMenu : MonoBehaviour {

	// One levels panel a mode; SelectMode shows the chosen one.
	public GameObject[] modes;
	public GameObject container_notenough_coins;
	// The store's price of the hypercar, empty until one is had.
	public string price_hypercar = string.Empty;
	public UILabel val_coins;
	public UILabel val_levels_title;

	public void RefreshCoins(){
		val_coins.text = Level.GetGold().ToString();
	}

	public void RefreshLevels(){
		val_levels_title.text = Localization.Get("mode" + Level.GetGameMode());
	}
}
