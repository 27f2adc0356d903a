// Stand-in for the Unity engine, written for this project: the transform hierarchy. Positions
// have no scale or rotation: a world position is the parent's plus the local one.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 m_localPosition;
		internal Quaternion m_rotation = Quaternion.identity;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + m_localPosition; }
			set { m_localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public Quaternion rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				SetParentLocal(value);
				position = world;
				Engine.Refresh(gameObject);
			}
		}

		internal void SetParentLocal(Transform newParent)
		{
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
			}
			m_parent = newParent;
			if (newParent != null)
			{
				newParent.m_children.Add(this);
			}
		}

		public Transform root
		{
			get { return m_parent == null ? this : m_parent.root; }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		// Rotation is stored but not applied to directions or positions.
		public Vector3 forward
		{
			get { return Vector3.forward; }
		}

		public Vector3 up
		{
			get { return Vector3.up; }
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			m_rotation = Quaternion.AngleAxis(angle, axis) * m_rotation;
		}
	}
}
