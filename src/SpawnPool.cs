using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool of one prefab placed in the scene, found by its object's name through PoolManager.
/// Despawned copies wait inactive under the pool and are reused by the next spawn.
/// </summary>
public class SpawnPool : MonoBehaviour
{
	public GameObject prefab;
	
	private List<GameObject> m_despawned = new List<GameObject>();
	
	public GameObject Spawn(Vector3 pPosition, Quaternion pRotation)
	{
		GameObject go;
		if (m_despawned.Count > 0)
		{
			go = m_despawned[m_despawned.Count - 1];
			m_despawned.RemoveAt(m_despawned.Count - 1);
			go.transform.position = pPosition;
			go.transform.rotation = pRotation;
			go.SetActive(true);
		}
		else
		{
			go = (GameObject)Instantiate(prefab, pPosition, pRotation);
			go.transform.parent = transform;
		}
		
		// Runs after Awake, so a new copy has found its children before it is set up.
		foreach (IPoolObject poolObject in go.GetComponents<IPoolObject>())
		{
			poolObject.OnSpawn(this);
		}
		
		return go;
	}
	
	public T Spawn<T>(Vector3 pPosition, Quaternion pRotation) where T : Component
	{
		return Spawn(pPosition, pRotation).GetComponent<T>();
	}
	
	public void Despawn(GameObject pObject)
	{
		foreach (IPoolObject poolObject in pObject.GetComponents<IPoolObject>())
		{
			poolObject.OnDespawn();
		}
		
		pObject.SetActive(false);
		// Takes back an object parented elsewhere while it was out.
		pObject.transform.parent = transform;
		m_despawned.Add(pObject);
	}
}
