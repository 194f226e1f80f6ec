/*
 * Pickup scenes 5 and 9: each house gives the van one bottle, the shop opens once all are
 * collected, and unloading there completes the level. In scene 9 the clock runs from the first
 * pickup to the unload.
 */
using UnityEngine;
using Xunit;

public class PickupLevelTests : Play
{
	static void Pick (int first, int last)
	{
		for (int i = first; i <= last; i++)
			Stay ("House" + i, 0.02f);
	}

	[Fact]
	public void EachHouseGivesOneBottleAndTheTenthOpensTheShop ()
	{
		Open (5);
		Pick (1, 9);
		// Revisiting House1 adds nothing, so the count stays at 9.
		Pick (1, 1);
		Assert.Equal (9, Shop.MilkBottles_Current);
		Assert.False (Find ("House1").renderer.enabled);
		Assert.Null (Find ("MapMark1"));
		Assert.False (Shop.collider.enabled);
		Pick (10, 10);
		Assert.Equal (10, Shop.MilkBottles_Current);
		Assert.True (Shop.collider.enabled);
	}

	[Fact]
	public void UnloadingAtTheShopCompletesTheLevel ()
	{
		Open (5);
		Pick (1, 10);
		Stay ("MilkShop", 10.1f);
		Assert.Equal (0, Shop.MilkBottles_Current);
		Assert.True (Shop.isFilled);
		Engine.Run (3.1f);
		Assert.NotNull (Find ("LevelCompletePanel"));
	}

	[Fact]
	public void Scene9TimesFromTheFirstPickupToTheUnload ()
	{
		Open (9);
		Pick (1, 1);
		Assert.True (Manager.allowTimer);
		Pick (2, 7);
		Assert.False (Shop.collider.enabled);
		Pick (8, 8);
		Assert.True (Shop.collider.enabled);
		Stay ("MilkShop", 10.1f);
		Assert.False (Manager.allowTimer);
		Assert.Equal (0, Shop.MilkBottles_Current);
	}
}
