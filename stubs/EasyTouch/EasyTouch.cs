// Stand-in for EasyTouch, the gesture library, written for this project: a small replacement that
// reads the pointer each frame and raises the gesture events. A press that began on a collider
// (a ray along +z through the pointer, one world unit a pixel) drags; elsewhere it swipes.
using System;
using UnityEngine;

public class Gesture
{
	/// <summary>
	/// Only the position is carried here. EasyTouch's own Gesture also holds the finger, the
	/// movement since the last frame and the picked object.
	/// </summary>
	public Vector2 position;
}

public class EasyTouch : MonoBehaviour
{
	public delegate void SimpleTapHandler(Gesture gesture);
	public delegate void TouchStartHandler(Gesture gesture);
	public delegate void TouchDownHandler(Gesture gesture);
	public delegate void TouchUpHandler(Gesture gesture);

	public static event SimpleTapHandler On_SimpleTap;
	public static event TouchStartHandler On_TouchStart;
	public static event TouchDownHandler On_TouchDown;
	public static event TouchUpHandler On_TouchUp;
	public static event Action<Gesture> On_LongTapStart;
	public static event Action<Gesture> On_LongTap;
	public static event Action<Gesture> On_LongTapEnd;
	public static event Action<Gesture> On_DragStart;
	public static event Action<Gesture> On_Drag;
	public static event Action<Gesture> On_DragEnd;
	public static event Action<Gesture> On_SwipeStart;
	public static event Action<Gesture> On_Swipe;
	public static event Action<Gesture> On_SwipeEnd;

	public float longTapTime = 1.0f;
	public float moveThreshold = 10.0f;

	private bool m_down;
	private Vector2 m_start;
	private float m_heldTime;
	private bool m_moved;
	private bool m_longTap;
	private bool m_onCollider;

	void Update()
	{
		Gesture gesture = new Gesture();
		gesture.position = Input.mousePosition;
		// Only the left mouse button is read, so one pointer is tracked. EasyTouch itself handles
		// several touches and two-finger gestures.
		bool down = Input.GetMouseButton(0);
		if (down && !m_down)
		{
			m_down = true;
			m_start = gesture.position;
			m_heldTime = 0;
			m_moved = false;
			m_longTap = false;
			RaycastHit hit;
			m_onCollider = Physics.Raycast(new Vector3(m_start.x, m_start.y, -1000), Vector3.forward, out hit, 2000, -1);
			On_TouchStart?.Invoke(gesture);
		}
		else if (down)
		{
			On_TouchDown?.Invoke(gesture);
			m_heldTime += Time.deltaTime;
			float dx = gesture.position.x - m_start.x, dy = gesture.position.y - m_start.y;
			if (m_moved)
			{
				(m_onCollider ? On_Drag : On_Swipe)?.Invoke(gesture);
			}
			else if (dx * dx + dy * dy > moveThreshold * moveThreshold && !m_longTap)
			{
				m_moved = true;
				(m_onCollider ? On_DragStart : On_SwipeStart)?.Invoke(gesture);
			}
			else if (m_longTap)
			{
				On_LongTap?.Invoke(gesture);
			}
			else if (m_heldTime >= longTapTime)
			{
				m_longTap = true;
				On_LongTapStart?.Invoke(gesture);
			}
		}
		else if (m_down)
		{
			m_down = false;
			On_TouchUp?.Invoke(gesture);
			if (m_moved)
			{
				(m_onCollider ? On_DragEnd : On_SwipeEnd)?.Invoke(gesture);
			}
			else if (m_longTap)
			{
				On_LongTapEnd?.Invoke(gesture);
			}
			else
			{
				On_SimpleTap?.Invoke(gesture);
			}
		}
	}
}
