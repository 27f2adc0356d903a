using UnityEngine;

/// <summary>
/// A pooled effect. It goes back to its pool by itself m_lifeTime seconds after each spawn, so
/// effects never pile up.
/// </summary>
public class ParticlePoolObject : BaseMonoBehaviour, IPoolObject
{
	[SerializeField]
	private float m_lifeTime = 1.0f;
	
	private SpawnPool m_pool;
	
	public void OnSpawn(SpawnPool pMyPool)
	{
		m_pool = pMyPool;
		DespawnIn(m_lifeTime);
	}
	
	public void Despawn()
	{
		m_pool.Despawn(GetGameObject());
	}
	
	public void DespawnIn(float fDelay)
	{
		Invoke("Despawn", fDelay);
	}
	
	public void OnDespawn()
	{
	}
}
