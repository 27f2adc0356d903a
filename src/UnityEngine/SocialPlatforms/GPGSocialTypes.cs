/*
 * Defines simple implementations of Unity's social platform interfaces for Google achievement
 * descriptions, achievements and leaderboards, where every property is either a settable
 * auto-property or returns a fixed value. GPGLeaderboard never reports loading and returns null
 * scores, a null local score, zero max range and an empty title, and its LoadScores and
 * SetUserFilter do nothing.
 */
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine.SocialPlatforms
{
	// Represents a Google achievement description
	public class GPGAchievementDescription : IAchievementDescription
	{
		public string achievedDescription { get; set; }	
		public bool hidden { get; set; }	
		public string id { get; set; }// ID of the achievement
		public Texture2D image { get; set; }	
		public int points { get; set; }	
		public string title { get; set; }	
		public string unachievedDescription { get; set; }
		
		public GPGAchievementDescription() {}		
	}
	
	
	// Represents a Google achievement
	public class GPGAchievement : IAchievement
	{
		public bool completed { get; set; }	
		public bool hidden { get; set; }	
		public string id { get; set; }	
		public DateTime lastReportedDate { get; set; }	
		public double percentCompleted { get; set; }	
		
		public GPGAchievement() {}
		
		// Progress cannot be reported from here; use Social.ReportProgress
		public void ReportProgress (System.Action<bool> callback) {
			// Only logs a warning; the callback is never invoked and no progress is stored.
			UnityEngine.Debug.LogWarning("Reporting Progress From IAchievement. This is not implemented in GPG, use Social.ReportProgress");
		}
	}
	
	// Represents a Google leaderboard
	public class GPGLeaderboard : ILeaderboard
	{
		public string id { get; set; }	
		
		public bool loading { 
			get {
				return false;
			} 
		}		
		public IScore localUserScore { 
			get {
				return null;
			} 
		}	
		public uint maxRange { 
			get {
				return 0;
			} 
		}
		public Range range { get; set; }	
		public IScore[] scores { 
			get {
				return null;
			} 
		}
		public TimeScope timeScope { get; set; }
		public string title { 
			get {
				return string.Empty;
			} 
		}
		public UserScope userScope { get; set; }
		
		
		/// <summary>
		/// Empty body: the callback is never invoked and no scores are loaded, so scores stays
		/// null.
		/// </summary>
		public void LoadScores(System.Action<bool> callback) {
		}
		
		public void SetUserFilter(string[] userIDs) {

		}
		
		public GPGLeaderboard() {}
	}
}
