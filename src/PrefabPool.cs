using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of one prefab, kept by SelbelorPoolManager. It makes its first copies up front and culls
/// the free copies beyond them when polled.
/// </summary>
[System.Serializable]
public class PrefabPool
{
	public PoolObject Prefab;
	
	[SerializeField]
	private int m_preloadAmount;
	
	private List<GameObject> m_spawned = new List<GameObject>();
	private List<GameObject> m_despawned = new List<GameObject>();
	private Transform m_parent;
	
	public PrefabPool(int p_preloadAmount)
	{
		m_preloadAmount = p_preloadAmount;
	}
	
	/// <summary>
	/// Makes the first copies, inactive, under the manager.
	/// </summary>
	public void Awake(Transform p_parent)
	{
		m_parent = p_parent;
		
		for (int i = 0; i < m_preloadAmount; i++)
		{
			Despawn(CreateInstance());
		}
	}
	
	private GameObject CreateInstance()
	{
		GameObject go = (GameObject)Object.Instantiate(Prefab.gameObject);
		go.transform.parent = m_parent;
		m_spawned.Add(go);
		return go;
	}
	
	/// <summary>
	/// Returns a free copy, active, or a new one when none is free.
	/// </summary>
	public GameObject Spawn()
	{
		if (m_despawned.Count == 0)
		{
			return CreateInstance();
		}
		
		GameObject go = m_despawned[m_despawned.Count - 1];
		m_despawned.RemoveAt(m_despawned.Count - 1);
		m_spawned.Add(go);
		go.SetActive(true);
		return go;
	}
	
	public void Despawn(GameObject p_go)
	{
		m_spawned.Remove(p_go);
		m_despawned.Add(p_go);
		p_go.SetActive(false);
	}
	
	/// <summary>
	/// Destroys free copies until the pool is back to its first amount.
	/// </summary>
	public void Poll()
	{
		while (m_despawned.Count > 0 && m_spawned.Count + m_despawned.Count > m_preloadAmount)
		{
			Object.Destroy(m_despawned[0]);
			m_despawned.RemoveAt(0);
		}
	}
}
