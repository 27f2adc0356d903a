/*
 * Plays music and sound effects by spawning pooled objects that carry a Sound component, and
 * tracks the ones in progress by ID so they can be stopped, re-pitched or given completion
 * callbacks. Awake registers two pools with SelbelorPoolManager and collects the SoundData of
 * every Sound in the scene into PlayList or FxList; the play methods look entries up there by
 * name. Each Sound removes its own ID through RemoveMusic or RemoveSoundFx when it ends. Music
 * volume is pushed to each active music source, while effect volume goes through
 * AudioListener.volume, which music sources are set to ignore.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AudioManager : MonoBehaviour
{
	private const string m_musicPoolName = "Musics";
	private const string m_soundFxPoolName = "SoundsFx";
	
	/// <summary>
	/// Set in Awake, so the last AudioManager to wake is the one that Sound objects report to.
	/// </summary>
	private static AudioManager m_instance;
	public static AudioManager Instance { get { return m_instance; } }

	/// <summary>
	/// Keyed by music name, which PlayMusic also uses as the sound ID; the values are the
	/// AudioSources that GlobalMusicVolume updates.
	/// </summary>
	public Dictionary<string, AudioSource> m_activeMusics;
	/// <summary>
	/// Keyed by the caller-chosen audio ID, so only one effect per ID can be active at a time;
	/// Sound.ReleaseAudio removes the entry.
	/// </summary>
	private Dictionary<string, AudioSource> m_activeSoundsFx;
	
	[SerializeField]
	private PoolObject m_soundDataPrefab;
	
	[SerializeField]
	private float m_globalMusicVolume = 1.0f;
	[SerializeField]
	private float m_globalSoundFxVolume = 1.0f;	
	
	public bool useNguiSounds;
	
	[SerializeField]
	private List<SoundData> m_playList;
	public List<SoundData> PlayList { get { return m_playList; } set { m_playList = value; } }
	
	/// <summary>
	/// Index into PlayList of the track that PlayNextMusic last started.
	/// </summary>
	private int m_atualMusic;
	
	private GameObject m_atualGoMusic;
	
	private bool m_musicIsMute;
	
	[SerializeField]
	private int m_poolMaxSize = 5;
	
	[SerializeField]
	private List<SoundData> m_FxList;
	public List<SoundData> FxList { get { return m_FxList; } set { m_FxList = value; } }
	
	private bool m_soundFxIsMute;
	
	[SerializeField]
	private bool m_isPaused = false;
	public bool IsPaused 
	{ 
		get { return m_isPaused; } 
		set 
		{ 
			m_isPaused = value; 
			// Pausing goes through the listener, so it acts on music and effects alike.
			AudioListener.pause = m_isPaused;				
		} 
	}
	
	void Awake ()
	{
		useGUILayout = false;	
		m_instance = this;
		
		// Without an AudioSource on the prefab the method stops here, leaving both dictionaries
		// null and no pools registered.
		if(m_soundDataPrefab.audio == null)
		{
			Debug.LogError("O prefab de referencia de som nao possui o componente AudioSource!");
			return;
		}
				
		m_activeMusics = new Dictionary<string, AudioSource>();		
		m_activeSoundsFx = new Dictionary<string, AudioSource>();		
		
		PrefabPool soundFxPool = new PrefabPool(8);
		soundFxPool.Prefab = m_soundDataPrefab.GetComponent<PoolObject>();
		// The effects pool uses the serialized prefab itself, so this rename sets the key
		// SelbelorPoolManager files the pool under, and Spawn(m_soundFxPoolName) must use the same
		// string.
		soundFxPool.Prefab.PrefabName = m_soundFxPoolName;
		SelbelorPoolManager.Instance.PrefabPoolCollection.Add(soundFxPool);	
		
		PrefabPool musicPool = new PrefabPool(2);
		// The music pool gets a hidden clone rather than the same prefab, because with one shared
		// PoolObject the rename two lines down would replace the effects pool name and both pools
		// would register under "Musics".
		musicPool.Prefab = ((GameObject)Instantiate(m_soundDataPrefab.gameObject)).GetComponent<PoolObject>();
		musicPool.Prefab.gameObject.hideFlags = HideFlags.HideAndDontSave;
		musicPool.Prefab.PrefabName = m_musicPoolName;
		// This only adds to PrefabPoolCollection; the pools can be spawned from by name once
		// SelbelorPoolManager.Start has run.
		SelbelorPoolManager.Instance.PrefabPoolCollection.Add(musicPool);
		
		UpdateWithAllSceneSounds();
	}
	
	/// <summary>
	/// An entry is added only when none of the same name exists, so for duplicate names the first
	/// SoundData found is kept. Every non-MUSIC type goes to FxList, and each added entry gets its
	/// name as its sound ID.
	/// </summary>
	public void UpdateWithAllSceneSounds()
	{
		
		Sound[] sounds = FindObjectsOfType(typeof(Sound)) as Sound[];
		
		foreach(Sound sound in sounds)
		{
			if(sound.m_soundData.m_soundType == SoundData.SoundType.MUSIC)
			{
				if(GetMusic(sound.m_soundData.m_name) == null)
				{
					sound.m_soundData.m_soundID = sound.m_soundData.m_name;
					m_playList.Add(sound.m_soundData);
				}
			}
			else
			{
				if(GetAudioFx(sound.m_soundData.m_name) == null)
				{
					sound.m_soundData.m_soundID = sound.m_soundData.m_name;
					m_FxList.Add(sound.m_soundData);
				}
			}
		}
	}
	
	public bool MusicIsMute
	{
		get{ return m_musicIsMute; }
	}
	
	public bool SoundFxIsMute
	{
		get{ return m_soundFxIsMute; }
	}
	
	[RPC]
	public void MuteMusic(bool p_isMute)
	{
		m_musicIsMute = p_isMute;
		// Unmuting sets the volume to 1 rather than to an earlier value, and the result is stored
		// in PlayerPrefs for RestoreAudioConfiguration.
		GlobalMusicVolume = p_isMute ? 0 : 1;
		PlayerPrefs.SetFloat("LastMusicVolume", GlobalMusicVolume);
		PlayerPrefs.SetInt("MusicMute", p_isMute ? 1 : 0);			
	}
	
	[RPC]
	public void MuteSoundFx(bool p_isMute)
	{
		m_soundFxIsMute = p_isMute;
		// The volume is saved before it changes, so LastSoundVolume holds the level from before
		// this call.
		PlayerPrefs.SetFloat("LastSoundVolume", GlobalSoundFxVolume);
		GlobalSoundFxVolume = p_isMute ? 0 : 1;
		PlayerPrefs.SetInt("SoundFxMute", p_isMute ? 1 : 0);
		
		if(useNguiSounds)
		{
			// NGUI's own sound volume is kept in step when that option is on.
			NGUITools.soundVolume = GlobalSoundFxVolume;
		}
	}
	
	public void RestoreAudioConfiguration()
	{
		GlobalMusicVolume = PlayerPrefs.GetFloat("LastMusicVolume", 1.0f);
		// GetInt returns 0 for a key that was never saved, so a first run starts unmuted; the
		// effect volume is restored only as 0 or 1.
		m_musicIsMute = PlayerPrefs.GetInt("MusicMute") == 1 ? true : false;
		m_soundFxIsMute = PlayerPrefs.GetInt("SoundFxMute") == 1 ? true : false;
		
		if(SoundFxIsMute)
			GlobalSoundFxVolume = 0.0f;
		else
			GlobalSoundFxVolume = 1.0f; 
		
	}
	
	[RPC]
	public void SetGlobalMusicVolume(float p_volume)
	{
		GlobalMusicVolume = p_volume;
	}
	
	public float GlobalMusicVolume
	{
		get
		{
			return m_globalMusicVolume;
		}
		
		set
		{
			// Assigning the current value does nothing; otherwise every tracked music source gets
			// the new volume, skipping entries whose object has been destroyed.
			if(m_globalMusicVolume != value)
			{
				m_globalMusicVolume = value;
				
				foreach(AudioSource tmpSound in m_activeMusics.Values)
				{
					if(tmpSound == null)
					{
						continue;
					}
					tmpSound.volume = m_globalMusicVolume;
				}
			}
		}
	}
	
	[RPC]
	public void SetGlobalSoundFxVolume(float p_volume)
	{
		GlobalSoundFxVolume = p_volume;
	}
	
	public float GlobalSoundFxVolume
	{
		get
		{
			return m_globalSoundFxVolume;
		}
		
		set
		{
			if(m_globalSoundFxVolume != value)
			{
				m_globalSoundFxVolume = value;
				
				// Effects are scaled through the listener's master volume; Sound sets
				// ignoreListenerVolume on music sources, so this does not change music.
				AudioListener.volume = m_globalSoundFxVolume;
			}
		}
	}
	
	[RPC]
	public Sound PlaySoundFx(string p_audioID, string p_audioName, bool p_loop = false)
	{
		return PlaySoundFx(p_audioID, p_audioName, AudioRolloffMode.Linear, 1, Vector3.zero, p_loop);
	}
	
	public Sound PlaySoundFx(string p_audioID, string p_audioName, float p_panLevel)
	{
		return PlaySoundFx(p_audioID, p_audioName, AudioRolloffMode.Linear, 1, Vector3.zero, false, p_panLevel);
	}

	[RPC]
	public Sound PlaySoundFx(string p_audioID, string p_audioName, Vector3 p_position)
	{
		return PlaySoundFx(p_audioID, p_audioName, AudioRolloffMode.Linear, 1, p_position);
	}
	
	[RPC]
	public Sound PlaySoundFx(string p_audioID, string p_audioName, Vector3 p_position, float p_volume)
	{
		return PlaySoundFx(p_audioID, p_audioName, AudioRolloffMode.Linear, p_volume, p_position);
	}
	
	/// <summary>
	/// Returns null when the ID is already playing. p_audioName must name an FxList entry, or
	/// GetAudioFx returns null and the next line throws. The FxList entry itself is changed: its
	/// sound ID becomes p_audioID, and p_loop can only turn looping on, which then holds for later
	/// plays of that entry.
	/// </summary>
	public Sound PlaySoundFx(string p_audioID, string p_audioName, AudioRolloffMode p_rolloff, float p_volume, Vector3 p_position, bool p_loop = false, float p_panLevel = 1)
	{
		if(m_activeSoundsFx.ContainsKey(p_audioID))
		{
			return null;
		}
	
		SoundData audioFx = GetAudioFx(p_audioName);		
		audioFx.m_soundID = p_audioID;
		
		if(!audioFx.m_loop)
			audioFx.m_loop = p_loop;
		
		GameObject goAudio;
		goAudio = SelbelorPoolManager.Spawn(m_soundFxPoolName);
		
		// The key is the caller's ID, which Sound later passes back to RemoveSoundFx through
		// m_soundID.
		m_activeSoundsFx.Add(audioFx.m_soundID, goAudio.audio);
		
		Sound sound = goAudio.GetComponent<Sound>();
		sound.Play(audioFx, false, p_panLevel);
		
		return sound;
	}
	
	public void Play2dSound(string p_audioID, string p_audioName)
	{
		// A pan level of 0 makes the effect fully 2D, so its position has no effect.
		PlaySoundFx(p_audioID, p_audioName, 0);
	}
	
	[RPC]
	public void StopSoundFx(string p_audioID)
	{
		AudioSource audioSource;
		
		if(m_activeSoundsFx.TryGetValue(p_audioID, out audioSource))
		{
			// Stops at once without a fade; the Sound then despawns itself, clears this ID and
			// runs its completion action. Nothing happens if the source is not playing.
			audioSource.GetComponent<Sound>().Stop(false);
		}	
	}
	
	[RPC]
	public void ChangePitch(string p_audioID, float p_newPitch)
	{
		AudioSource audioSource;
		
		if(m_activeSoundsFx.TryGetValue(p_audioID, out audioSource))
		{
			audioSource.pitch = p_newPitch;
		}	
	}
	
	public void RemoveSoundFx(string p_soundName)
	{
		// Called by Sound on release; removing an absent key does nothing.
		m_activeSoundsFx.Remove(p_soundName);
	}
	
	public SoundData GetAudioFx(string p_name)
	{		
		foreach(SoundData sound in m_FxList)
		{
			if(sound.m_name == p_name)
			{
				return sound;	
			}
		}	
		return null;
	}
	
	/// <summary>
	/// The action runs when the effect is released by ending, stopping or fading out, and is
	/// cleared the next time its pooled object plays, so it must be set after PlaySoundFx.
	/// </summary>
	public void SetSoundFxCompleteAction(string p_audioID, Action p_action)
	{
		AudioSource audioSource;
	
		if(m_activeSoundsFx.TryGetValue(p_audioID, out audioSource))
		{
			audioSource.GetComponent<Sound>().SetOnCompleteAction(p_action);
		}	
	}
	
	public bool SoundFxIsPlaying(string p_audioID)
	{
		AudioSource audioSource;

		if(m_activeSoundsFx.TryGetValue(p_audioID, out audioSource))
		{
			return m_activeSoundsFx[p_audioID].isPlaying;
		}
		
		return false;
	}
	
	public AudioSource GetSoundFx(string p_audioID)
	{
		// The dictionary is created on demand, which covers a call made before Awake or after
		// Awake stopped early.
		if(m_activeSoundsFx == null)
		{
			m_activeSoundsFx = new Dictionary<string, AudioSource>();	
		}
		
		AudioSource result;
		
		m_activeSoundsFx.TryGetValue(p_audioID, out result);
		
		return result;
	}
	
	[RPC]
	public Sound PlayMusic(string p_audioName, bool p_loop)
	{
		SoundData music = GetMusic(p_audioName);
		music.m_soundID = p_audioName;
		
		// A new pooled object is spawned on every call. When the name is already tracked, the
		// dictionary keeps the earlier AudioSource and the new one can be reached only through
		// m_atualGoMusic.
		m_atualGoMusic = SelbelorPoolManager.Spawn(m_musicPoolName);
	
		if(!m_activeMusics.ContainsKey(p_audioName))
		{
			m_activeMusics.Add(music.m_soundID, m_atualGoMusic.audio);
		}
		
		m_atualGoMusic.audio.loop = p_loop;
		
		Sound sound = m_atualGoMusic.GetComponent<Sound>();
		// Music fades in over three seconds.
		sound.Play(music, true, 1);
		
		return sound;
	}
	
	[RPC]
	public void PlayNextMusic()
	{	
		if(m_atualGoMusic != null)
		{
			// The current track fades out over two seconds while the next one starts.
			m_atualGoMusic.GetComponent<Sound>().Stop(true);
		}
		
		// Wraps around: with 3 tracks and index 2, the next index is 3 % 3 = 0. PlayList must not
		// be empty, or the modulo divides by zero.
		m_atualMusic = (++m_atualMusic % PlayList.Count);
		
		PlayMusic(m_playList[m_atualMusic].m_name, false);
	}
	
	public void RemoveMusic(string p_musicName)
	{
		m_activeMusics.Remove(p_musicName);
	}
	
	public SoundData GetMusic(string p_name)
	{		
		foreach(SoundData sound in m_playList)
		{
			if(sound.m_name == p_name)
			{
				return sound;	
			}
		}		
		
		return null;
	}
	
	public void SetMusicCompleteAction(string p_audioID, Action p_action)
	{
		AudioSource audioSource;
	
		if(m_activeMusics.TryGetValue(p_audioID, out audioSource))
		{
			audioSource.GetComponent<Sound>().SetOnCompleteAction(p_action);
		}	
	}
}
