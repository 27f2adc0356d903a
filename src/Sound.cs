/*
 * Drives one pooled AudioSource. Play resets the source from the global volumes, loads a SoundData
 * clip and starts a coroutine that releases non-looping sounds when the clip ends. Release stops
 * playback, despawns the object to its pool, removes its ID from AudioManager and runs the
 * completion action. Music can fade in on start and fade out on stop.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent(typeof(AudioSource))]
public class Sound : MonoBehaviour
{		
	public SoundData m_soundData;
	
	public AudioSource m_audioSource;
	
	private Action OnComplete;
	
	private const float m_fadeinDuration = 3.0f;
	private const float m_fadeoutDuration = 2.0f;
	
	private void Awake()
	{
		useGUILayout = false;
		
		m_audioSource = audio;
		
		if(m_audioSource != null)
		{
			m_audioSource.playOnAwake = false;
		}
	}
	
	public void Play(SoundData p_soundData, bool p_useFade, float p_panLevel = 1)
	{
		m_soundData = p_soundData;
		
		// The reset comes first because it sets panLevel to 1 and loop to false, which the next
		// lines override. It also clears OnComplete.
		ResetAudioSourceConfig();
		
		m_audioSource.panLevel = p_panLevel;
		m_audioSource.clip = m_soundData.m_audioclip;
		m_audioSource.loop = m_soundData.m_loop;
		
		if(m_soundData.m_soundType == SoundData.SoundType.MUSIC)
		{
			StartCoroutine(PlaySound(p_useFade));
		}
		else
		{
			StartCoroutine(PlaySound(false));	
		}
		
	}
	
	public void Play(SoundData p_soundData, float p_panLevel)
	{
		Play(p_soundData, false, p_panLevel);
	}
	
	IEnumerator PlaySound(bool p_useFade)
	{
		float endTime =  m_audioSource.clip.length;
		
		if(p_useFade)
		{
			// With a fade, the release comes three seconds before the clip ends: a 120-second clip
			// is released after 117 seconds.
			endTime -= m_fadeinDuration;
			
			Mathf.Clamp(endTime, 0.0f, m_audioSource.clip.length);
			
			StartCoroutine(FadeIn());
		}
		
		m_audioSource.Play();
		
		if(!m_soundData.m_loop)
		{
			yield return new WaitForSeconds(endTime);
			ReleaseAudio();
		}
		
		yield return null;
	}
	
	public void Stop(bool p_useFade)
	{
		if( !m_audioSource.isPlaying)
		{
			return;	
		}
	
		// Cancels the pending release in PlaySound and any fade-in, so they cannot run alongside a
		// fade-out.
		StopAllCoroutines();
		
		if(p_useFade)
		{
			StopSound(p_useFade);
		}
		else
		{
			ReleaseAudio();
		}
	}
	
	private void ReleaseAudio()
	{
		StopAllCoroutines();
		
		m_audioSource.Stop();
		SelbelorPoolManager.Despawn(gameObject);
		
		if(m_soundData.m_soundType == SoundData.SoundType.MUSIC)
		{
			AudioManager.Instance.RemoveMusic(m_soundData.m_soundID);
		}
		else
		{
			AudioManager.Instance.RemoveSoundFx(m_soundData.m_soundID);
		}
	
		if(OnComplete != null)
		{
			OnComplete();
		}
	}
	
	private void StopSound(bool p_useFade)
	{
		if(p_useFade)
		{
			StartCoroutine(FadeOut());
		}
		else
		{
			m_audioSource.Stop();
			SelbelorPoolManager.Despawn(gameObject);
		}
	}
	
	private IEnumerator FadeIn()
	{
		// The target is the volume ResetAudioSourceConfig just set from GlobalMusicVolume.
		float finalVolume = m_audioSource.volume;
		m_audioSource.volume = 0.0f;
		
		while (m_audioSource.volume < finalVolume)
		{
			// Volume rises by the target divided by three for each second, so it reaches the
			// target in about three seconds and may pass it slightly on the last frame.
			m_audioSource.volume += Time.deltaTime * finalVolume / m_fadeinDuration;
			yield return null;
		}			
	}
	
	private IEnumerator FadeOut()
	{
		float startingVolume = m_audioSource.volume;
		
		while (m_audioSource.volume > 0.0f)
		{
			// Volume falls at a rate that takes two seconds from the starting level to zero, and
			// the object is then released.
			m_audioSource.volume -= Time.deltaTime * startingVolume / m_fadeoutDuration;
			yield return null;
		}
		
		ReleaseAudio();
	}
	
	private void ResetAudioSourceConfig()
	{
		if(m_soundData.m_soundType == SoundData.SoundType.MUSIC)
		{
			m_audioSource.ignoreListenerVolume = true;
			m_audioSource.volume = AudioManager.Instance.GlobalMusicVolume;
		}
		else
		{
			m_audioSource.ignoreListenerVolume = false;
			m_audioSource.volume = AudioManager.Instance.GlobalSoundFxVolume;
		}
		
		m_audioSource.pitch = 1.0f;
		m_audioSource.mute = false;
		m_audioSource.panLevel = 1.0f;
		m_audioSource.loop = false;
		// This keeps a callback set during an earlier use of this pooled object from firing again.
		OnComplete = null;
	}
	
	public void SetOnCompleteAction(Action p_action)
	{
		OnComplete = p_action;
	}
	
	public void FollowTransform(Transform p_transform)
	{
		transform.parent = p_transform;
		transform.localPosition = Vector3.zero;
	}
	
}
