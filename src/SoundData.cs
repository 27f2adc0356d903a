/*
 * A serializable description of one sound: its lookup name, clip, type and loop flag, plus a
 * runtime ID that AudioManager sets and that Sound uses to unregister itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundData
{	
	public enum SoundType 
	{
		SOUND_FX,
		MUSIC
	}
	
	public string m_name;
	
	[HideInInspector]
	public string m_soundID;
	
	public AudioClip m_audioclip;
	
	public SoundData.SoundType m_soundType;
	
	public bool m_loop;
	
	public SoundData()
	{
		m_name = string.Empty;
		m_loop = false;
	}
	
	public SoundData(string p_name, SoundData.SoundType p_soundType, AudioClip p_audioclip, bool p_loop)
	{
		m_name = p_name;
		m_soundType = p_soundType;
		m_audioclip = p_audioclip;
		m_loop = p_loop;
	}
	
	public void Clean()
	{
		m_name = string.Empty;
		m_audioclip = null;	
	}
}
