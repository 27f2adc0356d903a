/*
 * Keeps a static reference to the most recently awakened instance and lets callers halt every
 * listed parallax object at once through StopParallaxes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParallaxManager : MonoBehaviour
{
    static ParallaxManager instance;
    public static ParallaxManager Instance
    {
        get
        {
            return instance;
        }
    }

    public List<ParallaxObject> parallaxObjects;

    private void Awake()
    {
        instance = this;
    }

    public void StopParallaxes()
    {
        for (int i = 0; i < parallaxObjects.Count; ++i)
        {
            parallaxObjects[i].Stop();
        }
    }
}
