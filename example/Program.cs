// The start: does the engine's part on the stand-in in stubs/. It builds the scene as the game holds
// it, runs its first frame, then reads one command a line from standard input:
//   OBJECT METHOD [NUMBER]  calls METHOD on each component of the object named OBJECT, as a click does
//   wait SECONDS            runs a frame of that length, so coroutines move on
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();

	static GameObject Make (string name) => objects [name] = new GameObject (name);

	static T Make<T> (string name) where T : Component, new() => Make (name).AddComponent<T> ();

	/// <summary>
	/// Builds the scene with its inspector fields set, then runs the first frame so every Start runs.
	/// </summary>
	public static void LoadScene () {
		objects.Clear ();
		var adManager = Make<ADManager> ("ADManager");
		adManager.isTest = true;
		adManager.rewardCash = 500;

		var sound = Make<SoundController_UI> ("SoundController");
		sound.audioSource = sound.gameObject.AddComponent<AudioSource> ();
		sound.buttonClick = new AudioClip { name = "click" };

		var ui = Make<UIController_UI> ("Canvas");
		ui.UIPanelsList = new[] { "Panel0", "MainMenu", "CashStore", "Panel3", "Panel4", "Panel5", "Panel6", "WeaponStore", "LevelSelect", "WeaponView" }
			.Select (Make).ToArray ();
		foreach (var panel in ui.UIPanelsList)
			panel.SetActive (panel.name == "WeaponView");
		ui.backMenuBtn = Make ("BackMenuBtn");
		ui.backGunStoreCashStoreBtn = Make ("BackGunStoreCashStoreBtn");
		ui.backGunStoreCashStoreBtn.SetActive (false);

		var shop = ui.UIPanelsList [7].AddComponent<WeaponController_UI> ();
		shop.gunList = Enumerable.Range (0, 4).Select (i => Make ("Gun" + i)).ToArray ();
		shop.gunBtnList = Enumerable.Range (0, 4).Select (i => Make<Image> ("GunBtn" + i)).ToArray ();
		shop.selectBtn = Make ("SelectBtn");
		shop.selectedBtn = Make ("SelectedBtn");
		shop.purchaseBtn = Make ("PurchaseBtn");
		shop.clippingUpgradeBtn = Make ("ClippingUpgradeBtn");
		shop.demageUpgradeBtn = Make ("DemageUpgradeBtn");
		shop.zoomUpgradeBtn = Make ("ZoomUpgradeBtn");
		shop.clippingPriceTxt = Make<Text> ("ClippingPrice");
		shop.demagePriceTxt = Make<Text> ("DemagePrice");
		shop.zoomPriceTxt = Make<Text> ("ZoomPrice");
		shop.clippingSlider = Make<Image> ("ClippingSlider");
		shop.demageSlider = Make<Image> ("DemageSlider");
		shop.zoomSlider = Make<Image> ("ZoomSlider");
		shop.clippingPriceToUpgrade = new[] { 100, 200, 300 };
		shop.demagePriceToUpgrade = new[] { 150, 250, 350 };
		shop.zoomPriceToUpgrade = new[] { 120, 220, 320 };
		shop.totalCashTxt = Make<Text> ("TotalCash");
		shop.notEnoughCashPopUp = Make ("NotEnoughCashPopUp");
		shop.notEnoughCashPopUp.SetActive (false);
		shop.weaponUIPanel = ui.UIPanelsList [7];
		shop.weaponPanel = ui.UIPanelsList [9];
		shop.gunPriceTxt = Make<Text> ("GunPrice");
		shop.gunPriceList = new[] { 0, 500, 1000, 1500 };
		shop.backBtn = Make ("BackBtn");
		ui.UIPanelsList [7].SetActive (true);

		Make<Constant_UI> ("Gold");
		Make<Level> ("Level");
		var pedestrian = Make ("Pedestrian");
		var animation = pedestrian.AddComponent<Animation> ();
		foreach (var clip in new[] { "run", "die", "bite" })
			animation.AddClip (new AnimationClip { name = clip }, clip);
		pedestrian.AddComponent<AnimationController> ();
		pedestrian.AddComponent<TrafficController> ()._splinMove = pedestrian.AddComponent<splineMove> ();
		pedestrian.AddComponent<BoxCollider> ();

		EngineHost.RunFrame (0);
	}

	static void Main () {
		LoadScene ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
				EngineHost.RunFrame (seconds);
			else if (words.Length > 0 && words [0] != "wait" && (words.Length == 2 || words.Length == 3 && int.TryParse (words [2], out _)))
				Click (words [0], words [1], words.Skip (2).Select (int.Parse).Cast<object> ().ToArray ());
			else if (words.Length > 0)
				Console.WriteLine ("Type OBJECT METHOD [NUMBER] or wait SECONDS");
		}
	}

	/// <summary>
	/// Calls the public method of that name and number of arguments on each component of the object,
	/// hidden or not, as a button holds its target; a public field of that name is printed instead.
	/// </summary>
	static void Click (string objectName, string methodName, object[] args) {
		if (!objects.TryGetValue (objectName, out var target)) {
			Console.WriteLine ("No object named " + objectName);
			return;
		}
		bool found = false;
		foreach (var component in target.GetComponents<Component> ()) {
			var type = component.GetType ();
			var method = type.GetMethods (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
				.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Select (p => p.ParameterType).SequenceEqual (args.Select (a => a.GetType ())));
			var field = type.GetField (methodName);
			if (method != null) {
				try {
					var result = method.Invoke (component, args);
					if (method.ReturnType != typeof (void))
						Console.WriteLine (methodName + " returns " + result);
				} catch (TargetInvocationException e) {
					// The engine logs an exception in a script and goes on.
					Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				}
			} else if (field != null && args.Length == 0) {
				Console.WriteLine (methodName + " is " + field.GetValue (component));
			} else {
				continue;
			}
			found = true;
		}
		if (!found)
			Console.WriteLine (objectName + " has no method " + methodName + (args.Length > 0 ? " that takes a number" : ""));
	}
}
