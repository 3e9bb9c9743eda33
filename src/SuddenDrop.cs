/*
 * Platform that falls after being stood on. While kinematic, it waits until the player's
 * GroundCheck point overlaps its collider or the player enters its trigger, counts dropDelay
 * seconds, then becomes dynamic. Once it is below its start height with zero vertical velocity, it
 * turns kinematic again and is marked done, so it drops only once.
 */
using UnityEngine;

public class SuddenDrop : MonoBehaviour {
	private float idleTime;
	public float dropDelay = 1.0f;
	private bool steppedOn;
	private Transform playerGroundCheck;
	private bool done;
	private float sy;

	void Awake() {
		playerGroundCheck = GameObject.FindGameObjectWithTag("Player").transform.FindChild("GroundCheck");
	}

	void Start () {
		sy = transform.position.y;
	}
	
	void FixedUpdate () {
		if(rigidbody2D.isKinematic) {
			if(!done && steppedOn) {
				if(idleTime > dropDelay) {
					rigidbody2D.isKinematic = false;
				} else {
					// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the delay
					// counts physics time.
					idleTime += Time.deltaTime;
				}
			}	else if(collider2D.OverlapPoint(playerGroundCheck.position)){
				steppedOn = true;
			}
		} else {
			if(transform.position.y < sy) {
				if(rigidbody2D.velocity.y == 0) {
					rigidbody2D.isKinematic = true;
					done = true;
				}
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "Player") {
			steppedOn = true;
		}
	}
}
