using UnityEngine;

public class RSChartboost : MonoBehaviour {
	
	/// <summary>
	/// Placeholder credentials; Chartboost calls will not serve real ads until these are replaced.
	/// </summary>
	const string APPID = "YOUR_CHARTBOOST_APP_ID"; 

	const string SIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

   void Awake()
   { 
	// Initialize the Chartboost plugin so we can display Interstitials and do Analytics.
		InitChartboost();
   }
   
	void OnEnable()
	{
		RegisterEvents();
	}
   
   void OnDisable()
   {
		UnregisterEvents();
   }

   void Start()
   {
	// Caching here in Start, after Awake's init, ensures an interstitial and a more-apps page are
	// ready before the first show.
	CacheInterstitials("Default");

	CacheMoreApps();
   }   
	
	void InitChartboost()
	{
		DEBUG.Log("Init Chartboost");
		Chartboost.CBBinding.init();
	}
	
	
	void RegisterEvents()
		{
		Chartboost.CBManager.didCacheInterstitialEvent += OnInterstitialCachedEvent;		
		Chartboost.CBManager.didDismissInterstitialEvent += OnDismissInterstitialEvent;		
		Chartboost.CBManager.didClickInterstitialEvent += OnClickInterstitialEvent;		
		Chartboost.CBManager.didCacheMoreAppsEvent += OnMoreAppsCachedEvent;		
		Chartboost.CBManager.didShowMoreAppsEvent += OnShowMoreAppsEvent;		
		Chartboost.CBManager.didFailToLoadMoreAppsEvent += OnFailedLoadMoreAppsEvent;		
		}
	
	void UnregisterEvents()
	{
		Chartboost.CBManager.didCacheInterstitialEvent -= OnInterstitialCachedEvent;		
		Chartboost.CBManager.didDismissInterstitialEvent -= OnDismissInterstitialEvent;		
		Chartboost.CBManager.didClickInterstitialEvent -= OnClickInterstitialEvent;		
		Chartboost.CBManager.didCacheMoreAppsEvent -= OnMoreAppsCachedEvent;		
		Chartboost.CBManager.didShowMoreAppsEvent -= OnShowMoreAppsEvent;		
		Chartboost.CBManager.didFailToLoadMoreAppsEvent -= OnFailedLoadMoreAppsEvent;		
	}
			   
	public void Update()
	{
		// For android we want to "listen" for the back key, if the MoreApps Open, close it.
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// On Android back closes an open more-apps page first; only when nothing is consumed
			// does the app quit.
			if( Chartboost.CBBinding.onBackPressed() )
				return;
			
			Application.Quit();
		}
	}
	
	//////////////////////////////////////////////////////////////
	// CHARTBOOST API WRAPPERS - You can place these anywhere   //
	// in your game, but you must have cached something before  //
	// attempting to use the calls.                             //
	//////////////////////////////////////////////////////////////
	
	static public void CacheInterstitials(string sLocation = "Default")
	{
		DEBUG.Log("Cache Interstitial: " + sLocation);

		Chartboost.CBBinding.cacheInterstitial(sLocation);
	}
	
	static public void ShowInterstitial(string sLocation = "Default")
	{
		// Has to be cached before displayed.
		if (Chartboost.CBBinding.hasCachedInterstitial(sLocation))
		{
			// Display it.
			Chartboost.CBBinding.showInterstitial(sLocation);
		}
		else
		{
			DEBUG.LogError("Intersitial " + sLocation + " not cached.");
			// A missed show caches the location asked for, so a later show can find it.
			CacheInterstitials(sLocation);

		}
	}

	static public void CacheMoreApps()
	{
		DEBUG.Log("Cache MoreApps");

		Chartboost.CBBinding.cacheMoreApps();
	}
	
	static public void ShowMoreApps()
	{
		Chartboost.CBBinding.showMoreApps();
	}

	
	//////////////////////////////////////////////////////////////
	// EVENTS - These are sorted by intersitial/moreapps.       //
	//////////////////////////////////////////////////////////////
	
	//////////////////////////////////////////////////////////////
	// Interstitial Events                                      //
	//////////////////////////////////////////////////////////////

	public void OnDismissInterstitialEvent(string sLocation)
	{
		DEBUG.Log("On Dissmiss Interstitial " + sLocation);
		// Pre cache another one.
		Chartboost.CBBinding.cacheInterstitial(sLocation);
	}
	
	public void OnInterstitialCachedEvent(string sLocation = "default")
	{
		DEBUG.Log("Interstitial " + sLocation + " cached.");
	}
	
	// Interstitial clicked! We might want to award the user.
    public void OnClickInterstitialEvent(string sLocation)
	{
		DEBUG.Log("Clicked an interstitial: " + sLocation);
	}
	
	//////////////////////////////////////////////////////////////
	// More Apps Events
	//////////////////////////////////////////////////////////////	
	
	// More apps cached and ready for use.
	public void OnMoreAppsCachedEvent()
	{
		DEBUG.Log("More Apps Cached");
	}  
	
	// Failed to load more apps.
	public void OnFailedLoadMoreAppsEvent()
	{
		DEBUG.Log("On Failed Load More Apps.");
	}
	
	public static void OnShowMoreAppsEvent()
	{
		DEBUG.Log("On Show more apps window.");
	}  
}
