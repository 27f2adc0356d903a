/*
 * Component with empty Start and Update methods; attaching it has no effect.
 */
using UnityEngine;

public class Screens : MonoBehaviour 
{
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
}
