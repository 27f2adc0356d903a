/*
 * Walks the menu scene: play and back, the exit popup, the mute toggles carried into the game
 * scene, the ranking sign-in, and requests for screens or popups that do not exist.
 */
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLoadsTheGameAndBackReturnsToTheMenuScreen()
	{
		Play.Start("testeGUI");
		Assert.Equal("MainMenu", Play.Screen);

		Play.Run("click OnClickPlay");
		// One frame lets the pending load run, as a level load takes effect at the end of a frame.
		Play.Run("frames 1");
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal("Ingame", Play.Screen);

		Play.Run("key Escape");
		Assert.Equal("testeGUI", Application.loadedLevelName);
		Assert.Equal("MainMenu", Play.Screen);
		Assert.True(NguiManager.Instance.AtualScreen.gameObject.activeInHierarchy);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void EscapeOnTheMenuRootOpensTheExitPopupWhichCancelsOrQuits()
	{
		Play.Start("testeGUI");
		Play.Run("key Escape");
		ExitPopup popup = Play.Find<ExitPopup>();
		Assert.NotNull(popup);

		Play.Run("click OnClickCancel");
		Assert.Null(Play.Find<ExitPopup>());
		Assert.Equal("MainMenu", Play.Screen);

		// The first Escape opens the popup and the second closes it, so nothing quits.
		Play.Run("key Escape");
		Play.Run("key Escape");
		Assert.Null(Play.Find<ExitPopup>());
		Assert.False(Host.QuitRequested);

		Play.Run("key Escape");
		Play.Run("click OnClickExit");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void MuteTogglesAreSavedAndShownOnTheNextScreen()
	{
		Play.Start("testeGUI");
		Play.Run("click OnClickMusic");
		Play.Run("click OnClickSoundFx");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicMute"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(new[] { "musicMuteIcon", "soundFxMuteIcon" }, Shown());

		Play.Run("click OnClickPlay");
		Play.Run("frames 1");
		Assert.True(AudioManager.Instance.MusicIsMute);
		Assert.Equal(0f, AudioManager.Instance.GlobalMusicVolume);
		Assert.Equal(new[] { "musicMuteIcon", "soundFxMuteIcon" }, Shown());

		// Unmuting effects in the game scene brings the listener back to 1 and swaps only the
		// effects icon.
		Play.Run("click OnClickSoundFx");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(new[] { "musicMuteIcon", "soundFxIcon" }, Shown());

		Play.Run("click OnClickMusic");
		Play.Run("key Escape");
		Assert.False(AudioManager.Instance.MusicIsMute);
		Assert.Equal(1f, AudioManager.Instance.GlobalMusicVolume);
	}

	/// <summary>
	/// Names of all UISprite objects that FindObjectsOfType returns, in the order it gives them;
	/// the asserts expect one icon per toggle.
	/// </summary>
	static string[] Shown()
	{
		return System.Array.ConvertAll(Object.FindObjectsOfType(typeof(UISprite)), s => s.name);
	}

	[Fact]
	public void RankingSignsInAndShowsTheLeaderboards()
	{
		Play.Start("testeGUI");
		// Signing out first makes the ranking click go through the sign-in before the leaderboards
		// show.
		NerdGPG.Instance().signOut();
		Play.Run("click OnClickRanking");
		Assert.True(RSGooglePlay.Instance.IsLoggedIn());
		Assert.Contains("showing all leaderboards", Play.Log);
	}

	[Fact]
	public void UnknownNamesAndAnEmptyBackStackChangeNothingElse()
	{
		Play.Start("testeGUI");
		Assert.Null(NguiManager.Instance.ShowPopup("Missing"));
		// With nothing to go back to, the next frame still has the menu scene and screen.
		NguiManager.Instance.GoToLastScreen();
		Play.Run("frames 1");
		Assert.Equal("testeGUI", Application.loadedLevelName);
		Assert.Equal("MainMenu", Play.Screen);

		Assert.Null(NguiManager.Instance.ChangeScreenTo("Missing"));
		Assert.Contains("Tela \"Missing\" nao encontrada.", Play.Log);
		Assert.Null(Play.Find<GuiScreen>());
		Assert.Empty(Host.Exceptions);
	}
}
