/*
 * Runs one play session. Awake creates fresh run data and finds the PlayerScript, Start records
 * the start position, and Update turns distance travelled into speed levels. OnPlayerDeath stores
 * the finish point and stops parallax. OnPlayerFinishDeath may show an interstitial and then
 * switches to the game over screen.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	[System.Serializable]
	public class Player_Info
	{
		public float 	sessionLenght;
		public float 	distance;
		public int 		speedLevel;
		public float 	speedModifier;
		public Vector3 	playerStartPosition;
		public Vector3 	playerFinishPosition;
		
		public Player_Info()
		{
			speedLevel = 1;
			speedModifier = 1.0f;
		}
	}
	
	private static 	GameManager 	instance;
	
	public static GameManager Instance 
	{ 
		get
		{
			return instance;
		}
		set
		{
			instance = value;
		}
	}
	
	public 				Player_Info playerInfo;
	private		PlayerScript	player;
	private		bool			isPlayerDead;
	
	public void Awake()
	{
		instance = this;
		
		playerInfo = new Player_Info();
		if ( player == null )
		{
			player = (PlayerScript)FindObjectOfType( typeof( PlayerScript ) );
		}
	}
	
	public void Start()
	{
		OnStartGame();
	}
	
	private void Update()
	{
		playerInfo.distance = Mathf.Abs( playerInfo.playerStartPosition.z - player.GetTransform().position.z );
		
		// Each level spans 300 units, so level 1 ends past 300 and level 2 past 600. The modifier
		// grows by 0.05 per level and is capped at 1.5, which it reaches at level 11.
		if ( playerInfo.speedLevel * 300.0f < playerInfo.distance )
		{
			playerInfo.speedLevel++;
			playerInfo.speedModifier += 0.05f;
			if ( playerInfo.speedModifier > 1.5f )
			{
				playerInfo.speedModifier = 1.5f;
			}
			
			player.ChangeVelocity( playerInfo.speedModifier ); 
		}
	}
	
	public void OnStartGame()
	{
		playerInfo.playerStartPosition = player.GetTransform().position;
	}

	public void OnPlayerDeath()
	{
		playerInfo.playerFinishPosition = player.GetTransform().position;
		
		AudioManager.Instance.Play2dSound( "Player_Lose", "Player_Lose" );
		
		if ( ParallaxManager.Instance != null )
		{
			ParallaxManager.Instance.StopParallaxes();
		}
		
		isPlayerDead = true;
	}
	
	public void OnPlayerFinishDeath()
	{
		// A missing key reads as 0, so the first death ever shows the ad; after that it shows on
		// every fourth death, since the count restarts at 4.
		int count = PlayerPrefs.GetInt( "InterstitialCountdown" );
		
		count--;
		
		Debug.Log( "Add Countdown: " + count );
		
		if ( count <= 0 )
		{
			Debug.Log( "Show Add!!!!!!!" );
			RSChartboost.ShowInterstitial( null );
			count = 4;
		}
		
		PlayerPrefs.SetInt( "InterstitialCountdown", count );
		
		NguiManager.Instance.ChangeScreenTo( "GameOverScreen" );
	}
}
