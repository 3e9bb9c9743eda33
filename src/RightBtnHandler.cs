/*
 * Touch-button listener that moves the Player-tagged object right. Begin, move and stationary
 * phases each set the horizontal velocity to plus maxSpeed, keep the vertical velocity, set the
 * animator speed to 1 and turn the sprite to face right. End and cancel set the horizontal
 * velocity and speed to zero. Starting is skipped while PlayerStatusScript reports stunned, but
 * stopping still runs.
 */
using UnityEngine;

public class RightBtnHandler : BasicTouchListener {
	Animator anim;
	GameObject playerGameObject;
	PlayerStatusScript playerStatusScript;
	float maxSpeed = 10f;

	void Awake () {
		playerGameObject = GameObject.FindGameObjectWithTag("Player");
		anim = playerGameObject.GetComponent<Animator>();
		playerStatusScript = playerGameObject.GetComponent<PlayerStatusScript>();
	}

	/// <summary>
	/// In this handler, facing right means a negative x scale, so a positive x such as 1 becomes -1
	/// and a negative x is left as it is.
	/// </summary>
	void scaleCheck(){
		if (playerGameObject.transform.localScale.x > 0) {
			Vector3 flip = playerGameObject.transform.localScale;
			flip.x *= -1;
			playerGameObject.transform.localScale = flip;
		}
	}

	void actionStart(){
		if(playerStatusScript.stunned) {
			return;
		}
		// Direction sign: velocity becomes 1 × 10 = 10, and the animator speed is also 1.
		float move = 1;
		playerGameObject.rigidbody2D.velocity = new Vector2(move * maxSpeed, playerGameObject.rigidbody2D.velocity.y);
		anim.SetFloat("speed", Mathf.Abs(move));		
		scaleCheck();
	}


	void actionEnd(){
		playerGameObject.rigidbody2D.velocity = new Vector2(0, playerGameObject.rigidbody2D.velocity.y);
		anim.SetFloat ("speed", 0);
	}
	
	public override void handleBegan() {
		actionStart();
	}
	
	public override void handleEnded(){
		actionEnd();
	}

	public override void handleBegan(Touch touch) {
		actionStart();
	}
	
	public override void handleMove(Touch touch) {
		actionStart();
	}
	
	public override void handleStationary(Touch touch) {
		actionStart();
	}
	
	public override void handleEnded(Touch touch) {
		actionEnd();
	}
	
	public override void handleCanceled(Touch touch) {
		actionEnd();
	}
}
