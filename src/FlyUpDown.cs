using UnityEngine;

public class FlyUpDown : MonoBehaviour {
	private EnemyScript enemy;
	private int moves = 0;
	
	public float moveSpeed = 2f;
	public int distance = 100;
	// Use this for initialization
	void Awake () {
		enemy = gameObject.GetComponent<EnemyScript>();
	}
	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(0, moveSpeed);
	}
	
	void FixedUpdate () {

		if (enemy.isDead()) { return; }

		// Each leg lasts about distance+1 physics steps, so moveSpeed and distance together set
		// the travel length.
		if (moves > distance) {

			moves = 0;

			// move in other direction

			moveSpeed *= -1;

		}
		

		rigidbody2D.velocity = new Vector2(0, moveSpeed);
		
		
		moves++;
	}
	
}
