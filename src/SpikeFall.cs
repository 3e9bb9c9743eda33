/*
 * Drives a spike enemy through a cycle: wait, fall under physics, rest after landing, rise to its
 * start height, then wait again. spikeState picks the step, idleTime times each wait, and
 * EnemyScript's start y marks home.
 */
using UnityEngine;

public class SpikeFall : MonoBehaviour {
	private EnemyScript enemy;
	CircleCollider2D circleCollider;
	private SpikeState spikeState;

	private float idleTime = 0f;
	public float initialDelay = 0.5f;
	public float fireDelay = 0.5f;
	public float returnSpeed = 4f;

	public bool debug = false;

	// Use this for initialization
	void Awake () {
		enemy = gameObject.GetComponent<EnemyScript>();
		circleCollider = gameObject.GetComponent<CircleCollider2D>();
	}
	
	// Use this for initialization
	void Start () {

	}

	void returnToHome() {
		rigidbody2D.isKinematic = true; // no gravity while returning; movement comes from the velocity set below.
		circleCollider.isTrigger = true; // go through walls
	}
	
	void FixedUpdate () {

		if (enemy.isDead()) { return; }
		
		
		switch(spikeState) {
		case SpikeState.INITIAL_PRE_FALLING:
			// Waits add Time.deltaTime once per fixed step, so with initialDelay 0.5 the spike
			// first drops after just over half a second.
			if (idleTime > initialDelay) {
				spikeState = SpikeState.FALLING;
				// Giving the body back to physics with a solid collider lets gravity pull it down
				// until it lands.
				rigidbody2D.isKinematic = false;
				circleCollider.isTrigger = false;
			} else {
				idleTime += Time.deltaTime;
			}

			break;
		case SpikeState.PRE_FALLING:
			if (idleTime > fireDelay) {
				spikeState = SpikeState.FALLING;
				rigidbody2D.isKinematic = false;
				circleCollider.isTrigger = false;
			} else {
				idleTime += Time.deltaTime;
			}
			
			break;
		case SpikeState.FALLING:
			// wait until hit ground, then return.

			if (transform.position.y < enemy.getSy()) {

				// Landing counts only as exactly zero vertical speed while below the start y.
				if (rigidbody2D.velocity.y == 0f) {

					spikeState = SpikeState.PRE_RETURNING;
					idleTime = 0f;

				}
			}

			break;
		case SpikeState.PRE_RETURNING:

			if (idleTime > fireDelay) {
				spikeState = SpikeState.RETURNING;
				returnToHome();
			} else {
				idleTime += Time.deltaTime;
			}
			break;
		case SpikeState.RETURNING:

			if (transform.position.y >= enemy.getSy()) {
				// It stops at or above the start y, then waits fireDelay rather than initialDelay
				// before falling again.
				spikeState = SpikeState.PRE_FALLING;
				idleTime = 0f;
				rigidbody2D.velocity = new Vector2(0,0);
			} else {
				rigidbody2D.velocity = new Vector2(0, returnSpeed);
			}

			break;
		}

	}
	
}
