// Stand-in for the Chartboost ad network, written for this project: no ads are served. It keeps
// which interstitials are cached and whether the more-apps page is open, and raises the events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public static class CBManager
	{
		public static Action<string> didCacheInterstitialEvent;
		public static Action<string> didDismissInterstitialEvent;
		public static Action<string> didClickInterstitialEvent;
		public static Action didCacheMoreAppsEvent;
		public static Action didShowMoreAppsEvent;
		public static Action didFailToLoadMoreAppsEvent;
	}

	public static class CBBinding
	{
		private const string DefaultLocation = "Default";
		private static readonly HashSet<string> s_cached = new HashSet<string>();
		private static bool s_moreAppsCached;
		private static bool s_moreAppsOpen;

		public static void init()
		{
			Debug.Log("Chartboost: initialised");
		}

		public static void cacheInterstitial(string location)
		{
			location = location ?? DefaultLocation;
			s_cached.Add(location);
			if (CBManager.didCacheInterstitialEvent != null)
			{
				CBManager.didCacheInterstitialEvent(location);
			}
		}

		public static bool hasCachedInterstitial(string location)
		{
			return s_cached.Contains(location ?? DefaultLocation);
		}

		public static void showInterstitial(string location)
		{
			location = location ?? DefaultLocation;
			Debug.Log("Chartboost: interstitial " + location + " shown");
			s_cached.Remove(location);
			// Here dismissal is raised as soon as show is called. The Chartboost SDK first shows
			// the ad and raises dismissal only when the user closes it.
			if (CBManager.didDismissInterstitialEvent != null)
			{
				CBManager.didDismissInterstitialEvent(location);
			}
		}

		public static void cacheMoreApps()
		{
			s_moreAppsCached = true;
			if (CBManager.didCacheMoreAppsEvent != null)
			{
				CBManager.didCacheMoreAppsEvent();
			}
		}

		public static void showMoreApps()
		{
			Action raised = s_moreAppsCached ? CBManager.didShowMoreAppsEvent : CBManager.didFailToLoadMoreAppsEvent;
			if (s_moreAppsCached)
			{
				Debug.Log("Chartboost: more apps page open");
				s_moreAppsOpen = true;
			}
			if (raised != null)
			{
				raised();
			}
		}

		// Back closes an open more-apps page and says so.
		public static bool onBackPressed()
		{
			bool wasOpen = s_moreAppsOpen;
			s_moreAppsOpen = false;
			return wasOpen;
		}
	}
}
