/*
 * Taps through the maps: moving between maps and close-ups, actions that hold input, the one-time
 * arrival on map 12, the button code, the lock and the exit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void mapMovesAndCloseUpsSwitchTheColliders()
	{
		// Leaving map 12 removes its object rather than hiding it.
		Play.toMap12();
		Play.run("tap 10");
		Assert.Equal(new[] { "GameScene", "Map1Scene" }, Engine.scenes);
		Assert.DoesNotContain(Engine.objects, obj => obj.name == "map12");

		// A close-up opens over the map, disables event 3 there and shows the back button.
		Play.run("tap 4");
		Assert.Contains("Person1Scene", Engine.scenes);
		Assert.False(Play.clickable(3));
		Assert.True(Play.find("moveBackBtn").activeSelf);
		Play.run("tap 7");
		Assert.Equal(1, Play.count(7));

		// Back closes the close-up and re-enables event 3, but not event 1, whose key was taken.
		Play.run("press GameUICommon.onMoveBackBtn");
		Assert.DoesNotContain("Person1Scene", Engine.scenes);
		Assert.False(Play.find("moveBackBtn").activeSelf);
		Assert.True(Play.clickable(3));
		Assert.False(Play.clickable(1));
	}

	[Fact]
	public void actionsHoldInputUntilTheyEnd()
	{
		Play.newGame();
		// The tap on event 1 during event 3's action is ignored.
		Play.run("tap 3", "tap 1");
		Assert.Equal(0, Play.count(1));
		Play.run("wait 1");
		Assert.Equal(2, Play.count(3));
		Assert.Equal("event3", Play.find("event 3").GetComponent<SpriteRenderer>().sprite.name);

		// Event 18 sets event 2's animator to NowAct 2, then to 1 a second later, when event 2
		// becomes clickable.
		Play.run("tap 18", "wait 1");
		Assert.Equal(0, GameUICommon.g_instance.gameStatus);
		Assert.Equal(1, Play.count(18));
		Animator shelfItem = Play.find("event 2").GetComponent<Animator>();
		Assert.Equal(2, shelfItem.GetInteger("NowAct"));
		Play.run("wait 1");
		Assert.Equal(1, shelfItem.GetInteger("NowAct"));
		Assert.True(Play.clickable(2));

		AudioSource[] sources = Play.find("app").GetComponents<AudioSource>();
		// Three taps on event 237 start the rain, stop it, then start music track 4, which is
		// saved.
		Play.run("tap 237");
		Assert.True(sources[0].isPlaying);
		Play.run("tap 237", "wait 2");
		Assert.False(sources[0].isPlaying);
		Play.run("tap 237");
		Assert.True(sources[3].isPlaying);
		Assert.Equal(4, Play.saved().nowBgmNo);
	}

	[Fact]
	public void firstArrivalOnMap12FiresOnceAndSaves()
	{
		Play.newGame();
		// The arrival event holds input for about 3.2 seconds, then saves event 40 and map 12 as
		// the start.
		Play.run("tap 1", "press GameUICommon.onItemBtn item1", "tap 6");
		Assert.Equal(1, GameUICommon.g_instance.gameStatus);
		Play.run("wait 3.2");
		Assert.Equal(0, GameUICommon.g_instance.gameStatus);
		Assert.Equal(1, Play.savedCount(40));
		Assert.Equal(12, Play.saved().startMapNo);

		// Coming back to map 12 does not repeat it: input stays free and fadeView has only one
		// Fade2 trigger.
		Play.run("tap 10", "tap 6");
		Assert.Equal(new[] { "GameScene", "Map12Scene" }, Engine.scenes);
		Assert.Equal(0, GameUICommon.g_instance.gameStatus);
		Assert.Single(Play.find("fadeView").GetComponent<Animator>().triggers, trigger => trigger == "Fade2");
	}

	[Fact]
	public void buttonsAndLockOpenOnlyForTheirCodes()
	{
		Play.toMap12();
		// The four-press button code sets event 78 to count 2 and disables button 79.
		Play.run("tap 81", "tap 80", "tap 79", "tap 80", "wait 1.2");
		Assert.Equal(2, Play.count(78));
		Assert.True(Play.clickable(78));
		Assert.False(Play.clickable(79));

		// One press on 94 after 96 opens nothing; a second opens event 92 and saves it.
		Play.run("tap 96", "tap 94", "wait 1.2");
		Assert.Equal(0, Play.count(92));
		Play.run("tap 94", "wait 1.2");
		Assert.Equal(1, Play.count(92));
		Assert.Equal(1, Play.savedCount(92));
	}

	[Fact]
	public void buttonsKeepTheLastFourPresses()
	{
		Play.toMap12();
		// Only the last four presses count, so the fifth completes the code.
		Play.run("tap 79", "tap 81", "tap 80", "tap 79");
		Assert.Equal(1, Play.count(78));
		Play.run("tap 80", "wait 1.2");
		Assert.Equal(2, Play.count(78));
	}

	[Fact]
	public void lockWithoutAFirstPositionOpensNothing()
	{
		Play.toMap12();
		// With id2No set to 4 on every event 94 row, its presses reach count 3 but never open
		// event 92.
		foreach (EscapeEventData row in MyAppCommon.m_instance.escapeEventDataManager.event_list.Where(row => row.eventNo == 94))
		{
			row.id2No = 4;
		}
		Play.run("tap 94", "tap 94", "tap 96", "wait 1.2");
		Assert.Equal(3, Play.count(94));
		Assert.Equal(0, Play.count(92));
	}

	[Fact]
	public void cardOnTheExitEndsTheGame()
	{
		Play.toMap12();
		// Tapping the exit without the card selected does nothing.
		Play.run("tap 81", "tap 80", "tap 79", "tap 80", "wait 1.2", "tap 78", "tap 11");
		Assert.Contains("Map12Scene", Engine.scenes);
		Play.run("press GameUICommon.onItemBtn item1", "tap 11");
		Assert.Equal(new[] { "EndScene" }, Engine.scenes);
	}
}
