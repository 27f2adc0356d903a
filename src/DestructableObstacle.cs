/*
 * An obstacle that spins every frame and, when a player enters, is destroyed with an explosion if
 * the player is dashing, or kills the player otherwise.
 */
using UnityEngine;

public class DestructableObstacle : BaseObstacle
{
    public override void Reset()
    {
        base.Reset();
        // Undoes the deactivation from a dashing hit so the obstacle shows again after a reset.
        this.gameObject.SetActive(true);
    }

    public void Update()
    {
        transform.RotateAround(transform.position, new Vector3(0.3f, 1.0f, 0.5f), Time.deltaTime * 400);
    }

    public override void OnPlayerEnter(PlayerScript player)
    {
        if (player != null)
        {
            if (player.isDashing)
            {
                PoolManager.GetInstance().GetPool("Explosion_Pool").Spawn<ParticlePoolObject>(GetTransform().position, Quaternion.identity);
                this.gameObject.SetActive(false);
            }
            else
            {
                player.Kill();
            }
        }
    }
}
