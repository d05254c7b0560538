/*
 * Drives the mode chooser through Garage.Open and its handlers, then checks saved progress, label
 * texts and which objects are active. Saved prefs are the only input, and they are written before
 * Open so that Start reads them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ModeChooserTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with no saved file: mode 0,
	/// no gold and no XP.
	/// </summary>
	public ModeChooserTests(){
		File.Delete("PlayerPrefs.txt");
	}

	/// <summary>
	/// Returns the names of the active objects in the order they were created.
	/// </summary>
	static string[] Shown(){
		return Object.FindObjectsOfType<GameObject>().Select(o => o.name).ToArray();
	}

	[Fact]
	public void OpeningShowsTheSavedMode(){
		PlayerPrefs.SetInt("GameMode", 6);
		ModeChooser chooser = Garage.Open();
		Assert.Equal("Mode 6", chooser.val_mode_title.text);
		// With 0 XP saved, mode 6 is shown as needing 150,000 XP in red and costing 400 coins.
		Assert.Equal("150,000 XP", chooser.val_xptounlock.text);
		Assert.Equal(Color.red, chooser.val_xptounlock.color);
		Assert.Equal("400", chooser.val_coinstounlock.text);
		Assert.Equal(new[] { "btn_modeWy", "btn_purchase", "mode6(Clone)" }, Shown());
	}

	[Fact]
	public void BrowsingWalksTheCycleBothWays(){
		ModeChooser chooser = Garage.Open();
		foreach(bool right in new[] { true, false }){
			// Starting from mode 0, right steps through 1, 6, 0 and left through 6, 1, 0, with
			// exactly one mode clone shown after each step.
			foreach(int expected in right ? new[] { 1, 6, 0 } : new[] { 6, 1, 0 }){
				chooser.ChangeMode(right);
				Assert.Equal(expected, chooser.currMode);
				Assert.Equal(new[] { "mode" + expected + "(Clone)" }, Shown().Where(n => n.EndsWith("(Clone)")));
			}
		}
	}

	[Fact]
	public void SelectingSavesTheModeAndShowsItsPanel(){
		PlayerPrefs.SetInt("TotalXP", 15000);
		ModeChooser chooser = Garage.Open();
		chooser.ChangeMode(true);
		chooser.SelectMode();
		Assert.Equal(1, Level.GetGameMode());
		// Only panel index 1, the chosen mode, is active.
		Assert.Equal(new[] { false, true, false, false, false, false, false, false }, chooser.mainMenu.modes.Select(m => m.activeSelf));
		Assert.Equal("Mode 1", chooser.mainMenu.val_levels_title.text);
	}

	[Fact]
	public void UnlockingWithCoinsPaysOrOpensTheDialog(){
		PlayerPrefs.SetInt("Gold", 500);
		ModeChooser chooser = Garage.Open();
		chooser.ChangeMode(true);
		chooser.UnlockWithCoins();
		// The 500 saved gold minus mode 1's price leaves 200, so the price is 300.
		Assert.Equal(200, Level.GetGold());
		Assert.Equal(1, Level.GetPurchasedMode(1));
		Assert.True(chooser.btn_select.activeSelf);
		Assert.Equal("200", chooser.mainMenu.val_coins.text);

		// Mode 6 costs 400, more than the 200 left, so the dialog opens and the gold is unchanged.
		chooser.ChangeMode(true);
		chooser.UnlockWithCoins();
		Assert.True(chooser.mainMenu.container_notenough_coins.activeSelf);
		Assert.Equal(200, Level.GetGold());
	}

	[Fact]
	public void SharingUnlocksModeOne(){
		ModeChooser chooser = Garage.Open();
		// Sharing is done while mode 0 is current, yet it unlocks mode 1.
		chooser.FbSharedToUnlock();
		Assert.Equal(1, Level.GetFbShareUnlockVehicle());
		Assert.Equal(1, Level.GetPurchasedMode(1));
		Assert.True(chooser.btn_select.activeSelf);
	}

	[Fact]
	public void RefreshingAfterAPurchaseShowsSelect(){
		ModeChooser chooser = Garage.Open();
		chooser.ChangeMode(true);
		// The purchase is saved directly, so the chooser learns of it only when
		// UpdateGUIPurchasedVehicle re-reads it.
		Level.SetPurchasedMode(1, 1);
		chooser.UpdateGUIPurchasedVehicle();
		Assert.True(chooser.btn_select.activeSelf);
		Assert.False(chooser.btn_purchase.activeSelf);
	}

	[Fact]
	public void TheFrameFollowsHideModeWy(){
		ModeChooser chooser = Garage.Open();
		// Update reads hideModeWy on every frame: 0 shows the button and 1 hides it.
		chooser.hideModeWy = 0;
		chooser.SendMessage("Update");
		Assert.True(chooser.btn_modeWy.activeSelf);
		chooser.hideModeWy = 1;
		chooser.SendMessage("Update");
		Assert.False(chooser.btn_modeWy.activeSelf);
	}

	/// <summary>
	/// Either exactly the 150,000 XP shown for mode 6 or a saved purchase marks mode 6 unlocked,
	/// after which UnlockWithCoins leaves the 1000 gold untouched.
	/// </summary>
	[Theory]
	[InlineData("TotalXP", 150000)]
	[InlineData("PurchasedMode6", 1)]
	public void EnoughXpOrAPurchaseUnlocksWithoutCoins(string key, int value){
		PlayerPrefs.SetInt("GameMode", 6);
		PlayerPrefs.SetInt("Gold", 1000);
		PlayerPrefs.SetInt(key, value);
		ModeChooser chooser = Garage.Open();
		Assert.Equal("Unlocked", chooser.val_xptounlock.text);
		Assert.Equal(Color.green, chooser.val_xptounlock.color);
		Assert.True(chooser.btn_select.activeSelf);
		chooser.UnlockWithCoins();
		Assert.Equal(1000, Level.GetGold());
	}
}
