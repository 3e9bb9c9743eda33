using UnityEngine;
using System.Collections;

/// <summary>
/// Cycle: wait fireDelay held spawnDistanceFromPlayer ahead of the player, fly at moveSpeed until
/// that far behind, then stop and repeat.
/// </summary>
public class FlyAndRepeatTwoTransforms : MonoBehaviour {
	private EnemyScript enemy;
	Transform playerTransform;
	private bool paused = true;
	public float fireDelay = 3f;
	public float moveSpeed = -2f;
	public float spawnDistanceFromPlayer = 40f;
	// Use this for initialization
	void Awake () {
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		enemy = gameObject.GetComponent<EnemyScript>();
	}
	
	// Use this for initialization
	void Start () {
		// Cleared so it starts the wait at rest.
		rigidbody2D.velocity = new Vector2(0, 0);
		// move to start X pos.
		transform.position = new Vector3(playerTransform.position.x + spawnDistanceFromPlayer, transform.position.y, transform.position.z);
		StartCoroutine(fireInAFewSecs());



	}
	
	IEnumerator fireInAFewSecs() {
		// Execution of the method is suspended for fireDelay seconds here.
		yield return new WaitForSeconds(fireDelay);
		paused = false;
		
		// move to start X pos.
		transform.position = new Vector3(playerTransform.position.x + spawnDistanceFromPlayer, transform.position.y, transform.position.z);
	}
	void FixedUpdate () {

		if (enemy.isDead()) { return; }
		
		// While waiting it tracks the player's x, staying spawnDistanceFromPlayer ahead.
		if (paused) {
			// keep x position the same as player x.
			transform.position = new Vector3(playerTransform.position.x + spawnDistanceFromPlayer, transform.position.y, transform.position.z);
			return;
		}
		
		
		
		// With the default 40, the pass ends once it is 40 units behind the player; a negative
		// moveSpeed moves it toward that point.
		if (transform.position.x <= playerTransform.position.x - spawnDistanceFromPlayer) {
			rigidbody2D.velocity = new Vector2(0, 0);
			paused = true;
			StartCoroutine(fireInAFewSecs());
		} else {
			// Keeps the current vertical velocity and only sets the horizontal.
			rigidbody2D.velocity = new Vector2(moveSpeed, rigidbody2D.velocity.y);
		}
		

	}

}
