/*
 * Calls the audio singleton directly and reads the app object's AudioSources by index to check a
 * music crossfade, then muting.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
	[Fact]
	public void newMusicFadesInOverTheOldAndMutingSilencesAll()
	{
		Play.start();
		MyAudioPlayManager audio = MyAudioPlayManager.m_instance;
		AudioSource[] sources = Play.find("app").GetComponents<AudioSource>();
		audio.playBackMusic(2);
		Play.run("wait 1.5");
		audio.playBackMusic(3);
		Play.run("wait 0.5");
		Assert.True(sources[1].isPlaying);
		// Half a second into the fade both tracks sound: the old near 0.5 and the new near 0.3,
		// which ends about 0.8.
		Assert.InRange(sources[1].volume, 0.4f, 0.6f);
		Assert.InRange(sources[2].volume, 0.2f, 0.4f);
		Play.run("wait 1");
		Assert.False(sources[1].isPlaying);
		Assert.InRange(sources[2].volume, 0.79f, 0.82f);

		audio.volOnOffChange();
		audio.playBackMusic(4);
		audio.stopBackMusic();
		audio.playSe(2);
		Play.run("wait 2");
		Assert.False(sources[3].isPlaying);
		Assert.True(sources[2].isPlaying);
		Assert.Equal(0f, sources[2].volume);
		Assert.Equal(0f, sources[4].volume);
	}
}
