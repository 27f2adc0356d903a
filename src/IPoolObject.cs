/// <summary>
/// An object spawned from a SpawnPool. The pool calls OnSpawn and OnDespawn; Despawn and DespawnIn
/// send the object back to its pool.
/// </summary>
public interface IPoolObject
{
	void OnSpawn(SpawnPool pMyPool);
	
	void Despawn();
	
	void DespawnIn(float fDelay);
	
	void OnDespawn();
}
