/*
 * Main menu. On enable it restores the saved audio settings and syncs the mute icons. Its buttons
 * load the game scene, toggle music or sound effects, and open the leaderboard, signing in first
 * when needed.
 */
using UnityEngine;

public class MainMenuScreen : GuiScreen 
{
    [SerializeField]
    private UISprite musicIcon;
    [SerializeField]
    private UISprite musicMuteIcon;
    [SerializeField]
    private UISprite soundFxIcon;
    [SerializeField]
    private UISprite soundFxMuteIcon;
    
	private void OnEnable()
	{
        AudioManager.Instance.RestoreAudioConfiguration();
        UpdateMusicIcon();
        UpdateSoundFxIcon();
	}
	
	public void OnClickPlay()
	{
		Application.LoadLevel( "GameScene" );
	}
	
	public void OnClickSoundFx()
	{
		AudioManager.Instance.MuteSoundFx( !AudioManager.Instance.SoundFxIsMute );
		UpdateSoundFxIcon();
	}
	
	public void OnClickMusic()
	{
		AudioManager.Instance.MuteMusic( !AudioManager.Instance.MusicIsMute );
		UpdateMusicIcon();
	}
	
	/// <summary>
	/// Authentication reports back through a callback, so the leaderboard is requested immediately
	/// rather than after sign-in completes.
	/// </summary>
	public void OnClickRanking()
	{
		if ( !RSGooglePlay.Instance.IsLoggedIn() )
		{
			RSGooglePlay.Instance.Login();
		}
		
		RSGooglePlay.Instance.ShowAllLeaderBoard();
	}
	
	private void UpdateMusicIcon()
	{
		// Exactly one icon of each pair is active, chosen by the mute flag.
		musicMuteIcon.gameObject.SetActive( AudioManager.Instance.MusicIsMute );
		musicIcon.gameObject.SetActive( !AudioManager.Instance.MusicIsMute );
	}
	
	private void UpdateSoundFxIcon()
	{
		soundFxMuteIcon.gameObject.SetActive( AudioManager.Instance.SoundFxIsMute );
		soundFxIcon.gameObject.SetActive( !AudioManager.Instance.SoundFxIsMute );
	}
}
