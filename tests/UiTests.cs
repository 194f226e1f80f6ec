/*
 * Level UI in scenes 1, 3, 8 and 11: pausing and resuming, the saved sound setting, the screen at
 * level start, unlocking and the saved clock, the countdown and its failure, scene changes, the
 * camera toggle, and the gear and brake buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests : Play
{
	static bool Listening { get { return Find ("Camera").GetComponent<AudioListener> ().enabled; } }

	[Fact]
	public void PauseStopsTimeAndResumeRestoresItTwice ()
	{
		Open (1);
		Ui.PauseGame ();
		Assert.Equal (0, Time.timeScale);
		foreach (var hidden in new [] { "InGame", "SoundSlide", "PauseButton", "Camera2" })
			Assert.Null (Find (hidden));
		Engine.Run (1.1f);
		Assert3 (1, 1, 1, Find ("PausePanel").transform.localScale);
		// Pausing again while already paused leaves time stopped.
		Ui.PauseGame ();
		Assert.Equal (0, Time.timeScale);

		Ui.ResumeGame ();
		Assert.Equal (1, Time.timeScale);
		foreach (var shown in new [] { "InGame", "SoundSlide", "PauseButton", "Camera2" })
			Assert.NotNull (Find (shown));
		Assert.Null (Find ("PausePanel"));
		// Resuming hides the pause panel and sets it back to half size, ready to grow on the next
		// pause.
		Assert3 (0.5f, 0.5f, 0.5f, Ui.UI_PausePanel.transform.localScale);

		Ui.PauseGame ();
		Assert.Null (Find ("PauseButton"));
		Engine.Run (1.1f);
		Assert3 (1, 1, 1, Find ("PausePanel").transform.localScale);
	}

	[Fact]
	public void ListenerFollowsTheSavedSoundSetting ()
	{
		Open (1);
		Engine.Run (3.1f);
		Assert.True (Listening);
		Ui.PauseGame ();
		Ui.ResumeGame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		// The slider value is saved as Sound on resume, so Sound is 1 before this change and 0
		// after it.
		Ui.soundSlider.GetComponent<Slider> ().value = 0;
		Ui.PauseGame ();
		Ui.ResumeGame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));

		// In the next scene the saved 0 reaches the slider at once, and the listener turns off
		// only after about 3 s.
		Ui.LoadNextLevel ();
		Engine.Run (0.04f);
		Assert.Equal (0, Ui.soundSlider.GetComponent<Slider> ().value);
		Assert.True (Listening);
		Engine.Run (3.1f);
		Assert.False (Listening);
	}

	[Fact]
	public void LevelStartSetsUpTheScreenAndUnparksAfterTheObjective ()
	{
		Open (1);
		Assert.Contains ("screen Level1", output.ToString ());
		Assert.True (Listening);
		Assert.Null (Find ("Dashboard"));
		// The hidden dashboard waits 200 units below its place.
		Assert3 (0, -200, 0, Ui.UI_Dashboard.transform.localPosition);
		Assert.Equal (1, Ui.soundSlider.GetComponent<Slider> ().value);
		Assert3 (0.5f, 0.5f, 0.5f, Ui.UI_LevelCompletePanel.transform.localScale);
		Assert3 (0.5f, 0.5f, 0.5f, Ui.UI_LevelFailedPanel.transform.localScale);
		Assert3 (1.5f, 1.5f, 1.5f, Find ("PauseButton").transform.localScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert3 (40, 0, 25, Vehicle.transform.position);
		Assert3 (0, 90, 0, Vehicle.transform.eulerAngles);
		Assert.Equal (4, Ui.UI_MilkSlider.GetComponent<Slider> ().maxValue);
		// The van is unparked between 2.9 s and 3.1 s after the start, and the objective panel
		// shrinks to 0 within the next second.
		Engine.Run (2.9f);
		Assert.True (Manager.isParked);
		Engine.Run (0.2f);
		Assert.False (Manager.isParked);
		Engine.Run (1.1f);
		Assert.Null (Find ("LevelObjective"));
		Assert3 (0, 0, 0, Ui.UI_LevelObjective.transform.localScale);
	}

	[Fact]
	public void UnlockCountOnlyRisesAndScene11ResumesTheSavedClock ()
	{
		// A stored 7 is lowered neither by opening scene 3 nor by completing it.
		PlayerPrefs.SetInt ("LevelsUnlocked", 7);
		Open (3);
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Ui.LevelComplete ();
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelsUnlocked"));
		PlayerPrefs.SetFloat ("TempTimer", 42.5f);
		Open (11);
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.False (Manager.isParked);
		Assert.True (Manager.allowTimer);
		// The saved 42.5, minus the one 0.02 s frame that Open runs, gives 42.48, which is shown
		// as whole seconds.
		Assert.Equal (42.48f, Manager.Level_clockTime, 3);
		Assert.Equal ("00:42", Text ("TimerText"));
	}

	[Fact]
	public void ClockCountsDownInScaledTime ()
	{
		Open (8);
		Stay ("Farm", 10.1f);
		// The clock starts at 60 once the tank is full, and about 5 s later it shows 54 whole
		// seconds.
		Engine.Run (5);
		Assert.Equal ("00:54", Text ("TimerText"));
		float left = Manager.Level_clockTime;
		Ui.PauseGame ();
		// With timeScale 0 the delta time is 0, so the clock does not move.
		Engine.Run (2);
		Assert.Equal (left, Manager.Level_clockTime);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevelOnce ()
	{
		Open (8);
		Stay ("Farm", 10.1f);
		// The level fails only after the 60 s run out, its panel appears within 3.1 s more, and
		// the unlock count stays at 8.
		Engine.Run (59);
		Assert.Null (Find ("LevelFailedPanel"));
		Engine.Run (3.1f);
		AssertEnded ("LevelFailedPanel");
		Assert.Equal (8, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.DoesNotContain ("Exception", log.ToString ());
	}

	[Fact]
	public void LeavingALevelLoadsTheRightScene ()
	{
		Open (3);
		Ui.PauseGame ();
		Ui.BackToMM ();
		Engine.Run (0.02f);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Open (3);
		Ui.PauseGame ();
		Ui.RestartRetry ();
		Engine.Run (0.02f);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Ui.LoadNextLevel ();
		Engine.Run (0.04f);
		Assert.Equal (4, Application.loadedLevel);
		// From scene 11, the next level is the menu, scene 0.
		Open (11);
		Ui.LoadNextLevel ();
		Engine.Run (0.02f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CamChangeTogglesTheDashboard ()
	{
		Open (1);
		Ui.CamChange ();
		Assert.Equal (1, Ui.camMode);
		Assert.NotNull (Find ("Dashboard"));
		Ui.CamChange ();
		Assert.Equal (0, Ui.camMode);
		Assert.Null (Find ("Dashboard"));
	}

	[Fact]
	public void GearsBrakeAndGas ()
	{
		Open (1);
		var ui = Ui;
		ui.Gear_Drive ();
		Assert.Equal (1, ui.isAccelerate);
		// The handle sits at y 75 in drive, -87 in reverse and -2 in neutral. Pressing the gas
		// sets gearNo to the gear's sign, and releasing it sets gearNo back to 0.
		Assert3 (26, 75, 0, ui.UI_GearHandle.transform.localPosition);
		ui.HitGasDown ();
		Assert.Equal (1, ui.gearNo);
		ui.HitGasUp ();
		Assert.Equal (0, ui.gearNo);
		ui.Gear_Reverse ();
		Assert.Equal (-1, ui.isAccelerate);
		Assert3 (26, -87, 0, ui.UI_GearHandle.transform.localPosition);
		ui.HitGasDown ();
		Assert.Equal (-1, ui.gearNo);
		ui.Gear_N ();
		Assert.Equal (0, ui.isAccelerate);
		Assert3 (26, -2, 0, ui.UI_GearHandle.transform.localPosition);
		ui.isBrake (true);
		Assert.True (ui.isBraking);
	}
}
