/*
 * Checks the item bar with five items: paging, selecting, using the key on the door, and how the
 * check and judge calls differ.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests
{
	/// <summary>
	/// A new game with the key taken and items 2 to 5 given through the bar's own itemGet.
	/// </summary>
	private static GameUICommon fiveItems()
	{
		Play.newGame();
		Play.run("tap 1");
		GameUICommon ui = GameUICommon.g_instance;
		for (int id = 2; id <= 5; id++)
		{
			ui.itemGet(MyAppCommon.m_instance.escapeItemDataManager.getItemData(id));
		}
		return ui;
	}

	/// <summary>
	/// Name of the sprite shown in a bar slot.
	/// </summary>
	private static string slotSprite(string slot)
	{
		return Play.find(slot).GetComponent<Image>().sprite.name;
	}

	[Fact]
	public void itemsPageEquipAndOpenTheDoor()
	{
		GameUICommon ui = fiveItems();
		Assert.Equal(1f, Play.find("r_arrow").GetComponent<Image>().color.a);
		// With five items the second page shows only the fifth, in slot 1, and another press wraps
		// back.
		Play.run("press GameUICommon.onArrowBtn r_arrow");
		Assert.Equal("item5", slotSprite("item1"));
		Assert.False(Play.find("item2").activeSelf);
		Play.run("press GameUICommon.onArrowBtn r_arrow");
		Assert.Equal("item1", slotSprite("item1"));

		// Selecting a slot frames it and names the item; selecting it again clears the frame.
		Play.run("press GameUICommon.onItemBtn item2");
		Assert.True(Play.find("itemWaku").activeSelf);
		Assert.Equal("Coin", Play.find("mesText").GetComponent<Text>().text);
		Play.run("press GameUICommon.onItemBtn item2");
		Assert.False(Play.find("itemWaku").activeSelf);

		// The coin on the door gives a message and is kept; the key opens it, moves to map 12 and
		// is gone from the save.
		Play.run("press GameUICommon.onItemBtn item2", "tap 6");
		Assert.Contains("MessageScene", Engine.scenes);
		Assert.Equal(5, ui.getItemList.Count);
		Play.run("wait 1", "press MessageSceneCommon.onTouchBack", "press GameUICommon.onItemBtn item1", "tap 6");
		Assert.Equal(new[] { "GameScene", "Map12Scene" }, Engine.scenes);
		Assert.Equal(new[] { 2, 3, 4, 5 }, Play.saved().itemSaveList);
		Assert.Equal(1, Play.savedCount(6));
	}

	[Fact]
	public void checkKeepsTheItemJudgeUsesItUpAndTheBarClamps()
	{
		GameUICommon ui = fiveItems();
		Play.run("press GameUICommon.onArrowBtn r_arrow", "press GameUICommon.onItemBtn item1");
		// itemOwnCheck asks about the selected item without using it; itemOwnJudge is false for an
		// unselected item and uses up a selected one.
		Assert.True(ui.itemOwnCheck(5));
		Assert.Equal(5, ui.getItemList.Count);
		Assert.False(ui.itemOwnJudge(1));
		Assert.True(ui.itemOwnJudge(5));
		Assert.Equal(4, ui.getItemList.Count);
		Assert.False(ui.itemOwnCheck(5));
		// With four items the bar is back on page 1 and the right arrow dims to alpha 80/255.
		Assert.Equal("item1", slotSprite("item1"));
		Assert.True(Play.find("item4").activeSelf);
		Assert.Equal(80f / 255f, Play.find("r_arrow").GetComponent<Image>().color.a, 3);
	}
}
