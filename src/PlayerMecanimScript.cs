/*
 * Drives the player's Animator from keys and ground collisions: W and D fire jump and roll
 * triggers, touching ground either lands or spawns a ragdoll, and leaving ground while running
 * starts a fall. Update caches the layer-0 state that the collision callbacks read.
 */
using UnityEngine;

public class PlayerMecanimScript : BaseMonoBehaviour 
{
	public Animator m_animator;
	private int jumpAnimatorState;
	private int rollAnimatorState;
	private int runAnimatorState;
	public AnimatorStateInfo currentAnimatorState;
	// Use this for initialization
	void Start () 
	{
		LoadStates ();
	}

	private void LoadStates()
	{
		if (m_animator == null) {
						m_animator = GetComponent<Animator> ();
				}
		// Full-path hashes are compared with nameHash in Update, and they stay zero until Start
		// runs.
		jumpAnimatorState = Animator.StringToHash("Base Layer.Jump");
		rollAnimatorState = Animator.StringToHash ("Base Layer.Roll");
		runAnimatorState = Animator.StringToHash ("Base Layer.Run");

	}
	// Update is called once per frame
	void Update () 
	{
		currentAnimatorState = m_animator.GetCurrentAnimatorStateInfo (0);
		if (Input.GetKeyDown (KeyCode.W)) 
		{
			m_animator.SetTrigger ("OnJump");
		}
		if (Input.GetKeyDown (KeyCode.D)) 
		{
			m_animator.SetTrigger ("OnRoll");
		}

		if (currentAnimatorState.nameHash == rollAnimatorState) 
		{
						// Clears any OnRoll set while already rolling, so it does not fire again
						// after this transition.
						if (m_animator.IsInTransition (0)) 
			{
				m_animator.ResetTrigger ("OnRoll");
						}
				} 
		else if (currentAnimatorState.nameHash == jumpAnimatorState) 
		{
			if(m_animator.IsInTransition(0))
			{
				m_animator.ResetTrigger("OnJump");
			}
				} 
		else if(currentAnimatorState.nameHash == runAnimatorState)
		{
			m_animator.ResetTrigger("OnLand");
		}
				
	}
	public void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer ("Ground")) 
		{
			// The ray starts 1 unit above the pivot and reaches 0.1 below it, so only ground right
			// under the feet counts as a landing.
			if(Physics.Raycast(GetTransform().position + Vector3.up,Vector3.down ,1.1f))
			{
				m_animator.SetTrigger("OnLand");
				m_animator.ResetTrigger("OnStartFall");
				Debug.Log("On Land");
			}
			else
			{
				Debug.Log("Dead!");
				PoolManager.GetInstance().GetPool("PlayerRagdoll_Pool").Spawn(GetTransform().position,Quaternion.identity);
			}
		}
	}
	public void OnCollisionExit(Collision other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer ("Ground")) 
		{
			// Uses the state cached in the last Update.
			if(currentAnimatorState.nameHash == runAnimatorState)
			{
				Debug.Log("Start Fall");
				m_animator.SetTrigger("OnStartFall");
			}
		}
	}
}
