/*
 * Checks the two pools: the prefab pool of sound copies reuses freed copies and culls extras after
 * its delay, and a spawn pool takes an effect back after its time; unknown pools give null.
 */
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class PoolTests
{
	/// <summary>
	/// Counts Sound components under the pool, inactive ones too, so free and in-use copies both
	/// count.
	/// </summary>
	static int Copies(Component pool)
	{
		return pool.GetComponentsInChildren<Sound>(true).Length;
	}

	[Fact]
	public void ThePrefabPoolReusesFreeCopiesAndCullsTheExtraOnes()
	{
		Play.Start("testeGUI");
		SelbelorPoolManager manager = SelbelorPoolManager.Instance;
		Assert.Equal(10, Copies(manager));

		GameObject[] spawned = new GameObject[9];
		for (int i = 0; i < spawned.Length; i++)
		{
			spawned[i] = SelbelorPoolManager.Spawn("SoundsFx");
			Assert.True(spawned[i].activeSelf);
		}
		Assert.Equal(11, Copies(manager));

		SelbelorPoolManager.Despawn(spawned[0]);
		Assert.False(spawned[0].activeSelf);
		// A freed copy is handed out again before a new one is made.
		Assert.Same(spawned[0], SelbelorPoolManager.Spawn("SoundsFx"));

		foreach (GameObject go in spawned)
		{
			SelbelorPoolManager.Despawn(go);
		}
		// Waiting the pool's own CullDelay brings the count back to the starting 10.
		Play.Run("wait " + manager.CullDelay);
		Assert.Equal(10, Copies(manager));
	}

	[Fact]
	public void AnEffectGoesBackToItsSpawnPoolAfterItsTimeAndIsReused()
	{
		Play.Start("GameScene");
		SpawnPool pool = PoolManager.GetInstance().GetPool("OnJumpFX_Pool");
		ParticlePoolObject effect = pool.Spawn<ParticlePoolObject>(new Vector3(1, 2, 3), Quaternion.identity);
		Assert.Equal(pool.transform, effect.transform.parent);
		Assert.Equal(3f, effect.transform.position.z);

		// Active at 0.9 seconds and gone at 1.1, so the effect's time lies between.
		Play.Run("wait 0.9");
		Assert.True(effect.gameObject.activeSelf);
		Play.Run("wait 0.2");
		Assert.False(effect.gameObject.activeSelf);

		Assert.Same(effect, pool.Spawn<ParticlePoolObject>(new Vector3(0, 0, 9), Quaternion.identity));
		Assert.True(effect.gameObject.activeSelf);
		Assert.Equal(9f, effect.transform.position.z);
	}

	[Fact]
	public void UnknownOrLeftPoolsAreNotFound()
	{
		Play.Start("GameScene");
		Assert.Null(PoolManager.GetInstance().GetPool("Missing_Pool"));
		Assert.Contains("PoolManager: Pool Missing_Pool", Play.Log);
		Assert.Null(SelbelorPoolManager.Spawn("Missing"));

		// An object under no pool is destroyed within the frame after Despawn.
		GameObject loose = new GameObject("Loose");
		SelbelorPoolManager.Despawn(loose);
		Play.Run("frames 1");
		Assert.True(loose == null);

		Application.LoadLevel("testeGUI");
		Play.Run("frames 1");
		Assert.Null(PoolManager.GetInstance().GetPool("OnJumpFX_Pool"));
		Assert.Empty(Host.Exceptions);
	}
}
