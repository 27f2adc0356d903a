/*
 * Base for pickups that register with CollectablesManager on Initialize and mark themselves
 * collected when a PlayerScript enters their trigger; one disabled before being collected is
 * reported back to the manager as not collected.
 */
using UnityEngine;

public class BaseCollectable : BaseMonoBehaviour 
{

	protected SpawnPool onCollectFXPool;

	private bool isCollected;

	public virtual void Initialize()
	{
		isCollected = false;

		CollectablesManager.Instance.OnCreateCollectable(this);
	}
	
	void OnDisable()
	{
		if(!isCollected && CollectablesManager.Instance != null)
		{
			CollectablesManager.Instance.OnNotCollected(this);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		PlayerScript player = other.gameObject.GetComponent<PlayerScript>();
		if(player != null)
		{
			OnPlayerEnter(player);
		}
	}
	
	public virtual void OnPlayerEnter(PlayerScript player)
	{
		isCollected = true;
	}

	public virtual void Reset()
	{

	}
}
