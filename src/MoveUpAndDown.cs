/*
 * Moves a 2D body up and down between the sibling transforms boundsUpper and boundsLower, found
 * under the parent in Awake. The sign of moveSpeed holds the direction and flips once the body
 * passes a bound.
 */
using UnityEngine;

public class MoveUpAndDown : MonoBehaviour
{
	private Transform boundsUpper;
	private Transform boundsLower;
	public float moveSpeed = 2;
	public bool startMovingUp = true;

	void Awake() {
		boundsUpper = transform.parent.FindChild("boundsUpper");		
		boundsLower = transform.parent.FindChild("boundsLower");		
	}

	void Start () {
		if(!startMovingUp) {
			moveSpeed *= -1;
		}
		rigidbody2D.velocity = new Vector2(0, moveSpeed);
	}
	
	void FixedUpdate () {
		// Velocity is set on every physics step, so a collision cannot stall the body. A speed of
		// zero keeps it still.
		if(moveSpeed > 0) {
			if (transform.position.y > boundsUpper.position.y) {
				moveSpeed *= -1;
				rigidbody2D.velocity = new Vector2(0, moveSpeed);
			} else {
				rigidbody2D.velocity = new Vector2(0, moveSpeed);
			}
		} else if (moveSpeed < 0) {
			if (transform.position.y < boundsLower.position.y) {
				moveSpeed *= -1;
				rigidbody2D.velocity = new Vector2(0, moveSpeed);
			} else {
				rigidbody2D.velocity = new Vector2(0, moveSpeed);
			}
		} else {
			rigidbody2D.velocity = new Vector2(0, moveSpeed);
		}
	}
}
