// Stand-in for the Google Play games plugin, written for this project: the sign-in and leaderboard
// service is not reached. Its state is kept in memory in NerdGPG.Instance(), so every GPGSocial
// sees the same signed-in user, best scores and achievement progress.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class NerdGPG
{
	private static NerdGPG s_instance;

	internal bool m_signedIn;
	internal readonly Dictionary<string, long> m_bestScores = new Dictionary<string, long>();
	internal readonly Dictionary<string, double> m_progress = new Dictionary<string, double>();

	public static NerdGPG Instance()
	{
		if (s_instance == null)
		{
			s_instance = new NerdGPG();
		}
		return s_instance;
	}

	public void signOut()
	{
		m_signedIn = false;
	}

	public void showLeaderBoards(string leaderboardId)
	{
		Debug.Log("Google Play: showing leaderboard " + leaderboardId);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class GPGSocial : ISocialPlatform
	{
		private class LocalUser : ILocalUser
		{
			public bool authenticated
			{
				get { return NerdGPG.Instance().m_signedIn; }
			}

			public void Authenticate(Action<bool> callback)
			{
				NerdGPG.Instance().m_signedIn = true;
				// Sign-in always succeeds here and answers at once. Google Play's sign-in can fail
				// or be cancelled by the user.
				callback(true);
			}
		}

		private readonly LocalUser m_localUser = new LocalUser();

		public ILocalUser localUser
		{
			get { return m_localUser; }
		}

		// Only a signed-in user's reports are kept; the best score per leaderboard stays.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			NerdGPG gpg = NerdGPG.Instance();
			long best;
			if (gpg.m_signedIn && (!gpg.m_bestScores.TryGetValue(board, out best) || score > best))
			{
				gpg.m_bestScores[board] = score;
			}
			callback(gpg.m_signedIn);
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			long best;
			if (!NerdGPG.Instance().m_bestScores.TryGetValue(leaderboardID, out best))
			{
				callback(new IScore[0]);
				return;
			}
			// Only the kept best score is returned. A real leaderboard also holds other players'
			// scores.
			Score score = new Score();
			score.leaderboardID = leaderboardID;
			score.value = best;
			callback(new IScore[] { score });
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			NerdGPG gpg = NerdGPG.Instance();
			if (gpg.m_signedIn)
			{
				gpg.m_progress[achievementID] = progress;
			}
			callback(gpg.m_signedIn);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			List<IAchievement> achievements = new List<IAchievement>();
			foreach (KeyValuePair<string, double> progress in NerdGPG.Instance().m_progress)
			{
				GPGAchievement achievement = new GPGAchievement();
				achievement.id = progress.Key;
				achievement.percentCompleted = progress.Value;
				achievement.completed = progress.Value >= 100;
				achievements.Add(achievement);
			}
			callback(achievements.ToArray());
		}

		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			List<IAchievementDescription> descriptions = new List<IAchievementDescription>();
			foreach (string id in NerdGPG.Instance().m_progress.Keys)
			{
				GPGAchievementDescription description = new GPGAchievementDescription();
				description.id = id;
				// The id doubles as the title here. The service gives the title set up for each
				// achievement.
				description.title = id;
				descriptions.Add(description);
			}
			callback(descriptions.ToArray());
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Google Play: showing achievements");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Google Play: showing all leaderboards");
		}
	}
}
