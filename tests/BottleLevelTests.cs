using UnityEngine;
using Xunit;

public class BottleLevelTests : Play
{
	[Fact]
	public void Level1IsFilledAndDeliveredToCompletion ()
	{
		Open (1);
		Stay ("MilkShop", 4.1f);
		for (int i = 1; i <= 4; i++)
			Stay ("House" + i, 3.1f);
		Assert.Equal ("4/4", Text ("DropPoints_Num"));
		Engine.Run (3.1f);

		Assert.True (Manager.isParked);
		Assert.Null (Find ("InGame"));
		Assert.Null (Find ("PauseButton"));
		Assert.Null (Find ("Camera2"));
		Assert3 (1, 1, 1, Find ("LevelCompletePanel").transform.localScale);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Contains ("interstitial ad asked for: AdFail", output.ToString ());
	}
}
