using UnityEngine;

public class FlyUpDownLeftRight : MonoBehaviour {
	private EnemyScript enemy;
	private int moves = 0;
	Transform imagesToFlip; // this FlyUpDownLeftRight needs to be attached where the sprites are, since it's flipping the sprites.
	public float speedX = 2f;
	public float speedY = 2f;
	public int distance = 100;
	public bool flip = true;
	// Use this for initialization
	void Awake () {
		enemy = gameObject.GetComponent<EnemyScript>();
		// Falls back to this object when there is no "parts" child.
		imagesToFlip = transform.FindChild("parts");
		if (imagesToFlip == null) { imagesToFlip = transform; }
	}
	
	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2(speedX, speedY);
	}
	
	public void Flip () {
		Vector3 s = imagesToFlip.transform.localScale;
		s.x *= -1;
		imagesToFlip.transform.localScale = s;
	}
	
	void FixedUpdate () {

		if (enemy.isDead()) { return; }
		
		// Both speeds invert together, so it retraces the same diagonal; Flip mirrors the sprites
		// to face the new direction.
		if (moves > distance) {
			
			moves = 0;
			
			// move in other direction
			
			speedY *= -1f;
			speedX *= -1f;
			
			if (flip) { Flip(); }

		}
		
		
		// Set every step so collisions cannot change the path.
		rigidbody2D.velocity = new Vector2(speedX, speedY);
		
		
		moves++;
	}
	
}
