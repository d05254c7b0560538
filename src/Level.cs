/*
 * Reads and writes the player's saved progress through PlayerPrefs, one int per key. Game mode,
 * share unlock, XP and gold each use a single fixed key, while purchases use one key per mode.
 */
using UnityEngine;

// The player's saved progress; a key never saved reads 0.
public static class Level {

	public static int GetGameMode(){
		return PlayerPrefs.GetInt("GameMode");
	}

	public static void SetGameMode(int mode){
		PlayerPrefs.SetInt("GameMode", mode);
	}

	public static int GetFbShareUnlockVehicle(){
		return PlayerPrefs.GetInt("FbShareUnlockVehicle");
	}

	public static void SetFbShareUnlockVehicle(int value){
		PlayerPrefs.SetInt("FbShareUnlockVehicle", value);
	}

	/// <summary>
	/// The key is "PurchasedMode" followed by the mode number, so GetPurchasedMode(6) reads
	/// "PurchasedMode6".
	/// </summary>
	public static int GetPurchasedMode(int mode){
		return PlayerPrefs.GetInt("PurchasedMode" + mode);
	}

	public static void SetPurchasedMode(int mode, int value){
		PlayerPrefs.SetInt("PurchasedMode" + mode, value);
	}

	public static int GetTotalXP(){
		return PlayerPrefs.GetInt("TotalXP");
	}

	public static int GetGold(){
		return PlayerPrefs.GetInt("Gold");
	}

	public static void SetGold(int gold){
		PlayerPrefs.SetInt("Gold", gold);
	}
}
