/*
 * Drives GameScene to a death and checks the game over screen, best score, leaderboard report and
 * retry, then pause, resume and restart, and the ad countdown across five deaths.
 */
using UnityEngine;
using UnityEngine.Hosting;
using UnityEngine.SocialPlatforms;
using Xunit;

public class GameOverTests
{
	/// <summary>
	/// The 4 second wait is what the callers count on for the game over screen to be up.
	/// </summary>
	static void Die(int score)
	{
		ScoreManager.Instance.AddScore(score);
		Play.Player.Kill();
		Play.Run("wait 4");
	}

	[Fact]
	public void GameOverCountsTheScoreKeepsTheBestAndRetryPlaysAgain()
	{
		Play.Start("GameScene");
		RSGooglePlay.Instance.Login();
		Die(30);
		GameOverScreen over = Play.Find<GameOverScreen>();
		Assert.Equal("GameOverScreen", Play.Screen);
		Assert.Equal("30", over.scoreLabel.text);
		Assert.Equal("30", over.bestScoreLabel.text);
		Assert.True(over.newBestSprite.activeSelf);
		Assert.True(over.twitterButton.activeSelf);
		Assert.Equal(30, PlayerPrefs.GetInt("BestScore"));
		long reported = 0;
		// reported is read right after the call, so the callback must run before LoadScores
		// returns.
		Social.LoadScores(GooglePlayConsts.LB_ID_HIGHSCORE, scores => reported = scores[0].value);
		Assert.True(reported >= 30);

		Play.Run("click OnClickRetry");
		Play.Run("frames 1");
		Assert.Equal("Ingame", Play.Screen);
		Assert.Equal(0, ScoreManager.Instance.GetScore());
		Assert.True(Play.Player.isAlive);

		// 20 is below the kept best of 30, so the best label keeps 30.
		Die(20);
		over = Play.Find<GameOverScreen>();
		Assert.Equal("20", over.scoreLabel.text);
		Assert.Equal("30", over.bestScoreLabel.text);
		Assert.False(over.newBestSprite.activeSelf);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void PauseFreezesTheRunUntilResumedOrBackAndRestartBeginsAgain()
	{
		Play.Start("GameScene");
		Play.Run("wait 0.5");
		Play.Run("click OnClickPause");
		// z is taken after the pause, so the 1 second wait at timeScale 0 must leave it unchanged.
		float z = Play.Player.transform.position.z;
		Play.Run("wait 1");
		Assert.Equal("PauseScreen", Play.Screen);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(z, Play.Player.transform.position.z);

		Play.Run("click OnClickResume");
		Play.Run("wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Player.transform.position.z > z + 3);

		Play.Run("click OnClickPause");
		Play.Run("key Escape");
		Assert.Equal("Ingame", Play.Screen);
		Assert.Equal(1f, Time.timeScale);

		Play.Run("click OnClickPause");
		Play.Run("click OnClickRestart");
		Play.Run("frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Ingame", Play.Screen);
		Assert.True(Play.Player.transform.position.z < 1);
	}

	[Fact]
	public void AnAdIsAskedForOnTheFirstDeathAndEveryFourthAfter()
	{
		Play.Start("GameScene");
		RSChartboost.CacheInterstitials();
		// The saved countdown after each death, in order.
		foreach (int countdown in new[] { 4, 3, 2, 1, 4 })
		{
			Die(0);
			Assert.Equal(countdown, PlayerPrefs.GetInt("InterstitialCountdown"));
			Play.Run("click OnClickRetry");
			Play.Run("frames 1");
		}
		// Two ad requests over five deaths; only the first finds the interstitial that
		// CacheInterstitials stored.
		Assert.Equal(2, Play.Count("Show Add!"));
		Assert.Equal(1, Play.Count("Chartboost: interstitial Default shown"));
		Assert.Equal(1, Play.Count("Intersitial  not cached."));
	}
}
