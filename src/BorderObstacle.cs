/*
 * Marks the obstacle as a border type and kills any entering player, passing itself as the cause.
 */
using UnityEngine;

public class BorderObstacle : BaseObstacle
{
    public override void Awake()
    {
        base.Awake();
        obstacleType = OBSTACLE_TYPE.BORDER;
    }

    public override void OnPlayerEnter(PlayerScript player)
    {
        if (player != null)
        {
            player.Kill(this);
        }
    }
}
