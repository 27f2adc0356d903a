/*
 * Keeps named object pools. PrefabPool entries added to PrefabPoolCollection are set up in Start
 * and indexed by their prefab's PrefabName in a static dictionary, which the static Spawn and
 * Despawn methods use. Objects with no known pool are instantiated or destroyed instead, and a
 * coroutine polls every pool each CullDelay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelbelorPoolManager : MonoBehaviour
{
	private static SelbelorPoolManager m_instance;
	public static SelbelorPoolManager Instance
	{ 
		get 
		{
			// A manager is created on first access when none exists, so callers such as
			// AudioManager.Awake can register pools before any manager is in the scene.
			if(m_instance == null)
			{
				GameObject newComponent = new GameObject("PoolManager");
				m_instance = newComponent.AddComponent<SelbelorPoolManager>();
			}
		
			return m_instance; 
		}
		private set { m_instance = value; }
	}

	public List<PrefabPool> PrefabPoolCollection = new List<PrefabPool>();

	/// <summary>
	/// Emptied on each level load; only Start fills it.
	/// </summary>
	private static Dictionary<string, PrefabPool> Pools;
	public float CullDelay = 30;

	void Awake()
	{
		useGUILayout = false;
		
		m_instance = this;
		Pools = new Dictionary<string, PrefabPool>(System.StringComparer.Ordinal);
	}
	
	//inicia os poolss
	public void Start()
	{
		InitializePrefabPools();
		StartCoroutine(CullUpdate());
	}
	
	void OnLevelWasLoaded()
	{
		Pools.Clear();
	}

	void InitializePrefabPools()
	{	
		if (PrefabPoolCollection == null) return;
		
		foreach (PrefabPool pool in PrefabPoolCollection)
		{
			if (pool == null || pool.Prefab == null)
			{
				continue;
			}
			
			pool.Awake(transform); 
			// Add throws if two pools share a PrefabName; entries without a prefab are skipped.
			Pools.Add(pool.Prefab.PrefabName, pool);
		}
	}

	public static PrefabPool GetPool(string p_name)
	{
		if(Pools.ContainsKey(p_name))
		{
			return Pools[p_name];
		}
		
		Debug.LogError("PoolManager: Pool " + p_name + " nao existe!");
		return null;
	}

	public static bool PoolExists(string name)
	{
		return Pools.ContainsKey(name);
	}
	
	public static bool PoolExists(GameObject go)
	{
		PoolObject po = go.GetComponent<PoolObject>();
		return (po != null && Pools.ContainsKey(po.PrefabName));
	}
	
	public static GameObject Spawn(string name)
	{
		PrefabPool pool;
		// Returns null when no pool has this name, for example before Start has run.
		Pools.TryGetValue(name, out pool);
		
		if (pool != null)
			return pool.Spawn();
			
		return null;
	}

	public static GameObject Spawn(GameObject go)
	{
		PoolObject po = go.GetComponent<PoolObject>();
		
		if (po != null && PoolExists(po.PrefabName))
		{
			return Pools[po.PrefabName].Spawn();
		}
		
		// default unkown prefab to Instantiate
		return Instantiate(go) as GameObject;
	}
	
	public static void Despawn(GameObject go)
	{
		if (go == null)
			return;
		
		PoolObject po = go.GetComponent<PoolObject>();
		if (po == null || !PoolExists(po.PrefabName))
		{
			Destroy(go);
		}
		else
		{
			Pools[po.PrefabName].Despawn(go);
			// Returned objects are reparented under the manager, which detaches them from anything
			// FollowTransform attached them to.
			go.transform.parent =  m_instance.transform;
		}
	}

	IEnumerator CullUpdate()
	{
		while (true)
		{
			for (int i = 0; i < PrefabPoolCollection.Count; i++)
			{
				PrefabPoolCollection[i].Poll();
			}
			// Poll runs on every pool in the collection, then the loop waits CullDelay seconds, 30
			// by default.
			yield return new WaitForSeconds(CullDelay);
		}
	}
}
