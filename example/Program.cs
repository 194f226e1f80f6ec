// The start: loads the main menu and plays as a player would, from the menu through level 1 to
// level 2, printing what the scripts changed at each step.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Array.FindAll keeps each name whose GameObject.Find result converts to true through Object's
	/// implicit bool. Find sees only active objects, so hidden panels drop out: with MainPanel
	/// inactive, Shown ("MainPanel", "LevelSelectionPanel") gives "LevelSelectionPanel".
	/// </summary>
	static string Shown (params string[] names)
	{
		return string.Join (", ", Array.FindAll (names, name => GameObject.Find (name)));
	}

	/// <summary>
	/// Throws if no active object carries the name, since Find then gives null.
	/// </summary>
	static string Text (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }

	static void Say (string step, string what)
	{
		Console.WriteLine ("[scene " + Application.loadedLevel + "] " + step + ": " + what);
	}

	// The van drives into a place's trigger, waits there and drives off.
	static void Stay (GameObject place, GameObject van, float seconds)
	{
		// A contact takes effect only inside a frame. The 0.1 s run after Leave lets the engine
		// send the exit and drop the contact before the next place is touched.
		Engine.Touch (place, van);
		Engine.Run (seconds);
		Engine.Leave (place, van);
		Engine.Run (0.1f);
	}

	public static void Main ()
	{
		// Must be set before Load, which calls it to build the scene.
		Engine.scenes = Scenes.Build;
		Engine.Load (0);
		Engine.Run (0.1f);
		var menu = GameObject.Find ("MainMenu").GetComponent<MainMenuController> ();
		menu.Play ();
		Say ("Play", "shown " + Shown ("MainPanel", "LevelSelectionPanel"));
		menu.LoadParticularLevel (1);
		// The menu loads the chosen level only after a delay of under 1.1 s, so this run lets
		// level 1 come in.
		Engine.Run (1.1f);
		Say ("level 1 opened", "shown " + Shown ("LevelObjective", "InGame", "PauseButton") + "; LevelsUnlocked " + PlayerPrefs.GetInt ("LevelsUnlocked"));
		Engine.Run (4);
		Say ("objective gone", "shown " + Shown ("LevelObjective", "InGame", "PauseButton"));

		var van = GameObject.FindGameObjectWithTag ("Vehicle");
		Stay (GameObject.Find ("MilkShop"), van, 4.1f);
		Say ("loaded at the shop", "bottles " + Text ("MilkBottleNum"));
		for (int i = 1; i <= 4; i++) {
			Stay (GameObject.Find ("House" + i), van, 3.1f);
			Say ("delivered to House" + i, "bottles " + Text ("MilkBottleNum") + ", delivered " + Text ("DropPoints_Num"));
		}
		Engine.Run (3);
		Say ("level complete", "shown " + Shown ("InGame", "PauseButton", "LevelCompletePanel") + "; timeScale " + Time.timeScale + "; LevelsUnlocked " + PlayerPrefs.GetInt ("LevelsUnlocked"));
		GameObject.Find ("UIController").GetComponent<UIController> ().LoadNextLevel ();
		Engine.Run (0.1f);
		Say ("next level", Application.loadedLevelName + " loaded; timeScale " + Time.timeScale);
	}
}
