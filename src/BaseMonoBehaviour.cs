using UnityEngine;

public class BaseMonoBehaviour : MonoBehaviour {

		//NOTE: From this class we can access Mono properties for a Game Object without calling
		//the GetComponent which is an expensive call.
		//For instance once we get transform property from this class we can access transform from it
		//and that gurantees that we will go to cache to get the property faster.

		//NOTE: Here are the Unity's property names that were cached.
		private Transform m_transform;
		private GameObject m_gameObject;
		private Rigidbody m_rigidbody;
		private Collider m_collider;
		private Animation m_animation;
		protected Material m_material;

		//renderer property that we wnat to cache here.
		private Renderer m_renderer;

		//Called when the Game Object is started.
		public virtual void Awake()
		{
				// Overrides of Awake must call this base, or every cache starts empty and only the
				// getters that re-fetch recover.
				m_transform = transform;
				m_gameObject = gameObject;
				m_rigidbody = rigidbody;
				m_collider = collider;
				m_animation = animation;
				m_renderer = renderer;

				if(m_renderer != null)
				{
						// Reading material gives this object its own material instance, so edits
						// here leave the shared material alone.
						m_material = m_renderer.material;
				}

		}

		//Returns the cached reference.
		//NOTE: This doesn't need the getter, but if for some reason that the cached reference is missing 
		//then it will the proper functions and set the reference.

		public Transform GetTransform()
		{
				if(m_transform == null)
				{
						m_transform = transform;
				}

				return m_transform;
		}

		//Returns the cached game object reference
		public GameObject GetGameObject()
		{
				if(m_gameObject == null)
				{
						m_gameObject = gameObject;
				}

				return m_gameObject;
		}

		//NOTE: To be used to get the Rigidbody.
		public Rigidbody GetRigidbody()
		{
				if(m_rigidbody == null)
				{
						m_rigidbody = rigidbody;
				}

				return m_rigidbody;
		}

		//NOTE: Get the Unity's cached reference to collider.
		public Collider GetCollider()
		{
				// This getter and GetAnimation never re-fetch, so they return null if the
				// component was absent when Awake ran.
				return m_collider;
		}

		public Animation GetAnimation()
		{
				return m_animation;
		}


		//NOTE: Get the Unity's cached renderer.
		public Renderer GetRenderer()
		{
				// The fallback also searches children, while Awake took only this object's own
				// renderer.
				if(m_renderer == null)
				{
						//GetComponentInChildren searches this game object and its children
						//and gets the first renderer component found.
						m_renderer = GetComponentInChildren<Renderer>();
				}

				return m_renderer;
		}

		//Get the Unity's cached reference of the material
		public virtual Material GetMaterial()
		{
				if(m_material == null)
				{
						m_material = renderer.material;
				}

				return m_material;
		}
}
