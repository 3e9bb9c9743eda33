/*
 * Platform that stays put until the player stands on it or enters its trigger. From then on it
 * moves at a constant velocity of moveSpeedX and moveSpeedY every physics step and never stops.
 */
using UnityEngine;

public class SuddenMove : MonoBehaviour {

	public float moveSpeedX = 4;
	public float moveSpeedY;
	private bool steppedOn;
	private Transform playerGroundCheck;

	void Awake() {
		playerGroundCheck = GameObject.FindGameObjectWithTag("Player").transform.FindChild("GroundCheck");
	}

	void Start () {
	}
	
	void FixedUpdate () {
		if(steppedOn) {
			rigidbody2D.velocity = new Vector2(moveSpeedX, moveSpeedY);
		} else if(collider2D.OverlapPoint(playerGroundCheck.position)){
			steppedOn = true;
			rigidbody2D.velocity = new Vector2(moveSpeedX, moveSpeedY);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "Player") {
			steppedOn = true;
		}
	}
}
