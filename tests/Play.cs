using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts with empty PlayerPrefs and loads a scene of the example through the engine
/// stand-in; what the scripts print and log is kept for the test to read.
/// </summary>
public abstract class Play
{
	protected StringWriter output = new StringWriter (), log = new StringWriter ();

	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Console.SetOut (output);
		Console.SetError (log);
		Engine.scenes = Scenes.Build;
	}

	protected static void Open (int scene)
	{
		Engine.Load (scene);
		Engine.Run (0.02f);
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static string Text (string name) { return Find (name).GetComponent<Text> ().text; }
	protected static UIController Ui { get { return Find ("UIController").GetComponent<UIController> (); } }
	protected static GameManager Manager { get { return Find ("GameManager").GetComponent<GameManager> (); } }
	protected static MilkManager Shop { get { return Find ("MilkShop").GetComponent<MilkManager> (); } }
	protected static GameObject Vehicle { get { return Find ("Vehicle"); } }
	protected static float Tank { get { return Shop.TankFill_Slider.GetComponent<Image> ().fillAmount; } }

	/// <summary>The vehicle stays in <paramref name="place"/>'s trigger for a while, then drives off.</summary>
	protected static void Stay (string place, float seconds, float speed = 0)
	{
		var trigger = Find (place);
		Vehicle.rigidbody.velocity = new Vector3 (speed, 0, 0);
		Engine.Touch (trigger, Vehicle);
		Engine.Run (seconds);
		Engine.Leave (trigger, Vehicle);
		Engine.Run (0.02f);
	}

	protected static void Assert3 (float x, float y, float z, Vector3 v)
	{
		Assert.Equal (new [] { x, y, z }, new [] { v.x, v.y, v.z });
	}

	/// <summary>A level's end: the UI gives way to its panel, grown to full size while time is stopped, and one ad is asked for.</summary>
	protected void AssertEnded (string panel)
	{
		foreach (var hidden in new [] { "InGame", "PauseButton", "Camera2" })
			Assert.Null (Find (hidden));
		Assert3 (1, 1, 1, Find (panel).transform.localScale);
		Assert.Equal (0, Time.timeScale);
		Assert.Single (Regex.Matches (output.ToString (), "interstitial ad asked for: AdFail"));
	}
}
