/*
 * Tanker scenes: staying at the farm fills the tank over about ten seconds and opens the shop or
 * shops, and emptying there completes the level. Scene 8 adds the clock, and scene 10 hands its
 * remaining time on to scene 11.
 */
using UnityEngine;
using Xunit;

public class TankerLevelTests : Play
{
	/// <summary>
	/// 10.1 s is just over the ten seconds a full fill takes, as the half tank at 5 s shows.
	/// </summary>
	static void Fill () { Stay ("Farm", 10.1f); }

	[Fact]
	public void FarmFillsTheTankAndOpensTheShop ()
	{
		Open (2);
		var farm = Find ("Farm");
		Engine.Touch (farm, Vehicle);
		Engine.Run (5);
		Assert.Equal (0.5f, Tank, 2);
		Assert.True (farm.GetComponent<ParticleEmitter> ().enabled);
		Assert.NotNull (Find ("TankFill"));
		Engine.Run (5.1f);
		Assert.Equal (1, Tank);
		Assert.False (farm.GetComponent<ParticleEmitter> ().emit);
		Assert.False (farm.collider.enabled);
		Assert.True (Shop.collider.enabled);
		Assert.True (Vehicle.GetComponent<CollisionCheck> ().enabled);
		Assert.False (Manager.allowTimer);
	}

	[Fact]
	public void FullTankStartsTheClockIn8AndOpensThreeShopsIn4 ()
	{
		Open (8);
		Fill ();
		Assert.True (Manager.allowTimer);
		Open (4);
		Fill ();
		foreach (var shop in new [] { "MilkShop", "MilkShop2", "MilkShop3" })
			Assert.True (Find (shop).collider.enabled);
		Assert.False (Vehicle.GetComponent<CollisionCheck> ().enabled);
	}

	[Fact]
	public void EmptyingAtTheShopStopsTheClockAndCompletesLevel8 ()
	{
		Open (8);
		Fill ();
		Stay ("MilkShop", 10.1f);
		Assert.Equal (0, Tank);
		Assert.False (Shop.collider.enabled);
		Assert.False (Manager.allowTimer);
		Engine.Run (3.1f);
		Assert.NotNull (Find ("LevelCompletePanel"));
		Assert.Equal (9, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}

	[Fact]
	public void EmptyingInScene10LoadsScene11WithTheTimeLeft ()
	{
		Open (10);
		Assert.Null (Find ("Camera2"));
		Fill ();
		Stay ("MilkShop", 10.1f);
		// Waits up to 60 frames (1.2 s) for the switch to scene 11 rather than a fixed time.
		for (int frame = 0; frame < 60 && Application.loadedLevel == 10; frame++)
			Engine.Run (0.02f);
		Assert.Equal (11, Application.loadedLevel);
		Engine.Run (0.02f);
		float saved = PlayerPrefs.GetFloat ("TempTimer");
		Assert.InRange (saved, 48, 50);
		// Scene 11 resumes from the saved time and has run one 0.02 s frame since.
		Assert.Equal (saved - 0.02f, Manager.Level_clockTime, 3);
		Assert.Equal ("00:" + (int)saved, Text ("TimerText"));
	}

	[Fact]
	public void ThreeShopsEachTakeAShareAndTheThirdCompletes ()
	{
		Open (4);
		Fill ();
		Stay ("MilkShop2", 5.1f);
		// Each 5.1 s stop takes 0.3 of the tank, and a shop that has already taken its share takes
		// no more. Only the third shop's share completes the level.
		Assert.Equal (0.7f, Tank, 4);
		Stay ("MilkShop", 5.1f);
		Assert.Equal (0.4f, Tank, 4);
		Stay ("MilkShop", 5.1f);
		Assert.Equal (0.4f, Tank, 4);
		Assert.Null (Find ("LevelCompletePanel"));
		Stay ("MilkShop3", 5.1f);
		Assert.True (Tank <= 0.1f);
		Engine.Run (3.1f);
		Assert.NotNull (Find ("LevelCompletePanel"));
	}
}
