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
		Ui.PauseGame ();
		Assert.Equal (0, Time.timeScale);

		Ui.ResumeGame ();
		Assert.Equal (1, Time.timeScale);
		foreach (var shown in new [] { "InGame", "SoundSlide", "PauseButton", "Camera2" })
			Assert.NotNull (Find (shown));
		Assert.Null (Find ("PausePanel"));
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
		Ui.soundSlider.GetComponent<Slider> ().value = 0;
		Ui.PauseGame ();
		Ui.ResumeGame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));

		Ui.LoadNextLevel ();
		Engine.Run (0.04f);
		Assert.Equal (0, Ui.soundSlider.GetComponent<Slider> ().value);
		Assert.True (Listening);
		Engine.Run (3.1f);
		Assert.False (Listening);
	}
}
