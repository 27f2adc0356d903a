/*
 * Egg pickup that, on each Initialize, picks one of three colored egg pools at random and spawns a
 * visual egg at its own position, while spinning itself every frame. When the player enters, it
 * returns that egg to the pool it came from, plays a sound, notifies CollectablesManager, spawns a
 * pooled collect effect and deactivates itself; Reset reactivates it for reuse.
 */
using UnityEngine;

public class EasterEgg : BaseCollectable
{
	private SpawnPool pinkEggPool;
	private SpawnPool blueEggPool;
	private SpawnPool yellowEggPool;	
	private SpawnPool eggPool;


	private GameObject spawnedEggGO;

	public void Update()
	{
		GetTransform().RotateAround(GetTransform().position,Vector3.up,Time.deltaTime * 200);
	}

	public override void OnPlayerEnter (PlayerScript player)
	{
		base.OnPlayerEnter(player);

		// Uses the pool chosen in the latest Initialize, so the egg goes back to the pool it was
		// spawned from.
		eggPool.Despawn(spawnedEggGO);

		AudioManager.Instance.Play2dSound("Collect_EasterEgg","EasterEgg_Collect");
		CollectablesManager.Instance.OnCollect(this);

		GetOnCollectSpawnPool().Spawn<ParticlePoolObject>(GetTransform().position, Quaternion.identity);
		GetGameObject().SetActive(false);
	}	

	public override void Initialize ()
	{
		base.Initialize ();
		
		// The integer Range excludes its max, so iRandom is 0, 1 or 2, one per case below.
		int iRandom = Random.Range(0,3);
		
		//spawn copy of the assigned prefab
		switch (iRandom)
		{
		case 0:
			if(pinkEggPool == null) pinkEggPool = PoolManager.GetInstance().GetPool("EasterEgg_Pink_Pool");
			eggPool = pinkEggPool;
			break;
		case 1:
			if(blueEggPool == null) blueEggPool = PoolManager.GetInstance().GetPool("EasterEgg_Blue_Pool");
			eggPool = blueEggPool;
			break;
		case 2:
			if(yellowEggPool == null) yellowEggPool = PoolManager.GetInstance().GetPool("EasterEgg_Yellow_Pool");
			eggPool = yellowEggPool;
			break;
		}
		
		spawnedEggGO  =	eggPool.Spawn(GetTransform().position, Quaternion.identity);
	}

	public override void Reset ()
	{
		base.Reset ();

		GetGameObject().SetActive(true);
	}

	public SpawnPool GetOnCollectSpawnPool()
	{
		if(onCollectFXPool == null)
			onCollectFXPool = PoolManager.GetInstance().GetPool("OnCollectEggFX_Pool");
				
		return onCollectFXPool;
	}

}
