/*
 * Shows the end-of-run score. On enable it hides the new-best badge and share buttons and passes
 * in ScoreManager's score, which is reported to the leaderboard when signed in. A coroutine then
 * counts the score label up, stores a new best score, counts the best label up and finally shows
 * the share buttons.
 */
using UnityEngine;
using System.Collections;

public class GameOverScreen : GuiScreen 
{
    private static GameOverScreen instance;

	public UILabel  scoreLabel;
    public UILabel  bestScoreLabel;
	
    public GameObject facebookButton;
    public GameObject twitterButton;
	
    public GameObject newBestSprite;
	
	private float   scoreCountSpeed;    //Velocidade com que o score vai subir na animacao
	private int     score;              //Score
	
	public void Awake()
    {
        instance = this;
    }
	
	private void OnEnable()
	{	
        newBestSprite.SetActive( false );

        facebookButton.SetActive( false );
        twitterButton.SetActive( false );

        SetScore( ScoreManager.Instance.GetScore() );	
	}
	
	public void SetScore( int iScore )
	{
		score = iScore;
		
		if ( RSGooglePlay.Instance.IsLoggedIn() )
		{
			Debug.Log( "Report Score: " + score );
			RSGooglePlay.Instance.ReportScoreToLeaderBoard( score, GooglePlayConsts.LB_ID_HIGHSCORE );
		}
		
		StartCoroutine( SetScoreCoroutine() );
	}
	
	public IEnumerator SetScoreCoroutine()
	{
        yield return new WaitForSeconds( 0.5f );

		float curScore = 0;
		
		// Speed equals the target, so each count-up takes about one second of game time; for
		// example, 250 points rise by 250 per second. A score of 0 skips the loop and leaves the
		// label unchanged.
		scoreCountSpeed = score;
		
		//Faz o contar ate pontos aparecerem na tela
		while ( curScore < score )
		{
			curScore += Time.deltaTime * scoreCountSpeed;
			
			if ( curScore > score )
			{
				curScore = score;
			}
	
			scoreLabel.text = curScore.ToString( "0" );
			
			yield return null;
		}
		
		// The stored int is read into a float so it compares directly with the float counter; a
		// missing key reads as 0.
		float bestScore = PlayerPrefs.GetInt( "BestScore" );	//Pega o Melhor Score
		
		curScore = 0;
		
		//Caso tenha batido o Score, imprime o Mais Pontos
		if ( bestScore < score )
		{
			// Only a strictly higher score counts as a new best; a tie leaves the badge hidden.
			bestScore = score;
			PlayerPrefs.SetInt( "BestScore", score );	//Armazena o Nova Melhor Score
            newBestSprite.SetActive( true );
		}
		
		//Faz o Melhor Score Aparecer
		while ( curScore < bestScore )
		{
			curScore += Time.deltaTime * bestScore;
			
			if ( curScore > bestScore )
			{
				curScore = bestScore;
			}
	
			bestScoreLabel.text = curScore.ToString( "0" );

            yield return null;
		}

        facebookButton.SetActive( true );
        twitterButton.SetActive( true );
	}
	
	/// <summary>
	/// Reset empties the manager's lists, so the reloaded scene's SetupScreens can register its
	/// fresh screens.
	/// </summary>
	public void OnClickRetry()
	{
		NguiManager.Instance.Reset();
		Application.LoadLevel( Application.loadedLevel );
	}
	
	public void OnClickRateUs()
	{
		Application.OpenURL( "www.google.com" );
	}
	
    public void OnLikeButton()
	{
		Application.OpenURL( "https://www.facebook.com/SelbeLor" );
	}
	
    public void OnTwitterButton()
	{
		Application.OpenURL( "https://twitter.com/SelbeLor" );
	}
	
	public void OnClickRanking()
	{
		if ( !RSGooglePlay.Instance.IsLoggedIn() )
		{
			RSGooglePlay.Instance.Login();
		}
		
		RSGooglePlay.Instance.ShowAllLeaderBoard();
	}
}
