/*
 * On Awake, instantiates the NGUI and audio manager prefabs, each only if no instance of that
 * manager exists yet.
 */
using UnityEngine;

public class Bootstrapper : MonoBehaviour 
{
    [SerializeField]
    GameObject m_nguiManager;
    [SerializeField]
    GameObject m_audioManager;
    void Awake () 
    {
        if (NguiManager.Instance == null)
        {
            GameObject.Instantiate(m_nguiManager);
        }

        if(AudioManager.Instance == null)
        {
            GameObject.Instantiate(m_audioManager);
        }
	}
}
