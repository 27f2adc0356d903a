/// <summary>
/// Receiver of the gestures that TouchEvents forwards, once registered with RegisterInputReceiver.
/// </summary>
public interface ITouchEvents
{
	void OnTouchStart( Gesture pGesture );
	
	void OnSimpleTap( Gesture pGesture );
	
	void OnLongTapStart( Gesture pGesture );
	void OnLongTap( Gesture pGesture );
	void OnLongTapEnd( Gesture pGesture );
	
	void OnDragStart( Gesture pGesture );
	void OnDrag( Gesture pGesture );
	void OnDragEnd( Gesture pGesture );
	
	void OnSwipeStart( Gesture pGesture );
	void OnSwipe( Gesture pGesture );
	void OnSwipeEnd( Gesture pGesture );
}
