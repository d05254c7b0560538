// Does Unity's part for the mode chooser screen and no more: builds the scene's objects, calls
// Start and Update, and hands typed clicks to the handlers of the buttons that are shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Garage {

	// Stands in for loading the scene.
	public static ModeChooser Open(){
		// Removes the active objects left by an earlier Open, so Print and the tests' Shown list
		// name only this call's objects; FindObjectsOfType returns active ones only.
		foreach(GameObject leftover in Object.FindObjectsOfType<GameObject>()){
			Object.Destroy(leftover);
		}
		// Eight level panels, modes[0] to modes[7], and the coins dialog start hidden; the labels
		// are plain objects outside the scene.
		MainMenu mainMenu = new MainMenu {
			modes = Enumerable.Range(0, 8).Select(i => Hidden("modes[" + i + "]")).ToArray(),
			container_notenough_coins = Hidden("container_notenough_coins"),
			val_coins = new UILabel(),
			val_levels_title = new UILabel()
		};
		// Every button starts active in the scene; which of them stay shown is decided by Start
		// and Update.
		ModeChooser chooser = new ModeChooser {
			mainMenu = mainMenu,
			btn_modeWy = new GameObject("btn_modeWy"),
			btn_select = new GameObject("btn_select"),
			btn_purchase = new GameObject("btn_purchase"),
			btn_buy = new GameObject("btn_buy"),
			btn_share_unlock = new GameObject("btn_share_unlock"),
			txt_comingsoon = new GameObject("txt_comingsoon"),
			mode_spawn_pos = new Transform(),
			val_xptounlock = new UILabel(),
			txt_xptounlock = new UILabel(),
			val_coinstounlock = new UILabel(),
			val_mode_title = new UILabel()
		};
		// The coins label is filled from saved Gold before Start runs.
		mainMenu.RefreshCoins();
		// Start and then one Update run, as in a first frame, so the labels and buttons show the
		// saved mode before the chooser is returned.
		chooser.SendMessage("Start");
		chooser.SendMessage("Update");
		return chooser;
	}

	/// <summary>
	/// The object is put in the scene but made inactive, so FindObjectsOfType leaves it out until
	/// SetActive(true).
	/// </summary>
	static GameObject Hidden(string name){
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	/// <summary>
	/// Reads one click name per line from standard input until the input ends.
	/// </summary>
	static void Main(){
		ModeChooser chooser = Open();
		GameObject dialog = chooser.mainMenu.container_notenough_coins;
		// The arrows are always shown; ok is the dialog's own button.
		Dictionary<string, (GameObject button, Action handler)> clicks = new Dictionary<string, (GameObject, Action)> {
			// A null button means the click is always allowed, with no visibility check.
			["left"] = (null, () => chooser.ChangeMode(false)),
			["right"] = (null, () => chooser.ChangeMode(true)),
			["select"] = (chooser.btn_select, chooser.SelectMode),
			["purchase"] = (chooser.btn_purchase, chooser.UnlockWithCoins),
			["buy"] = (chooser.btn_buy, chooser.PurchaseVehicle),
			["share"] = (chooser.btn_share_unlock, chooser.FbSharedToUnlock),
			["ok"] = (dialog, () => dialog.SetActive(false))
		};
		Print(chooser);
		string line;
		while((line = Console.ReadLine()) != null){
			// Input is trimmed first; an unknown name prints the list of known clicks and changes
			// nothing.
			if(!clicks.TryGetValue(line.Trim(), out var click)){
				Console.WriteLine("clicks: " + string.Join(", ", clicks.Keys));
			}else if(click.button != null && !click.button.activeSelf){
				Console.WriteLine(click.button.name + " is hidden");
			}else{
				click.handler();
				// One Update runs after each handler so the buttons match the new state before
				// printing.
				chooser.SendMessage("Update");
				Print(chooser);
			}
		}
	}

	static void Print(ModeChooser chooser){
		Color color = chooser.val_xptounlock.color;
		// Pure green and red print by name; any other color prints through the record's ToString.
		Console.WriteLine("mode " + chooser.currMode + " \"" + chooser.val_mode_title.text + "\" | " + chooser.txt_xptounlock.text + ": " + chooser.val_xptounlock.text
			+ " (" + (color == Color.green ? "green" : color == Color.red ? "red" : color.ToString()) + "), coins to unlock: " + chooser.val_coinstounlock.text
			+ " | coins: " + chooser.mainMenu.val_coins.text + " | levels: " + chooser.mainMenu.val_levels_title.text);
		Console.WriteLine("  shown: " + string.Join(", ", Object.FindObjectsOfType<GameObject>().Select(o => o.name)));
	}
}
