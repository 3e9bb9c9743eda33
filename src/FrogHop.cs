/*
 * Moves a frog enemy in alternating left and right hops. It waits initialDelay once, then hops
 * each time it rests for fireDelay with zero vertical speed.
 */
using UnityEngine;

public class FrogHop : MonoBehaviour {
	private EnemyScript enemy;
	public float speedX = 750f;
	public float jumpForce = 750f;
	bool initialWait = true;
	private float idleTime = 0f;
	public float initialDelay = 0.5f;
	public float fireDelay = 0.5f;



	// Use this for initialization
	void Awake () {
		enemy = gameObject.GetComponent<EnemyScript>();
	}
	
	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate () {

		if (enemy.isDead()) { return; }

		if (initialWait) {
			if (idleTime > initialDelay) {
				idleTime = 0f;
				initialWait = false;
			} else {
				idleTime += Time.deltaTime;
			}
			return;
		}

		
		//grounded
		if (transform.rigidbody2D.velocity.y == 0) {
			// A hop applies speedX sideways and jumpForce upward, then flips speedX. With 750, one
			// hop goes right and the next goes left.
			if (idleTime > fireDelay) {
				rigidbody2D.AddForce(new Vector2(speedX, jumpForce));
				speedX *= -1.0f;
				idleTime = 0f;
			} else {
				idleTime += Time.deltaTime;
			}
		}
	}
}
