using UnityEngine;

public class RotateAround : MonoBehaviour {

    public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins in place about its own forward axis at speed degrees per second.
        transform.RotateAround(transform.position, transform.forward , speed * Time.deltaTime);
    }
}
