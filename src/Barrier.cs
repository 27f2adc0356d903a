/*
 * Kills any player that collides with the barrier, spawning a hit particle at the first contact
 * point on entry and killing again on continued contact while the player still reports alive.
 */
using UnityEngine;

public class Barrier : BaseObstacle
{
    SpawnPool onHitFXPool;

    #region COLLIDERS
    private void OnCollisionEnter(Collision other)
    {
        PlayerScript scPlayer = other.gameObject.GetComponent<PlayerScript>();

        if (scPlayer != null)
        {
            this.GetOnHitFXPool().Spawn<ParticlePoolObject>(other.contacts[0].point, Quaternion.identity);
            scPlayer.Kill();
        }
    }
    void OnCollisionStay(Collision other)
    {
        PlayerScript scPlayer = other.gameObject.GetComponent<PlayerScript>();
        
        if (scPlayer != null && scPlayer.isAlive)
        {
            // Kill player.
            scPlayer.Kill();
        }
    }
    #endregion

    public SpawnPool GetOnHitFXPool()
    {
        if (onHitFXPool == null)
        {
            // Looked up by name once on first use and cached, so later hits reuse the stored pool.
            onHitFXPool = PoolManager.GetInstance().GetPool("OnHitFX_Pool");
        }

        return onHitFXPool;
    }
}
