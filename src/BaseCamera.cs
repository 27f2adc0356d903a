using UnityEngine;

public class BaseCamera : BaseMonoBehaviour 
{
		//the target to where we wnat to move the camera.

		public Transform targetToFollow;
		public Vector3 offset;//difference of the targetToFollow from the camera and we wnat to be constant.
		public float dampingRate = 40f;//camera movement easing coefficient.



		private void Start()
		{
		}

		//NOTE: Update camera position after all other transformations from other methods is planned.
		//Used often when you are dealing with Transform so that the facing and position of the camera will be correct after all code from others scripts is processed.
		private void LateUpdate()
		{
				if(targetToFollow == null)
				{
						return;
				}
				// X comes from the camera itself, so only y and z track the target. Each frame
				// moves at most deltaTime * dampingRate, e.g. 40 * 0.02 = 0.8 units.
				GetTransform().position = Vector3.MoveTowards(GetTransform().position, new Vector3(transform.position.x, targetToFollow.position.y, targetToFollow.position.z) + offset, Time.deltaTime * dampingRate);
		}
}
