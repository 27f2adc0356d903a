/*
 * Draws a debug button menu each GUI pass: Sign In while RSGooglePlay reports no login, otherwise
 * Sign out, Show Achievements and Show LeaderBoard.
 */
using UnityEngine;

public class GoogleplayTester : MonoBehaviour 
{
	private static GoogleplayTester instance;
	public static GoogleplayTester Instance
	{
		get{ return instance; }
	}
	
	void Awake()
	{
		// The most recently awakened instance replaces any earlier one in the static reference.
		instance = this;
	}
	
	void OnGUI ()
	{
		if(RSGooglePlay.Instance.IsLoggedIn()){
			if (GUILayout.Button("Sign out"))
			{
				RSGooglePlay.Instance.Logout();
			}
				
			if (GUILayout.Button("Show Achievements"))
			{
				RSGooglePlay.Instance.ShowAchievements();
			}
			
			if (GUILayout.Button("Show LeaderBoard"))
			{
				RSGooglePlay.Instance.ShowAllLeaderBoard();
			}
			
		}
		else if (GUILayout.Button("Sign In"))
		{	

			RSGooglePlay.Instance.Login();

		}
	}
}
