/*
 * Marks the obstacle as a hole and, after the base handling, kills the entering player with itself
 * as cause.
 */
using UnityEngine;

public class HoleScript : BaseObstacle
{
    public override void Awake()
    {
        base.Awake();
        obstacleType = OBSTACLE_TYPE.HOLE;
    }

    public override void OnPlayerEnter(PlayerScript player)
    {
        base.OnPlayerEnter(player);
        player.Kill(this);
    }
}
