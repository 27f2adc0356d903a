/*
 * A leaf obstacle whose hit sound plays on every player entry; a dashing player bursts through,
 * spawning leaves and hiding the obstacle, while a player who is not dashing triggers the optional
 * animation and the effect and is killed.
 */
using UnityEngine;

public class LeavesObstacle : BaseObstacle
{
    SpawnPool onHitFXPool;
    // Animation component.
    public Animation obstacleAnimation;
    // Animation name.
    public string animationName;

    public override void Awake()
    {
        base.Awake();
        obstacleType = OBSTACLE_TYPE.LEAVES;
    }

    public override void Reset()
    {
        base.Reset();
        // Reactivates the obstacle hidden by a dashing hit so the tile shows it again.
        this.gameObject.SetActive(true);
    }

    #region COLLIDERS
    public override void OnPlayerEnter(PlayerScript player)
    {
        if (player != null)
        {
            AudioManager.Instance.Play2dSound("Leaves_Hit", "Leaves_Hit");
            if (player.isDashing)
            {
                this.GetOnHitFXPool().Spawn<ParticlePoolObject>(GetTransform().position, Quaternion.identity);
                this.gameObject.SetActive(false);
            }
            else
            {
                // The animation is optional; with none assigned only the effect spawns.
                if (obstacleAnimation != null)
                {
                    obstacleAnimation.Play(animationName);
                }
                this.GetOnHitFXPool().Spawn<ParticlePoolObject>(GetTransform().position, Quaternion.identity);
                player.Kill(this);
            }
        }
    }
    #endregion

    public SpawnPool GetOnHitFXPool()
    {
        if (onHitFXPool == null)
        {
            // Pool fetched once by name and cached in the field.
            onHitFXPool = PoolManager.GetInstance().GetPool("OnHitLeavesFX_Pool");
        }

        return onHitFXPool;
    }
}
