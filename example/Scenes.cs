// The example's part of the engine: scenes 0 to 11, built from code instead of the engine's scene
// files. Each holds the objects by the names and tags the scripts look up, with the components and
// the inspector fields they read.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Deactivating here keeps the object out of GameObject.Find until a script activates it.
	/// </summary>
	static GameObject Make (string name, bool active = true)
	{
		var go = new GameObject (name);
		go.SetActive (active);
		return go;
	}

	static GameObject Make<T> (string name, bool active = true) where T : Component, new ()
	{
		var go = Make (name, active);
		go.AddComponent<T> ();
		return go;
	}

	/// <summary>
	/// Panels carry a RectTransform, which takes the place of the plain Transform.
	/// </summary>
	static GameObject Panel (string name, bool active = true) { return Make<RectTransform> (name, active); }

	/// <summary>Builds scene n and returns its name.</summary>
	public static string Build (int n)
	{
		// Every scene, the menu included, starts with a camera holding the audio listener that the
		// saved sound setting switches.
		Make<AudioListener> ("Camera").AddComponent<AudioSource> ();
		if (n == 0) {
			var menu = Make<AudioSource> ("MainMenu").AddComponent<MainMenuController> ();
			menu.MainPanel = Panel ("MainPanel");
			menu.LevelSelectionPanel = Panel ("LevelSelectionPanel", false);
			menu.LevelSelectionPanel.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f);
			menu.LoadingSplash = Panel ("LoadingSplash", false);
			// All twelve buttons start locked, and the menu enables as many as LevelsUnlocked
			// says.
			menu.LevelsButton = new GameObject[12];
			for (int i = 0; i < 12; i++) {
				menu.LevelsButton[i] = Make<Button> ("Level" + (i + 1));
				menu.LevelsButton[i].GetComponent<Button> ().interactable = false;
			}
			return "MainMenu";
		}
		// Scenes 2, 4, 6, 8 and 10 are tanker levels and 5 and 9 are pickup levels. The rest (1,
		// 3, 7 and 11) deliver bottles.
		bool tanker = n == 2 || n == 4 || n == 6 || n == 8 || n == 10, pickup = n == 5 || n == 9;
		var ui = Make ("UIController").AddComponent<UIController> ();
		ui.UI_LevelObjective = Panel ("LevelObjective");
		ui.UI_MilkSlider = Make<Slider> ("FillSlider");
		ui.UI_GearHandle = Panel ("GearHandle");
		ui.UI_PauseButton = Panel ("PauseButton");
		ui.UI_InGame = Panel ("InGame");
		ui.UI_PausePanel = Panel ("PausePanel", false);
		ui.UI_LevelCompletePanel = Panel ("LevelCompletePanel", false);
		ui.UI_LevelFailedPanel = Panel ("LevelFailedPanel", false);
		ui.soundSlider = Make<Slider> ("SoundSlide");
		Panel ("Dashboard");
		Make<Text> ("MilkBottleNum");
		Make<Text> ("DropPoints_Num");
		Make<Text> ("TimerText");

		var vehicle = Make<Rigidbody> ("Vehicle");
		// The name stays "Vehicle" in every scene, but a tanker's tag is "Tanker", so
		// FindGameObjectWithTag ("Vehicle") finds nothing there.
		vehicle.tag = tanker ? "Tanker" : "Vehicle";
		vehicle.AddComponent<Collider> ();
		if (tanker)
			vehicle.AddComponent<CollisionCheck> ().enabled = false;
		var gm = Make ("GameManager").AddComponent<GameManager> ();
		gm.UIController = ui.gameObject;
		// One van fills every entry, so any index the manager picks gives the same object.
		gm.Vehicles = new [] { vehicle, vehicle, vehicle };
		gm.SpawnPosition = new Vector3 (40, 0, 25);
		gm.SpawnAngle = 90;
		gm.isParked = true;
		gm.Camera2 = Make ("Camera2");
		if (n >= 8 && n <= 10)
			gm.Level_clockTime = 60;

		var tank = Make<Image> ("TankFill", false);
		tank.GetComponent<Image> ().fillAmount = 0;
		// Scenes 4 and 6 get three shops that share the one TankFill image.
		foreach (var name in n == 4 || n == 6 ? new [] { "MilkShop", "MilkShop2", "MilkShop3" } : new [] { "MilkShop" }) {
			var shop = Make<Renderer> (name);
			// Tanker and pickup shops start closed to the van, and only bottle levels ask for 4
			// bottles.
			shop.AddComponent<Collider> ().enabled = !tanker && !pickup;
			var milk = shop.AddComponent<MilkManager> ();
			milk.TankFill_Slider = tank;
			milk.MilkBottles_Required = tanker || pickup ? 0 : 4;
		}
		var drop = Make<Slider> ("DropSlider", false);
		// For example, n = 9 gives 8 houses, n = 5 gives 10, a tanker scene gives none and any
		// other scene gives 4.
		int houses = n == 5 ? 10 : n == 9 ? 8 : tanker ? 0 : 4;
		for (int i = 1; i <= houses; i++) {
			var house = Make<Renderer> ("House" + i);
			house.AddComponent<Collider> ();
			var customer = house.AddComponent<MilkCustomer> ();
			customer.MilkDrop_Slider = drop;
			customer.CustomerMapMark = Make ("MapMark" + i);
		}
		if (tanker) {
			var farm = Make<Collider> ("Farm");
			farm.AddComponent<ParticleEmitter> ().enabled = false;
			// The farm has no renderer, and its MilkCustomer works on the same TankFill image the
			// shops read.
			farm.AddComponent<MilkCustomer> ().TankFill_Slider = tank;
		}
		// This name becomes Application.loadedLevelName.
		return "Level" + n;
	}
}
