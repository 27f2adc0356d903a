/*
 * Passes any collider entering this trigger to the tile's OnTileTrigger, using the parent's
 * TileScript when none is assigned, and logs an error if there is none.
 */
using UnityEngine;

public class TileTrigger : MonoBehaviour
{
    public TileScript tileScript;

    void Start ()
    {
        if (tileScript == null)
        {
            tileScript = transform.parent.GetComponent<TileScript>();
        }
	}

    public void OnTriggerEnter(Collider other)
    {
        if (tileScript != null)
        {
            tileScript.OnTileTrigger();
        }
        else
        {
            Debug.LogError("No Tile Script!!", this);
        }
    }
}
