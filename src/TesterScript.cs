/*
 * Debug menu for the RSChartboost wrappers: caches the Default interstitial on start, then offers
 * buttons to cache or show an interstitial and the more-apps page, and to load two scenes.
 */
using UnityEngine;

public class TesterScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		RSChartboost.CacheInterstitials("Default");


	}
	
	void OnGUI () 
	{

		GUILayout.BeginHorizontal ();


		GUILayout.BeginVertical();
		if (GUILayout.Button ("Cache Interstitial", GUILayout.Height(100))) 
		{
			RSChartboost.CacheInterstitials();
		}	


		if (GUILayout.Button ("Show Interstitial", GUILayout.Height(100))) 
		{
			// With no argument this uses Default; if nothing is cached it logs an error and caches
			// instead, so a later press can show it.
			RSChartboost.ShowInterstitial();
		}	

		if (GUILayout.Button ("Cache More Apps", GUILayout.Height(100))) 
		{
			RSChartboost.CacheMoreApps();
		}	
		if (GUILayout.Button ("Show More Apps", GUILayout.Height(100))) 
		{
			RSChartboost.ShowMoreApps();
		}	
		GUILayout.EndVertical();

		GUILayout.BeginVertical();
		
		if (GUILayout.Button ("Load MAIN Scene", GUILayout.Height(100))) 
			Application.LoadLevel("MainScene");
		
		if (GUILayout.Button ("Load Other Scene", GUILayout.Height(100))) 
			Application.LoadLevel("LoadedScene");
		GUILayout.EndVertical();

		
		
		GUILayout.EndHorizontal();
	}
}
