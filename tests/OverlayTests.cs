/*
 * Checks the message and hint overlays: typed speech pages, saving when speech ends, and the hint
 * alert with its ad.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OverlayTests
{
	private static string message()
	{
		return Play.find("mesText").GetComponent<Text>().text;
	}

	[Fact]
	public void speechTypesLinesInOrderThenRunsTheFollowUp()
	{
		Play.newGame();
		// Each back press and a second of typing brings up the next line.
		Play.run("tap 5", "press MessageSceneCommon.onTouchBack", "wait 1");
		Assert.Equal("A note: press 3212.", message());
		Play.run("press MessageSceneCommon.onTouchBack", "wait 1");
		Assert.Equal("Then set the lock to 312.", message());
		Assert.Equal(230 / 255f, Play.find("mesText").GetComponent<Text>().color.g, 3);

		// PlayerPrefs is cleared so the save made after the last page shows up.
		PlayerPrefs.DeleteAll();
		Play.run("press MessageSceneCommon.onTouchBack");
		Assert.DoesNotContain("MessageScene", Engine.scenes);
		Assert.Equal(0, GameUICommon.g_instance.gameStatus);
		Assert.True(PlayerPrefs.HasKey("gameSaveData"));

		// The locked door speaks without advancing event 6.
		Play.run("tap 6", "wait 1");
		Assert.Equal("It is locked.", message());
		Play.run("press MessageSceneCommon.onTouchBack");
		Assert.Equal(0, Play.count(6));
	}

	[Fact]
	public void hintsAskShowAnAdAndMoveOn()
	{
		Play.newGame();
		Play.run("press GameUICommon.onHintBtn");
		Assert.Contains("HintAlertScene", Engine.scenes);
		Assert.Equal(1, GameUICommon.g_instance.gameStatus);
		// No closes the alert and frees input without an ad.
		Play.run("press HintAlertCommon.onNoBtn");
		Assert.Equal(0, GameUICommon.g_instance.gameStatus);
		Assert.DoesNotContain("ad: interstitial shown", Play.printed.ToString());

		// Yes shows the ad, then the hint's lines one page per back press.
		Play.run("press GameUICommon.onHintBtn", "press HintAlertCommon.onYesBtn", "wait 1");
		Assert.Contains("ad: interstitial shown", Play.printed.ToString());
		Assert.Equal("The door needs a key.", message());
		Play.run("press HintCommon.onTouchBack", "wait 1");
		Assert.Equal("Look on the floor.", message());
		Play.run("press HintCommon.onTouchBack");
		Assert.Equal(0, GameUICommon.g_instance.gameStatus);

		// After reaching map 12 the hint moves on to the next one.
		Play.run("tap 1", "press GameUICommon.onItemBtn item1", "tap 6", "wait 4");
		Play.run("press GameUICommon.onHintBtn", "press HintAlertCommon.onYesBtn", "wait 1");
		Assert.Equal("Press 3212 on the buttons.", message());
		Play.run("press HintCommon.onTouchBack");

		// With every hint reached, the no-hint message shows.
		Play.reachEveryHint();
		Play.run("press GameUICommon.onHintBtn", "press HintAlertCommon.onYesBtn", "wait 1");
		Assert.Equal("ヒントがありません。", message());
	}
}
