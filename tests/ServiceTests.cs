/*
 * Drives three scenes through the scripted play harness, pressing on-screen buttons by their
 * labels and checking the play log, the drawn controls and the state the services report. Each
 * test starts its own scene, and its steps depend on the earlier ones: an interstitial is shown
 * only after caching, recording must be stopped before the thumbnail and upload steps, and the
 * leaderboard screen is signed out before the Sign In button is pressed.
 */
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void TheAdScreenCachesAndShowsAdsAndBackClosesMoreAppsBeforeQuitting()
	{
		Play.Start("MainScene");
		Assert.True(Chartboost.CBBinding.hasCachedInterstitial("Default"));
		Play.Run("gui Show Interstitial");
		Assert.Contains("Chartboost: interstitial Default shown", Play.Log);
		Assert.Contains("On Dissmiss Interstitial Default", Play.Log);
		// After the dismiss message, the interstitial is expected to be cached again, so showing
		// it does not leave the cache empty.
		Assert.True(Chartboost.CBBinding.hasCachedInterstitial("Default"));

		Play.Run("gui Cache More Apps");
		Play.Run("gui Show More Apps");
		Assert.Contains("On Show more apps window.", Play.Log);
		// The first Escape must only close the open more-apps window. Only the second Escape
		// reaches the quit request.
		Play.Run("key Escape");
		Assert.False(Host.QuitRequested);
		Play.Run("key Escape");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void TheRecordingScreenRecordsPausesAndUploadsOnItsPage()
	{
		Play.Start("DemoScene");
		Play.Run("gui Start Recording");
		Assert.True(RSEveryPlay.IsRecording());
		Play.Run("gui Pause Recording");
		Assert.True(RSEveryPlay.IsPaused());
		// While recording is paused, the drawn controls are expected to include the Resume
		// Recording button, which the next step presses.
		Assert.Contains("[Resume Recording]", Host.Drawn);
		Play.Run("gui Resume Recording");
		Play.Run("gui Stop Recording");
		Assert.False(RSEveryPlay.IsRecording());
		Assert.Contains("On Recording Stopped!", Play.Log);

		Play.Run("gui Take Thumb");
		Assert.Contains("Thumb ready at: ", Play.Log);
		Play.Run("gui Show EveryPlay");
		Assert.Contains("100% completed.", Play.Log);
		Assert.Contains("On Updload Completed!", Play.Log);

		Play.Run("gui LOAD SCENE");
		Assert.Equal("LoadedScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheLeaderboardScreenSignsInAndShowsLeaderboardsAndAchievements()
	{
		Play.Start("LoadedScene");
		// Signing out first and running a frame means the next press acts on the signed-out
		// screen.
		NerdGPG.Instance().signOut();
		Play.Run("frames 1");
		Play.Run("gui Sign In");
		Assert.True(RSGooglePlay.Instance.IsLoggedIn());

		Play.Run("gui Show LeaderBoard");
		Assert.Contains("showing all leaderboards", Play.Log);
		// Showing the leaderboards must not also open the achievements view.
		Assert.DoesNotContain("showing achievements", Play.Log);
		Play.Run("gui Show Achievements");
		Assert.Contains("showing achievements", Play.Log);

		// These calls go straight to the service instead of through a button, and their results
		// are read back from the log.
		RSGooglePlay.Instance.ReportAchievement(100, "First_Run");
		RSGooglePlay.Instance.LoadAchievementsDescription();
		Assert.Contains("On Report Achievement: True", Play.Log);
		Assert.Contains("First_Run: ", Play.Log);

		Play.Run("gui Sign out");
		Assert.False(RSGooglePlay.Instance.IsLoggedIn());
		// Once signed out, reporting a score is expected to fail and to log False.
		RSGooglePlay.Instance.ReportScoreToLeaderBoard(5, GooglePlayConsts.LB_ID_HIGHSCORE);
		Assert.Contains("On Report Score: False", Play.Log);
	}
}
