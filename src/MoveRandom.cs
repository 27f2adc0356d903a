/*
 * Every 2 seconds, starting after 0.5, picks a random point within x −6..6 and y −4..4 and glides
 * toward it at 4 units per second.
 */
using UnityEngine;

public class MoveRandom : MonoBehaviour 
{
	public Vector3 targetPosition;
	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("FindTarget" , 0.5f , 2);
	}
	
	public void FindTarget()
	{
		targetPosition = new Vector3 (Random.Range (-6f , 6f) , Random.Range (-4f, 4f) , 0);
	}
	void Update()
	{

		transform.position = Vector3.MoveTowards(transform.position, targetPosition , Time.deltaTime * 4);
			}
}
