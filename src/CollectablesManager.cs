/*
 * Tracks the collectables currently in play: each is added when created and removed when collected
 * or missed, and a collect also adds 10 points through ScoreManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectablesManager : MonoBehaviour 
{
	private static CollectablesManager instance;
	
	public static CollectablesManager Instance 
	{ 
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(CollectablesManager)) as CollectablesManager;
			}
			return instance; 
		}
		set
		{
			instance = value;
		}
	}
	
	public List<BaseCollectable> 	collectablesEnable = new List<BaseCollectable>();
	public int 						curCollectableIndex;
	private void Awake()
	{
		instance = this;
		curCollectableIndex = 0;
	}

	
	public void OnCreateCollectable(BaseCollectable collectable)
	{
		collectablesEnable.Add(collectable);
	}
	
	public void OnCollect(BaseCollectable collectable)
	{
		// Scoring depends only on the list being non-empty, not on whether this collectable was
		// actually in it.
		if(collectablesEnable != null && collectablesEnable.Count > 0 )
		{
			collectablesEnable.Remove(collectable);
			ScoreManager.Instance.AddScore(10);
		}
		
		
	}
	
	public void OnNotCollected(BaseCollectable collectable)
	{
		collectablesEnable.Remove(collectable);
	}
}
