/*
 * Checks that an effect id plays once at a time and returns to the pool manager after its clip,
 * and that music fades, hands over to the next track and stays muted from the saved prefs.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
	[Fact]
	public void AnEffectPlaysOnceAtATimeAndIsReleasedAfterItsClip()
	{
		Play.Start("testeGUI");
		AudioManager audio = AudioManager.Instance;
		Sound sound = audio.PlaySoundFx("Jump", "Player_Jump");
		Assert.True(audio.SoundFxIsPlaying("Jump"));
		Assert.Null(audio.PlaySoundFx("Jump", "Player_Jump"));

		// The 0.6 second wait must outlast the Player_Jump clip for the release checks to hold.
		Play.Run("wait 0.6");
		Assert.False(audio.SoundFxIsPlaying("Jump"));
		Assert.False(sound.gameObject.activeSelf);
		Assert.Equal(SelbelorPoolManager.Instance.transform, sound.transform.parent);
		Assert.NotNull(audio.PlaySoundFx("Jump", "Player_Jump"));
	}

	[Fact]
	public void MusicFadesInAndTheNextTrackTakesOverAsTheLastFadesOut()
	{
		Play.Start("testeGUI");
		AudioManager audio = AudioManager.Instance;
		AudioSource first = audio.PlayMusic("Music_Menu", false).m_audioSource;
		Assert.InRange(first.volume, 0f, 0.01f);
		Play.Run("wait 1.5");
		Assert.InRange(first.volume, 0.45f, 0.55f);

		audio.PlayNextMusic();
		AudioSource next = audio.m_activeMusics["Music_Run"];
		Play.Run("wait 2.5");
		Assert.False(audio.m_activeMusics.ContainsKey("Music_Menu"));
		Assert.False(first.isPlaying);
		Assert.True(next.isPlaying);

		audio.MuteMusic(true);
		Assert.Equal(0f, next.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicMute"));
		audio.SetGlobalSoundFxVolume(0.5f);
		Assert.Equal(0.5f, AudioListener.volume);
		// Restoring keeps the saved music mute but puts the listener volume back at 1, dropping
		// the 0.5 set just before.
		audio.RestoreAudioConfiguration();
		Assert.True(audio.MusicIsMute);
		Assert.Equal(1f, AudioListener.volume);
	}
}
