/*
 * Touch-button listener that makes the Player-tagged object jump. On each physics step,
 * FixedUpdate tests whether a circle of groundRadius at the GroundCheck object overlaps the
 * whatIsGround layers. It stores the result in grounded and passes it, with the vertical speed, to
 * the player's Animator. Any press start adds an upward jumpForce only while grounded is true, and
 * release, move, stationary and cancel events do nothing.
 */
using UnityEngine;

public class JumpBtnHandler : BasicTouchListener {
	Animator anim;
	GameObject playerGameObject;
	Rigidbody2D rb;
	bool grounded;
	Transform groundCheck;
	public LayerMask whatIsGround;
	float groundRadius = 0.2f;
	public float jumpForce = 1100f;

	/// <summary>
	/// The lookups run once, so the scene must hold a Player-tagged object with an Animator and a
	/// Rigidbody2D, plus an object named GroundCheck.
	/// </summary>
	void Awake () {
		playerGameObject = GameObject.FindGameObjectWithTag("Player");
		anim = playerGameObject.GetComponent<Animator>();
		rb = playerGameObject.GetComponent<Rigidbody2D>();
		groundCheck = GameObject.Find("GroundCheck").transform;
	}

	void actionDown(){
		if(grounded) {
			// Clears the animator's ground flag at once; the next FixedUpdate overwrites it from
			// the overlap test.
			anim.SetBool("ground", false);
			playerGameObject.rigidbody2D.AddForce(new Vector2(0, jumpForce));
		}
	}

	public override void handleBegan(Touch touch) {
		actionDown();
	}

	public override void handleBegan() {
		actionDown();
	}

	public override void handleEnded(){
	}

	public override void handleMove(Touch touch) {
	}

	public override void handleStationary(Touch touch) {
	}

	public override void handleEnded(Touch touch) {
	}

	public override void handleCanceled(Touch touch) {
	}

	void FixedUpdate () {
		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool("ground", grounded);
		anim.SetFloat("verticalSpeed", rb.velocity.y);
	}
}
