/*
 * Scrolls a background object along z each frame while moving is enabled, jumping back to its
 * respawn position once it reaches the target z; Stop and Resume toggle that movement.
 */
using UnityEngine;

public class ParallaxObject : BaseMonoBehaviour
{
    [SerializeField]
    float speed;

    bool canMove;
    Rigidbody playerRb;

    public Vector3 respawnPosition;
    public Vector3 targetPosition;
    public override void Awake()
    {
        base.Awake();
        playerRb = GameObject.FindGameObjectWithTag("Player").rigidbody;
    }

    // Use this for initialization
    void Start ()
    {
        canMove = true;	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (canMove)
        {
            GetTransform().position += new Vector3(0.0f, 0.0f, Time.deltaTime * speed);
            // The test uses <=, so a negative speed is what carries the object down from a larger
            // z to the target.
            if (GetTransform().position.z <= targetPosition.z)
            {
                GetTransform().position = respawnPosition;
            }
        }
    }

    public void Resume()
    {
        canMove = true;
    }

    public void Stop()
    {
        canMove = false;
    }
}
