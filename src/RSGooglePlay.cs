/*
 * Wraps Unity's Social API. The first instance becomes a shared object that survives scene loads,
 * and Start installs GPGSocial as the active platform. The public methods forward sign-in,
 * leaderboard, score and achievement requests. Results come back through the On...Event callbacks,
 * which only log, listing each entry when debugging is enabled.
 */
using UnityEngine;

public class RSGooglePlay : MonoBehaviour 
{
	private static RSGooglePlay instance;
	
	public static RSGooglePlay Instance
	{
		get { return RSGooglePlay.instance; }
	}
	
	private void Awake()
	{
		// A later duplicate keeps running but neither replaces the instance nor persists across
		// loads.
		if ( instance == null )
		{
			instance = this;
			DontDestroyOnLoad( instance );
		}
	}
	
	private void Start()
	{
		// Social calls made before this Start runs still go to whichever platform was active
		// before.
		Social.Active = new UnityEngine.SocialPlatforms.GPGSocial();
	}
	
	public void Login()
	{
		Social.localUser.Authenticate( OnLoginEvent );
	}
	
	public void Logout()
	{
		DEBUG.Log( "Sign Out", null );
		NerdGPG.Instance().signOut();
	}
	
	public bool IsLoggedIn()
	{
		return Social.localUser.authenticated;
	}
	
	public void ShowAllLeaderBoard()
	{
		Social.ShowLeaderboardUI();
	}
	
	public void ShowLeaderBoardByID( string sID )
	{
		NerdGPG.Instance().showLeaderBoards( sID );
	}
	
	public void ReportScoreToLeaderBoard( int iPoints, string sID )
	{
		Social.ReportScore( iPoints, sID, OnReportScoreEvent );
	}
	
	public void LoadScores( string sID )
	{
		Social.LoadScores( sID, OnLoadScoresEvent );
	}
	
	public void LoadAchievements()
	{
		Social.LoadAchievements( OnLoadAchievementsEvent );
	}
	
	public void LoadAchievementsDescription()
	{
		Social.LoadAchievementDescriptions( OnLoadAchievementsDescEvent );
	}
	
	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}
	
	/// <summary>
	/// Social.ReportProgress takes the id first and the progress second, as a double, which is the
	/// reverse of this method's parameters.
	/// </summary>
	public void ReportAchievement( int iProgress, string sID )
	{
		Social.ReportProgress( sID, iProgress, OnReportAchievementEvent );
	}
	
	public void OnLoginEvent( bool bResult )
	{
		DEBUG.Log( "On Login Event: " + bResult, null );
	}
	
	public void OnLoadAchievementsEvent( UnityEngine.SocialPlatforms.IAchievement[] pAchievements )
	{
		DEBUG.Log( "On Load Achievements.", null );
		// The arrays are only walked when debugging is enabled, so normal runs log just the
		// heading.
		if ( DEBUG.IsDebugEnable() )
		{
			for ( int i = 0; i < pAchievements.Length; i++ )
			{
				DEBUG.Log( pAchievements[i].id, null );
			}
		}
	}
	
	public void OnLoadAchievementsDescEvent( UnityEngine.SocialPlatforms.IAchievementDescription[] pAchievementDesc )
	{
		DEBUG.Log( "On Load Achievements.", null );
		if ( DEBUG.IsDebugEnable() )
		{
			for ( int i = 0; i < pAchievementDesc.Length; i++ )
			{
				DEBUG.Log( pAchievementDesc[i].title + ": " + pAchievementDesc[i].achievedDescription, null );
			}
		}
	}
	
	public void OnLoadScoresEvent( UnityEngine.SocialPlatforms.IScore[] pScores )
	{
		DEBUG.Log( "On Load Achievements.", null );
		if ( DEBUG.IsDebugEnable() )
		{
			for ( int i = 0; i < pScores.Length; i++ )
			{
				Debug.Log( pScores[i].value );
			}
		}
	}
	
	public void OnReportScoreEvent( bool bResult )
	{
		DEBUG.Log( "On Report Score: " + bResult, null );
	}
	
	public void OnReportAchievementEvent( bool bResult )
	{
		DEBUG.Log( "On Report Achievement: " + bResult, null );
	}
}
