/*
 * Holds the running score for the scene. Awake sets the shared instance, AddScore adds points and
 * refreshes the label, and GetScore hands the total to the game over screen.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	private static ScoreManager m_instance;
	
	private int 				currentScore;
	
    public UILabel              scoreLabel;
    
	public static ScoreManager Instance 
	{ 
		get
		{
			return m_instance;
		}
		set
		{
			m_instance = value;
		}
	}
	
    void Awake()
    {
        Instance = this;
    }
    
	public void AddScore( int iAmount )
	{
        currentScore += iAmount;
        UpdateScoreLabel();
	}
	
	public int GetScore()
	{
		return currentScore;
	}
    
    public void UpdateScoreLabel()
    {
        // A missing label is only logged; the score itself still counts.
        if ( scoreLabel != null )
        {
            scoreLabel.text = currentScore.ToString();
        }
        else
        {
            DEBUG.Log( "SCORE LABEL IS NULL!", this );
        }
    }
}
