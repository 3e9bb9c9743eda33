/*
 * Patrols a 2D body left and right between the sibling transforms boundsRight and boundsLeft,
 * found under the parent in Awake. The sign of moveSpeed holds the current direction and flips
 * once the body passes a bound.
 */
using UnityEngine;

public class MoveLeftRightTransforms : MonoBehaviour {
	private Transform boundsRight;
	private Transform boundsLeft;
	public float moveSpeed = 4;
	public bool startMovingRight = true;

	void Awake() {
		boundsRight = transform.parent.FindChild("boundsRight");		
		boundsLeft = transform.parent.FindChild("boundsLeft");		
	}

	void Start () {
		if(!startMovingRight) {
			moveSpeed *= -1;
		}
		rigidbody2D.velocity = new Vector2(moveSpeed, 0);
	}
	
	void FixedUpdate () {
		// Velocity is rewritten every physics step, so a collision cannot leave the body stopped.
		// A speed of zero simply holds it still.
		if(moveSpeed > 0) {
			if (transform.position.x > boundsRight.position.x) {
				moveSpeed *= -1;
				rigidbody2D.velocity = new Vector2(moveSpeed, 0);
			} else {
				rigidbody2D.velocity = new Vector2(moveSpeed, 0);
			}
		} else if (moveSpeed < 0) {
			if (transform.position.x < boundsLeft.position.x) {
				moveSpeed *= -1;
				rigidbody2D.velocity = new Vector2(moveSpeed, 0);
			} else {
				rigidbody2D.velocity = new Vector2(moveSpeed, 0);
			}
		} else {
			rigidbody2D.velocity = new Vector2(moveSpeed, 0);
		}
	}
}
