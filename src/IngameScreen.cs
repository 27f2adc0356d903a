/*
 * In-game HUD. On enable it restores the saved audio settings and shows the music and sound icons
 * that match each mute state. The toggle buttons flip that state and refresh the icon, while play
 * and pause switch screens through NguiManager.
 */
using UnityEngine;

public class IngameScreen : GuiScreen 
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
		NguiManager.Instance.ChangeScreenTo( "Ingame" );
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
	
	public void OnClickPause()
	{
		NguiManager.Instance.ChangeScreenTo( "PauseScreen" );
	}
	
	/// <summary>
	/// Exactly one icon of each pair is active, chosen by the current mute flag.
	/// </summary>
	private void UpdateMusicIcon()
	{
		musicMuteIcon.gameObject.SetActive( AudioManager.Instance.MusicIsMute );
		musicIcon.gameObject.SetActive( !AudioManager.Instance.MusicIsMute );
	}
	
	private void UpdateSoundFxIcon()
	{
		soundFxMuteIcon.gameObject.SetActive( AudioManager.Instance.SoundFxIsMute );
		soundFxIcon.gameObject.SetActive( !AudioManager.Instance.SoundFxIsMute );
	}
}
