/*
 * A honeycomb the player dies against: the first collision plays a sound, pushes the comb's
 * rigidbody, spawns a hit effect that follows the player and kills the player, and continued
 * contact keeps killing while the player is alive.
 */
using UnityEngine;

public class HoneycombObstacle : BaseObstacle
{
    SpawnPool onHitFXPool;
    public Rigidbody combRigidbody ;
    public override void Awake()
    {
        base.Awake();
        obstacleType = OBSTACLE_TYPE.HONEY_COMB;
    }

    #region COLLIDERS

    private void OnCollisionEnter(Collision other)
    {
        PlayerScript scPlayer = other.gameObject.GetComponent<PlayerScript>();

        if (scPlayer != null)
        {
            AudioManager.Instance.Play2dSound("HoneyComb", "HoneyComb");
            // Push strength is 14 normally and 55 when dashing, giving a force of -14 or -55 along
            // z.
            float fSpeedMult = 14.0f;
            if (scPlayer.isDashing)
            {
                fSpeedMult = 55;
            }
            // The force is applied one unit above the rigidbody's position, since subtracting
            // Vector3.down adds one on y.
            combRigidbody.AddForceAtPosition(Vector3.forward * -fSpeedMult, combRigidbody.position - Vector3.down);
            ParticlePoolObject obj = this.GetOnHitFXPool().Spawn<ParticlePoolObject>(other.contacts[0].point, Quaternion.identity);
            // Parenting the effect to the player makes it move with the player.
            obj.GetTransform().parent = scPlayer.GetTransform();
            scPlayer.Kill(this);
        }
    }

    void OnCollisionStay(Collision other)
    {
        PlayerScript scPlayer = other.gameObject.GetComponent<PlayerScript>();

        if (scPlayer != null && scPlayer.isAlive)
        {
            // Kill player.
            scPlayer.Kill(this);
        }
    }

    #endregion

    public SpawnPool GetOnHitFXPool()
    {
        if (onHitFXPool == null)
        {
            onHitFXPool = PoolManager.GetInstance().GetPool("OnHoneycombHitFX_Pool");
        }

        return onHitFXPool;
    }
}
