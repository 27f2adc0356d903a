using UnityEngine;

public class BaseObstacle : BaseMonoBehaviour 
{
		public enum OBSTACLE_TYPE
		{
				DEFAULT = 0,
				HONEY_COMB,
				LEAVES,
				HOLE,
				BORDER,
		}

		//Holds the type of the obstacle
		protected OBSTACLE_TYPE obstacleType;

		//NOTE: Called when a player enters the obstacle's trigger.
		private void OnTriggerEnter(Collider other)
		{
				// Only a PlayerScript on the collider's own game object counts; one on a parent is
				// not found.
				PlayerScript player = other.gameObject.GetComponent<PlayerScript>();
				if(player != null)
				{
						OnPlayerEnter(player);
				}
		}

		//Extending classes should implement this method for their individual tasks.
		public virtual void OnPlayerEnter(PlayerScript player)
		{
		}

		//Resets the obstacles to their defaults states.
		public virtual void Reset()
		{
		}

		public OBSTACLE_TYPE GetObstacleType()
		{
				// Returns DEFAULT unless a subclass assigns obstacleType.
				return obstacleType;
		}
	
}
