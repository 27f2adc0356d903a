/*
 * Drives an auto-running character through its Rigidbody: FixedUpdate pushes it forward or along a
 * slowing dash, applies jumps queued by input, adds its own gravity unless dashing, and raycasts
 * down to detect landing and falling. Touch input comes from EasyTouch events registered while
 * enabled: a touch on the left half jumps and holding it lowers gravity, a touch on the right half
 * dashes. Update shows the run trail only while grounded and eases gravity back once the touch is
 * released. Kill plays a death trigger, drops input and notifies GameManager, which is told again
 * one second later.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class PlayerScript : BaseMonoBehaviour 
{
	public Animator m_animator;


	public float m_forwardSpeed;
	public float m_dashSpeed = 15f;
	/// <summary>
	/// Set to m_dashSpeed when a dash starts and lowered by m_dashResistenceSpeed per second in
	/// Dash until it reaches m_forwardSpeed.
	/// </summary>
	public float m_curDashSpeed;
	public float m_dashResistenceSpeed = 25f;
	public float m_jumpForce;
	public float m_gravity;
	/// <summary>
	/// Start-time gravity, the value Update eases back to; m_gravityHolding is that divided by 2.5,
	/// the target while the jump side is held, e.g. 50 gives 20.
	/// </summary>
	private float m_originalGravity;
	private float m_gravityHolding;
	
	/// <summary>
	/// Per-axis cap on the velocity change MoveForward and Dash apply in one physics step.
	/// </summary>
	public float m_maxVelocityChange = 10.0f;

	public bool canDash;
	/// <summary>
	/// Set by OnJumpButton and consumed in the next FixedUpdate, so the jump's velocity is set
	/// during the physics step.
	/// </summary>
	public bool doJump;
	public bool isDashing;
	public bool isGrounded;
	public bool isAlive;
	public bool isPressingJump;
	public ParticleSystem runTrailParticleFX;
	
	
	/// <summary>
	/// Snapshot of the tunable movement values taken in Start; ChangeVelocity reads forwardSpeed
	/// from it.
	/// </summary>
	public class PlayerAtt
	{
		public float forwardSpeed;			
		public float dashSpeed;
		public float dashResistenceSpeed;
		public float jumpForce;
		public float gravity;
		public float maxVelocityChange;
	}
	
	/// <summary>
	/// Jumps since the last landing; CanJump allows a press while it is 0 or 1, OnLand resets it,
	/// and a dash lowers it by one.
	/// </summary>
	private int jumpCount;
	
	private int jumpStateHash;
	private int fallStateHash;
	private int runStateHash;
	private int dashStateHash;
	private int deathStateHash;
	private AnimatorStateInfo currentAnimatorState;
	
	private SpawnPool onJumpFXPool;
	private SpawnPool onLandFXPool;
	private SpawnPool onDashFXPool;
	
	private PlayerAtt playerOriginals;
	
	// Use this for initialization
	void Start () 
	{

		// Taken before anything scales speed, so it holds the Inspector values; ChangeVelocity
		// called before Start would dereference a null snapshot.
		LoadOriginals();
		
		
		isAlive = true;	
		m_originalGravity = m_gravity;
		m_gravityHolding = m_gravity / 2.5f;
		m_animator = GetComponent<Animator>();	
		
		// Hashed once so Update can compare against nameHash without hashing strings every frame.
		runStateHash = Animator.StringToHash("Penelope.Run");
		jumpStateHash = Animator.StringToHash("Penelope.Jump");
		fallStateHash = Animator.StringToHash("Penelope.Fall");
		dashStateHash = Animator.StringToHash("Penelope.Dash");
		deathStateHash = Animator.StringToHash("Penelope.Lose");
		
		onJumpFXPool = PoolManager.GetInstance().GetPool("OnJumpFX_Pool");
		onLandFXPool = PoolManager.GetInstance().GetPool("OnLandFX_Pool");
		onDashFXPool = PoolManager.GetInstance().GetPool("OnDashFX_Pool");
		
	}
	
	//can restore original values
	private void LoadOriginals()
	{
		playerOriginals = new PlayerAtt();
		playerOriginals.forwardSpeed = m_forwardSpeed;
		playerOriginals.dashSpeed = m_dashSpeed;
		playerOriginals.dashResistenceSpeed = m_dashResistenceSpeed;
		playerOriginals.jumpForce = m_jumpForce;
		playerOriginals.gravity = m_gravity;
		playerOriginals.maxVelocityChange = m_maxVelocityChange;
	}
	
	public void ChangeVelocity(float fSpeed)
	{
		// Scales the stored original, not the current speed, so calls do not compound: original 8
		// with fSpeed 1.5 gives 12, and a later 1 restores 8.
		m_forwardSpeed = playerOriginals.forwardSpeed * fSpeed;
	}
	

	

	void OnEnable()
	{
		RegisterInputs();
		
	}
	void OnDisable()
	{

		UnRegisterInputs();
	}

	// Update is called once per frame
	void Update () 
	{

		// Read before the isAlive check, so the state stays current during the death animation.
		currentAnimatorState = m_animator.
			 		GetCurrentAnimatorStateInfo(0);

		if( !isAlive) return;

		// On each frame in the fall state while the animator's isGrounded bool is true, OnLand is
		// set again, in addition to the one OnLand() sets on landing.
		if(currentAnimatorState.nameHash == fallStateHash)
		{
			if(m_animator.GetBool("isGrounded") )
			{
				SetTrigger("OnLand");
			}
		}

		if(!isPressingJump)
		{			
			// With factor 5 per second, at 60 fps each frame closes about 8% of the gap to the
			// original gravity.
			m_gravity = Mathf.Lerp(m_gravity,m_originalGravity,Time.deltaTime * 5);
		}

		if(isGrounded)
		{
			runTrailParticleFX.enableEmission = true;
		}
		else
		{
			runTrailParticleFX.enableEmission = false;
		}


	}
	
	void FixedUpdate()
	{
		// Only movement and jumps stop on death; gravity and ground checks keep running, and Kill
		// clears isDashing so gravity applies.
		if(isAlive)
		{
			if(!isDashing)
			{
				MoveForward();
			}
			else
			{
				Dash();
			}
			
			if(doJump)
			{
				Jump();
				// Cleared after use so one press gives exactly one jump.
				doJump = false;
			}
		}
		
		if(!isDashing)
		{
			ApplyGravity();
		}
		
		
		CheckIsGrounded();
		
	}

	public void CheckIsGrounded()
	{
		
		RaycastHit hitInfo;
		
		// The ray starts one unit above the pivot and reaches 1.1 down, so ground up to 0.1 below
		// the pivot counts; the layer mask argument limits which colliders are hit.
		if(Physics.Raycast(GetTransform().position + GetTransform().up,-GetTransform().up,out hitInfo,1.1f,256)) 
		{
			// OnLand runs only on the air-to-ground transition, so landing effects fire once per
			// landing.
			if(!isGrounded)
				OnLand(hitInfo.point);
			
			isGrounded = true; 
			canDash = true;

			return;
		}
		else
		{
			// On leaving the ground the animator switches to falling, and OnFall is cleared a
			// frame later so the trigger is not left pending.
			if(isGrounded)
			{
				SetTrigger("OnFall");
				m_animator.SetBool("isGrounded",false);
				StartCoroutine(ResetTriggerNextFrame("OnFall"));
			}
			
			isGrounded = false; 
			return;
		}
		
	}
	
	public void Kill()
	{		
		// Repeated kills return here, so OnDeath and its GameManager calls happen once.
		if(!isAlive) return;
		
		isAlive = false;
		isDashing = false;

		SetTrigger("OnDeathDefault");
		GetRigidbody().velocity = Vector3.zero;
		m_animator.SetBool("isDead",true);
		
		OnDeath();
		
	}

	public void Kill(BaseObstacle obstacle)
	{		
		if(!isAlive) return;
		
		isAlive = false;
		isDashing = false;

		GetRigidbody().velocity = Vector3.zero;

		// The obstacle type picks the death trigger; a type outside these cases sets none and only
		// the isDead bool is set.
		switch (obstacle.GetObstacleType ())
		{
				case BaseObstacle.OBSTACLE_TYPE.DEFAULT:
						SetTrigger ("OnDeathDefault");
						break;
				case BaseObstacle.OBSTACLE_TYPE.LEAVES:
						SetTrigger ("OnDeathLeaves");
						break;
				case BaseObstacle.OBSTACLE_TYPE.HONEY_COMB:
						SetTrigger ("OnDeathHoneyComb");
						break;
				case BaseObstacle.OBSTACLE_TYPE.HOLE:
						SetTrigger ("OnDeathFall");
						break;
				case BaseObstacle.OBSTACLE_TYPE.BORDER:
						SetTrigger ("OnDeathHitBorder");
						break;
				default:
						break;
		}



		m_animator.SetBool ("isDead", true);
		
		OnDeath();
		
	}
	
	public void OnDeath()
	{
		
		GameManager.Instance.OnPlayerDeath();
		
		UnRegisterInputs();
		
		// GameManager hears OnPlayerDeath now and OnPlayerFinishDeath one second later through the
		// string-named Invoke.
		Invoke("OnPlayerFinishDeath" , 1);
		
	}
	
	public void OnPlayerFinishDeath()
	{
		GameManager.Instance.OnPlayerFinishDeath();
		
	}

	public IEnumerator SetTriggerNextFrame(string sTriggerName)
	{
		yield return null;

		SetTrigger(sTriggerName);
		
	}
	
	public void SetTrigger (string sTriggerName)
	{
		m_animator.SetTrigger(sTriggerName);
	}
	
	public void SetBool (string sName, bool bState)
	{
		m_animator.SetBool(sName,bState);
	}
	
	/// <summary>
	/// Waits one frame so the animator can act on the trigger, then clears it and refreshes the
	/// cached state.
	/// </summary>
	public IEnumerator ResetTriggerNextFrame(string sTriggerName)
	{
		yield return null;
		
		m_animator.ResetTrigger(sTriggerName);

		currentAnimatorState = m_animator.
			 		GetCurrentAnimatorStateInfo(0);
	}
	
	/// <summary>
	/// Same steering as MoveForward but at m_curDashSpeed, which drops every step: dash 15,
	/// resistance 25 and a 0.02 step lose 0.5 per step, so slowing to a forward speed of 8 takes 14
	/// steps.
	/// </summary>
	void Dash()
	{
		
		canDash = false;
		
		// Calculate how fast we should be moving
		Vector3 targetVelocity = Vector3.forward;
		targetVelocity = GetTransform().TransformDirection(targetVelocity);
		targetVelocity *= m_curDashSpeed;
		
		// Apply a force that attempts to reach our target velocity
		Vector3 velocity = targetVelocity - GetRigidbody().velocity;
		velocity.x = Mathf.Clamp(velocity.x, -m_maxVelocityChange, m_maxVelocityChange);
		velocity.z = Mathf.Clamp(velocity.z, -m_maxVelocityChange, m_maxVelocityChange);
		velocity.y = 0;
		GetRigidbody().AddForce(velocity, ForceMode.VelocityChange);
		
		
		m_curDashSpeed -= Time.deltaTime * m_dashResistenceSpeed;
		
		// The dash ends once it has slowed to running speed, and FixedUpdate goes back to
		// MoveForward.
		if(m_curDashSpeed <= m_forwardSpeed)
		{
			isDashing = false;
			SetTrigger("OnFinishDash");
		}
	}

	void MoveForward()
	{
		
		// Calculate how fast we should be moving
		Vector3 targetVelocity = Vector3.forward;
		targetVelocity = GetTransform().TransformDirection(targetVelocity);
		targetVelocity *= m_forwardSpeed;
		
		// Apply a force that attempts to reach our target velocity
		Vector3 velocity = targetVelocity - GetRigidbody().velocity;
		velocity.x = Mathf.Clamp(velocity.x, -m_maxVelocityChange, m_maxVelocityChange);
		velocity.z = Mathf.Clamp(velocity.z, -m_maxVelocityChange, m_maxVelocityChange);
		velocity.y = 0;
		GetRigidbody().AddForce(velocity, ForceMode.VelocityChange);
	}
	
	
	void Jump()
	{
		//fix heigth of the jump when player is jumping while falling
		GetRigidbody().velocity = new Vector3(0, 0, GetRigidbody().velocity.z);
		SetTrigger("OnJump");
		
		// A jump during a dash gets 70% of the force: jump force 10 gives vertical speed 7.
		float jumpModifier = m_jumpForce;
		if(isDashing)
		{
			jumpModifier *= 0.7f;
		}
		
		GetRigidbody().velocity = new Vector3(GetRigidbody().velocity.x, jumpModifier, GetRigidbody().velocity.z);
	}

	public void ApplyGravity()
	{

		// Multiplying by mass makes the acceleration equal m_gravity whatever the body's mass.
		GetRigidbody().AddForce(new Vector3 (0, -m_gravity * rigidbody.mass, 0));	
	}
	
	private void OnLand(Vector3 pPoint)
	{
		canDash = true;
		//reset jump count
		SetJumpCount(0);
		SetTrigger("OnLand");
		m_animator.SetBool("isGrounded",true);
		
		StartCoroutine(ResetTriggerNextFrame("OnLand"));

		onLandFXPool.Spawn<ParticlePoolObject>(pPoint,Quaternion.identity);
	}
	
	/// <summary>
	/// The count rises when the press happens, but the velocity is set in the next FixedUpdate via
	/// doJump.
	/// </summary>
	public void OnJumpButton()
	{	if(CanJump())
		{
			AudioManager.Instance.Play2dSound("Player_Jump","Player_Jump");
			onJumpFXPool.Spawn<ParticlePoolObject>(GetTransform().position,Quaternion.identity);
			doJump = true;
			SetJumpCount(jumpCount + 1);
			SetTrigger("OnJump");
		}
	}
	
	public void OnDashButton()
	{
		// Needs a landing since the last dash and no dash in progress; lowering jumpCount means a
		// dash after a double jump allows one more jump.
		if(CanDash() && !isDashing)
		{
			AudioManager.Instance.Play2dSound("Player_Dash","Player_Dash");
			//kill all vertical velocity
			GetRigidbody().velocity = new Vector3(GetRigidbody().velocity.x, 0, GetRigidbody().velocity.z);
			
			SetTrigger("OnDash");
			SetJumpCount(jumpCount - 1);
			
			isDashing = true;
			
			onDashFXPool.Spawn<ParticlePoolObject>(GetTransform().position + Vector3.up,Quaternion.Euler(0,180,0));
			
			m_curDashSpeed = m_dashSpeed;
		}
		
	}
	
	
	public void SetJumpCount(int iAmount)
	{
		// Clamping at zero keeps a dash with no jumps used from banking an extra jump.
		jumpCount = iAmount;
		//safetys
		if(jumpCount < 0)
			jumpCount = 0;
		

	}
	
	public bool CanJump()
	{
		// Grounding is not checked, so two jumps are allowed between landings, counting the first
		// one from the ground.
		if(jumpCount > 1) return false;
		
		return true;
	}
	
	public bool CanDash()
	{
		return canDash;
	}


	public void RegisterInputs()
	{
		// Removal passes new delegates too; delegates compare equal by target and method, so each
		// handler added here is the one removed.
		EasyTouch.On_SimpleTap += new EasyTouch.SimpleTapHandler(OnSimpleTap);
		EasyTouch.On_TouchStart += new EasyTouch.TouchStartHandler(OnTouchStart);
		EasyTouch.On_TouchDown += new EasyTouch.TouchDownHandler(OnTouchDown);
		EasyTouch.On_TouchUp += new EasyTouch.TouchUpHandler(OnTouchUp);
		
	}

	public void UnRegisterInputs()
	{
		EasyTouch.On_SimpleTap -= new EasyTouch.SimpleTapHandler(OnSimpleTap);
		EasyTouch.On_TouchStart -= new EasyTouch.TouchStartHandler(OnTouchStart);
		EasyTouch.On_TouchDown -= new EasyTouch.TouchDownHandler(OnTouchDown);
		EasyTouch.On_TouchUp -= new EasyTouch.TouchUpHandler(OnTouchUp);
	}


	public void OnSimpleTap(Gesture pGesture)
	{
	}


	public void OnTouchStart(Gesture pGesture)
	{
		// Touches in the top 15% of the screen are ignored, and the rest split at the midpoint: on
		// 1920x1080, y 950 (above 918) does nothing, while y 500 at x 700 jumps.
		float fHalfScreen = Screen.width/2f;
		float  fTouchHeightLimit = Screen.height * .85f;
		if(pGesture.position.y > fTouchHeightLimit) return;

		if(pGesture.position.x <= fHalfScreen)
		{
			isPressingJump = true;
			OnJumpButton();	
		}	
		else
		{
			OnDashButton();
		}

			
	}

	public void OnTouchDown(Gesture pGesture)
	{
		float fHalfScreen = Screen.width/2f;
		if(pGesture.position.x <= fHalfScreen)
		{
			// Each call for a left-half touch pulls gravity toward the holding value at factor 15
			// per second, so a held jump floats; Update eases gravity back after isPressingJump
			// clears.
			m_gravity = Mathf.Lerp(m_gravity,m_gravityHolding,Time.deltaTime * 15);
		}	

	}

	public void OnTouchUp(Gesture pGesture)
	{
		// Any lifted touch clears the flag, right-side ones included.
		isPressingJump = false;

	}
}
