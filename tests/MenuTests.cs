/*
 * Checks the main menu scene: which level buttons are unlocked, the switch between the main and
 * level panels, the delayed load of a chosen level, and the links, read from what
 * Application.OpenURL prints.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	static MainMenuController Menu { get { return Find ("MainMenu").GetComponent<MainMenuController> (); } }

	[Fact]
	public void MenuEnablesTheUnlockedLevels ()
	{
		// Set before opening, because the buttons are enabled as the scene starts.
		PlayerPrefs.SetInt ("LevelsUnlocked", 3);
		Open (0);
		Assert.Contains ("screen MainMenu", output.ToString ());
		Assert.True (Find ("Camera").GetComponent<AudioListener> ().enabled);
		for (int i = 0; i < 12; i++)
			Assert.Equal (i < 3, Menu.LevelsButton[i].GetComponent<Button> ().interactable);
	}

	[Fact]
	public void PlayAndBackSwitchPanels ()
	{
		Open (0);
		Menu.Play ();
		Assert.Null (Find ("MainPanel"));
		Assert.NotNull (Find ("LevelSelectionPanel"));
		// Zeroing the scale shows that going back resets it to the built 0.75.
		Menu.LevelSelectionPanel.transform.localScale = new Vector3 (0, 0, 0);
		Menu.BackToMainPanel ();
		Assert.NotNull (Find ("MainPanel"));
		Assert.Null (Find ("LevelSelectionPanel"));
		Assert3 (0.75f, 0.75f, 0.75f, Menu.LevelSelectionPanel.transform.localScale);
	}

	[Fact]
	public void OpeningALevelShrinksThePanelThenLoadsIt ()
	{
		Open (0);
		var menu = Menu;
		menu.Play ();
		Time.timeScale = 0;
		menu.LoadParticularLevel (3);
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("MainPanel"));
		// Half a second in, the panel is shrinking but the scene is still the menu. By 1.1 s level
		// 3 is loaded and the panel is hidden at scale 0.
		Engine.Run (0.5f);
		float x = menu.LevelSelectionPanel.transform.localScale.x;
		Assert.InRange (x, 0.001f, 0.749f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Run (0.6f);
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (menu.LoadingSplash.activeSelf);
		Assert.False (menu.LevelSelectionPanel.activeSelf);
		Assert3 (0, 0, 0, menu.LevelSelectionPanel.transform.localScale);
	}

	[Fact]
	public void LinksOpenTheirAddresses ()
	{
		Open (0);
		Menu.More ();
		Menu.Rate ();
		Menu.PrivacyPolicy ();
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.milkvan", output.ToString ());
		Assert.Contains ("open http://studio.example/privacy.html", output.ToString ());
	}
}
