/*
 * Game time stops while this screen is enabled, because OnEnable sets the time scale to 0 and
 * OnDisable restores it to 1. Its buttons resume, reload the scene or open the leaderboard.
 */
using UnityEngine;

public class PauseScreen : GuiScreen 
{
    private void OnEnable()
    {
        Time.timeScale = 0;
    }
    
    private void OnDisable()
    {
        Time.timeScale = 1.0f;
    }
    
    public void OnClickRestart()
    {
        Application.LoadLevel( Application.loadedLevelName );
    }
    
	public void OnClickResume()
	{
		NguiManager.Instance.ChangeScreenTo( "Ingame" );
	}
	
	public void OnClickLeaderBoard()
	{
		if ( !RSGooglePlay.Instance.IsLoggedIn() )
		{
			RSGooglePlay.Instance.Login();
		}
		
		RSGooglePlay.Instance.ShowAllLeaderBoard();
	}
}
