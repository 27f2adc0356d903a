/*
 * Checks that gestures fed through the harness reach a registered ITouchEvents receiver in the
 * expected order, and that the on-screen log draws matching boxes one frame later. A second test
 * checks that the mecanim player body lands, sets animator flags from keys, and dies when it falls
 * beside a ground-layer wall. The death must leave exactly one pooled ragdoll clone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class TouchTests
{
	/// <summary>
	/// Records each callback's name in call order and ignores the gesture data, so whole sequences
	/// can be compared.
	/// </summary>
	class Receiver : ITouchEvents
	{
		public readonly List<string> m_calls = new List<string>();

		public void OnTouchStart(Gesture pGesture) { m_calls.Add("TouchStart"); }
		public void OnSimpleTap(Gesture pGesture) { m_calls.Add("SimpleTap"); }
		public void OnLongTapStart(Gesture pGesture) { m_calls.Add("LongTapStart"); }
		public void OnLongTap(Gesture pGesture) { m_calls.Add("LongTap"); }
		public void OnLongTapEnd(Gesture pGesture) { m_calls.Add("LongTapEnd"); }
		public void OnDragStart(Gesture pGesture) { m_calls.Add("DragStart"); }
		public void OnDrag(Gesture pGesture) { m_calls.Add("Drag"); }
		public void OnDragEnd(Gesture pGesture) { m_calls.Add("DragEnd"); }
		public void OnSwipeStart(Gesture pGesture) { m_calls.Add("SwipeStart"); }
		public void OnSwipe(Gesture pGesture) { m_calls.Add("Swipe"); }
		public void OnSwipeEnd(Gesture pGesture) { m_calls.Add("SwipeEnd"); }
	}

	[Fact]
	public void GesturesGoToTheReceiversAndTheOnScreenLog()
	{
		Play.Start("LoadedScene");
		Receiver receiver = new Receiver();
		TouchEvents touches = Play.Find<TouchEvents>();
		// The receiver is registered twice and the object is toggled off and on. The exact lists
		// asserted below still allow only one call per event.
		touches.RegisterInputReceiver(receiver);
		touches.RegisterInputReceiver(receiver);
		touches.gameObject.SetActive(false);
		touches.gameObject.SetActive(true);

		Play.Run("touch 100 100");
		Assert.Equal(new[] { "TouchStart", "SimpleTap" }, receiver.m_calls);
		// The log boxes are checked only after a frame has been drawn.
		Play.Run("frames 1");
		Assert.Equal(new[] { "|On Start|", "|On Simple Tap|" }, Logged());

		receiver.m_calls.Clear();
		// A touch held for 1.1 seconds becomes a long tap. Only the first three calls and the last
		// are fixed, so any number of LongTap updates may come in between.
		Play.Run("touch 100 100 1.1");
		Assert.Equal(new[] { "TouchStart", "LongTapStart", "LongTap" }, receiver.m_calls.GetRange(0, 3));
		Assert.Equal("LongTapEnd", receiver.m_calls[receiver.m_calls.Count - 1]);

		receiver.m_calls.Clear();
		// This drag is expected to be read as a drag, while the later one from (100,100) to
		// (300,300) is read as a swipe.
		Play.Run("drag 600 240 700 300");
		Assert.Equal(new[] { "TouchStart", "DragStart", "Drag" }, receiver.m_calls.GetRange(0, 3));
		Assert.Equal("DragEnd", receiver.m_calls[receiver.m_calls.Count - 1]);

		receiver.m_calls.Clear();
		Play.Run("drag 100 100 300 300");
		Assert.Equal(new[] { "TouchStart", "SwipeStart", "Swipe" }, receiver.m_calls.GetRange(0, 3));
		Play.Run("frames 1");
		Assert.Equal(new[] { "|On Swipe|", "|On Swipe|", "|On Swipe End|" }, Logged());
	}

	// The on-screen log's boxes, beside the debug screen's buttons.
	static List<string> Logged()
	{
		// Log boxes are told apart from buttons by their leading bar character.
		return new List<string>(Host.Drawn).FindAll(control => control.StartsWith("|"));
	}

	[Fact]
	public void TheMecanimBodyLandsTakesKeysAndSpawnsTheRagdollOnACrash()
	{
		Play.Start("LoadedScene");
		PlayerMecanimScript body = Play.Find<PlayerMecanimScript>();
		// Waiting a second gives the body time to fall and land.
		Play.Run("wait 1");
		Assert.True(body.m_animator.GetBool("OnLand"));
		Assert.Contains("On Land", Play.Log);

		Play.Run("key W");
		Play.Run("key D");
		Assert.True(body.m_animator.GetBool("OnJump"));
		Assert.True(body.m_animator.GetBool("OnRoll"));

		// Falling past a wall on the ground layer: the contact is not under the feet.
		body.transform.position = new Vector3(0, 5, 0);
		// The wall's box spans x from -1.45 to -0.45 and y from 0 to 10. At height 5, its side
		// lies beside the body rather than under its feet.
		GameObject wall = new GameObject("Wall");
		wall.layer = LayerMask.NameToLayer("Ground");
		wall.transform.position = new Vector3(-0.95f, 5, 0);
		wall.AddComponent<BoxCollider>().size = new Vector3(1, 10, 1);
		Play.Run("frames 2");
		Assert.Contains("Dead!", Play.Log);
		// Exactly one ragdoll clone is expected under the pool, so a single crash spawns only one.
		Assert.Single(PoolManager.GetInstance().GetPool("PlayerRagdoll_Pool").GetComponentsInChildren<Transform>(), t => t.name == "PlayerRagdoll(Clone)");
	}
}
