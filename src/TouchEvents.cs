/*
 * Relays EasyTouch gestures to registered ITouchEvents receivers. While enabled it subscribes its
 * handlers to the static EasyTouch events. Each handler adds a short line to LogManager, then
 * calls the matching method on every receiver in registration order. Each receiver is registered
 * at most once.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchEvents : MonoBehaviour 
{
	/// <summary>
	/// Null until the first RegisterInputReceiver call; the handlers treat null and empty alike and
	/// return after logging.
	/// </summary>
	private List<ITouchEvents> 		m_touchEventReceivers;
	
	private void OnEnable()
	{
		// Subscribes on each enable, as OnDisable unsubscribes.
		AddTouches();
	}
	
	/// <summary>
	/// Static events keep a reference to this instance, so it unsubscribes when disabled; otherwise
	/// a disabled relay would still receive every gesture.
	/// </summary>
	private void OnDisable()
	{
		RemoveTouches();
	}
	
	/// <summary>
	/// Also unsubscribes on destruction; removing a handler that is not subscribed leaves a C#
	/// event unchanged.
	/// </summary>
	private void OnDestroy()
	{
		RemoveTouches();
	}
	
	public void RegisterInputReceiver( ITouchEvents pReceiver )
	{
		if ( m_touchEventReceivers == null )
		{
			m_touchEventReceivers = new List<ITouchEvents>();
		}
		
		// Duplicate registrations are ignored, so a receiver gets each gesture only once.
		if ( !m_touchEventReceivers.Contains( pReceiver ) )
		{
			m_touchEventReceivers.Add( pReceiver );
		}
	}
	
	/// <summary>
	/// Calling this while already subscribed adds every handler a second time, so each gesture
	/// would be relayed twice.
	/// </summary>
	public void AddTouches()
	{
		EasyTouch.On_TouchStart += OnTouchStart;
		
		EasyTouch.On_SimpleTap += OnSimpleTap;
		
		EasyTouch.On_LongTapStart += OnLongTapStart;
		EasyTouch.On_LongTap += OnLongTap;
		EasyTouch.On_LongTapEnd += OnLongTapEnd;
		
		EasyTouch.On_DragStart += OnDragStart;
		EasyTouch.On_Drag += OnDrag;
		EasyTouch.On_DragEnd += OnDragEnd;
		
		EasyTouch.On_SwipeStart += OnSwipeStart;
		EasyTouch.On_Swipe += OnSwipe;
		EasyTouch.On_SwipeEnd += OnSwipeEnd;
	}
	
	/// <summary>
	/// Must mirror AddTouches exactly; any handler added there but missing here would stay
	/// subscribed.
	/// </summary>
	public void RemoveTouches()
	{
		EasyTouch.On_TouchStart -= OnTouchStart;
		
		EasyTouch.On_SimpleTap -= OnSimpleTap;
		
		EasyTouch.On_LongTapStart -= OnLongTapStart;
		EasyTouch.On_LongTap -= OnLongTap;
		EasyTouch.On_LongTapEnd -= OnLongTapEnd;
		
		EasyTouch.On_DragStart -= OnDragStart;
		EasyTouch.On_Drag -= OnDrag;
		EasyTouch.On_DragEnd -= OnDragEnd;
		
		EasyTouch.On_SwipeStart -= OnSwipeStart;
		EasyTouch.On_Swipe -= OnSwipe;
		EasyTouch.On_SwipeEnd -= OnSwipeEnd;
	}
	
	public void OnTouchStart( Gesture pGesture )
	{
		// The log line is written before the receiver check, so it appears even when no receiver
		// listens; LogManager keeps only the latest three.
		LogManager.GetInstance().AddLog( "On Start" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		// Loops by index over the live list, so a receiver added during dispatch is also called.
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnTouchStart( pGesture );
		}
	}
	
	/// <summary>
	/// Same relay pattern as OnTouchStart: log first, then call every receiver in order.
	/// </summary>
	public void OnSimpleTap( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Simple Tap" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnSimpleTap( pGesture );
		}
	}
	
	/// <summary>
	/// Each long-tap stage goes to the receiver method of the same name.
	/// </summary>
	public void OnLongTapStart( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Long Tap Start" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnLongTapStart( pGesture );
		}
	}
	
	public void OnLongTap( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Long Tap" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnLongTap( pGesture );
		}
	}
	
	public void OnLongTapEnd( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Long Tap End" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnLongTapEnd( pGesture );
		}
	}
	
	public void OnDragStart( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Drag Start" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnDragStart( pGesture );
		}
	}
	
	/// <summary>
	/// Each call adds a log line, so a run of drag updates quickly replaces the three lines
	/// LogManager keeps.
	/// </summary>
	public void OnDrag( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Drag" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnDrag( pGesture );
		}
	}
	
	public void OnDragEnd( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Drag End" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnDragEnd( pGesture );
		}
	}
	
	/// <summary>
	/// The swipe stages follow the same pattern as the drag stages above.
	/// </summary>
	public void OnSwipeStart( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Swipe Start" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnSwipeStart( pGesture );
		}
	}
	
	public void OnSwipe( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Swipe" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnSwipe( pGesture );
		}
	}
	
	public void OnSwipeEnd( Gesture pGesture  )
	{
		LogManager.GetInstance().AddLog( "On Swipe End" );
		
		if ( m_touchEventReceivers == null || m_touchEventReceivers.Count < 1 )
		{
			return;
		}
		
		for ( int i = 0; i < m_touchEventReceivers.Count; i++ )
		{
			m_touchEventReceivers[i].OnSwipeEnd( pGesture );
		}
	}
}
