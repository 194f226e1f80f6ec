/*
 * Drives level 1's bottle round: the van loads at the shop only while it stays there slowly, then
 * hands one bottle to each house it stops at slowly, and four deliveries end the level. Each test
 * opens scene 1 afresh.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BottleLevelTests : Play
{
	[Fact]
	public void SlowVanLoadsTheBottlesAtTheShop ()
	{
		Open (1);
		Engine.Touch (Find ("MilkShop"), Vehicle);
		Engine.Run (2.5f);
		// Loading runs at about one bottle a second, so after 2.5 s the fill slider reads 2.5 and
		// the counter shows whole bottles.
		Assert.Equal (2.5f, Find ("FillSlider").GetComponent<Slider> ().value, 1);
		Assert.Equal ("2", Text ("MilkBottleNum"));
		Engine.Run (1.6f);
		Assert.True (Shop.isFilled);
		Assert.False (Shop.renderer.enabled);
		Assert.Null (Find ("FillSlider"));
		Assert.Equal ("4", Text ("MilkBottleNum"));
	}

	[Fact]
	public void TooFastOrLeavingEarlyLoadsNothing ()
	{
		Open (1);
		// At speed 4 nothing loads. The later 1.5 s stay leaves one bottle and hides the slider
		// once the van drives off.
		Stay ("MilkShop", 5, speed: 4);
		Assert.Equal (0, Shop.MilkBottles_Current);
		Stay ("MilkShop", 1.5f);
		Assert.Null (Find ("FillSlider"));
		Assert.False (Shop.isFilled);
		Assert.Equal (1, Shop.MilkBottles_Current);
	}

	[Fact]
	public void SlowVanHandsOneBottleToAHouse ()
	{
		Open (1);
		Stay ("MilkShop", 4.1f);
		var house = Find ("House1");
		Stay ("House1", 3.1f);
		Assert.Equal (3, Shop.MilkBottles_Current);
		Assert.Equal ("1/4", Text ("DropPoints_Num"));
		Assert.False (house.renderer.enabled);
		Assert.False (house.collider.enabled);
		Assert.Null (Find ("MapMark1"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void NoDeliveryWhenTooFastOrWithoutBottles ()
	{
		Open (1);
		// A house visited before any bottle is loaded, or passed at speed 2, takes nothing and
		// stays shown.
		Stay ("House1", 4);
		Stay ("MilkShop", 4.1f);
		Stay ("House2", 4, speed: 2);
		Assert.Equal (4, Shop.MilkBottles_Current);
		Assert.Equal ("0/4", Text ("DropPoints_Num"));
		Assert.True (Find ("House1").renderer.enabled);
		Assert.True (Find ("House2").renderer.enabled);
	}

	[Fact]
	public void Scene7KeepsTheMapMark ()
	{
		Open (7);
		Stay ("MilkShop", 4.1f);
		Stay ("House1", 3.1f);
		Assert.Equal ("1/4", Text ("DropPoints_Num"));
		Assert.NotNull (Find ("MapMark1"));
	}

	[Fact]
	public void Level1IsFilledAndDeliveredToCompletion ()
	{
		Open (1);
		Stay ("MilkShop", 4.1f);
		for (int i = 1; i <= 4; i++)
			Stay ("House" + i, 3.1f);
		Assert.Equal ("4/4", Text ("DropPoints_Num"));
		// Completion comes about 3 s after the fourth delivery, parks the van and unlocks level 2.
		Engine.Run (3.1f);

		Assert.True (Manager.isParked);
		AssertEnded ("LevelCompletePanel");
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}
}
