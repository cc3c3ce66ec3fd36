/*
 * Plays through the home screen: starting, continuing, confirming a new game over a save, the ad
 * on the way home, and the info menu's sound, help and mail buttons.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
	[Fact]
	public void newGameFadesIntoTheFirstMap()
	{
		Play.newGame();
		Assert.Equal(new[] { "GameScene", "Map1Scene" }, Engine.scenes);
		// The key, event 1, can be tapped at the start of a new game.
		Assert.True(Play.clickable(1));
	}

	[Fact]
	public void continueShowsOnlyWithASaveAndHomeKeepsOneAppAndAudio()
	{
		Play.start();
		MyAppCommon app = MyAppCommon.m_instance;
		// A fresh start has no save, so the continue button stays hidden.
		Assert.False(Play.find("continueBtn").activeSelf);

		// Starting a game and returning home writes a save, and the home scene must not create a
		// second app or audio object.
		Play.run("press HomeCommon.onBtn1", "wait 1", "press GameUICommon.onReturnBtn");
		Assert.True(Play.find("continueBtn").activeSelf);
		Assert.Same(app, MyAppCommon.m_instance);
		Assert.Single(Engine.objects, obj => obj.GetComponent<MyAppCommon>() != null);
		Assert.Single(Engine.objects, obj => obj.GetComponent<MyAudioPlayManager>() != null);
	}

	[Fact]
	public void newGameOverASaveAsksFirst()
	{
		Play.newGame();
		Play.run("tap 1", "press GameUICommon.onReturnBtn", "press HomeCommon.onBtn1");
		Assert.Equal(new[] { "HomeScene", "AlertScene" }, Engine.scenes);

		// No closes the alert without starting the fade and keeps the saved key pickup.
		Play.run("press AlertCommon.onNoBtn", "wait 1");
		Assert.Equal(new[] { "HomeScene" }, Engine.scenes);
		Assert.Null(Play.find("fadeView").GetComponent<Animator>().state);
		Assert.Equal(1, Play.savedCount(1));

		// Yes wipes the save: the key is back and no item is held.
		Play.run("press HomeCommon.onBtn1", "press AlertCommon.onYesBtn", "wait 1");
		Assert.Equal(new[] { "GameScene", "Map1Scene" }, Engine.scenes);
		Assert.Equal(0, Play.savedCount(1));
		Assert.Empty(Play.saved().itemSaveList);
	}

	[Fact]
	public void continueRestoresMapEventsItemsMusicAndRain()
	{
		Play.newGame();
		// The key is taken and rain started before going home, where the rain source stops.
		Play.run("tap 1", "tap 237", "press GameUICommon.onReturnBtn", "wait 2");
		AudioSource rain = Play.find("app").GetComponents<AudioSource>()[0];
		Assert.False(rain.isPlaying);

		// Continue restores the map, the taken key, event 237's count, the key in the first slot
		// and the rain.
		Play.run("press HomeCommon.onBtn2", "wait 1");
		Assert.Equal(new[] { "GameScene", "Map1Scene" }, Engine.scenes);
		Assert.False(Play.clickable(1));
		Assert.Equal(1, Play.count(237));
		Assert.Equal("item1", Play.find("item1").GetComponent<Image>().sprite.name);
		Assert.True(rain.isPlaying);
		Assert.True(Play.find("rainParticle").activeSelf);
	}

	[Fact]
	public void returnHomeShowsAnAdUnlessAnOverlayHoldsInput()
	{
		Play.newGame();
		// While event 5's message is open, the return button neither goes home nor shows an ad.
		Play.run("tap 5", "press GameUICommon.onReturnBtn");
		Assert.Contains("MessageScene", Engine.scenes);

		Play.run("wait 1", "press MessageSceneCommon.onTouchBack", "wait 1", "press MessageSceneCommon.onTouchBack");
		Assert.DoesNotContain("ad: interstitial shown", Play.printed.ToString());
		Play.run("press GameUICommon.onReturnBtn");
		Assert.Equal(new[] { "HomeScene" }, Engine.scenes);
		Assert.Contains("ad: interstitial shown", Play.printed.ToString());
	}

	[Fact]
	public void infoTogglesSoundShowsHelpAndMailsSupport()
	{
		Play.start();
		// The culture is set so the labels read in English.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Play.run("press HomeCommon.onBtn3", "press InfoCommon.onInfoBtn4");
		Text label = Play.find("seText").GetComponent<Text>();
		Assert.Equal("SOUND OFF", label.text);
		// Sound off shows in red and clears the music flag; a second press turns sound back on.
		Assert.Equal(new Color(1f, 0f, 0f), label.color);
		Assert.False(MyAudioPlayManager.m_instance.bgmFlag);
		Play.run("press InfoCommon.onInfoBtn4");
		Assert.Equal("SOUND ON", label.text);
		Assert.True(MyAudioPlayManager.m_instance.bgmFlag);

		Play.run("press InfoCommon.onInfoBtn3");
		Assert.Equal("1.proceed on one's way", Play.find("helpText1").GetComponent<Text>().text);
		Play.run("press HelpCommon.onCloseBtn", "press InfoCommon.onInfoBtn1");
		// The mail button's URL is printed with a percent-encoded subject.
		Assert.Contains("url: mailto:support@sample-studio.example?subject=%E3%83%90%E3%82%B9", Play.printed.ToString());
		Play.run("press InfoCommon.onBtn1");
		Assert.Equal(new[] { "HomeScene" }, Engine.scenes);
	}
}
