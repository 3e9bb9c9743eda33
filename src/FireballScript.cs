using UnityEngine;

public class FireballScript : MonoBehaviour {
	private EnemyScript enemy;
	public bool fireball = false;
	public float jumpForce = 1500f;
	Transform imagesToFlip; // this script needs to be attached where the sprites are, since it's flipping the sprites.
	private float sy; // start y pos
	private float sx; // start x pos
	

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

		// Start height is taken in Awake, before physics has moved the object.
		sy = gameObject.transform.position.y;
		sx = gameObject.transform.position.x;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public void Flip () {
		Vector3 s = imagesToFlip.transform.localScale;
		s.x *= -1;
		imagesToFlip.transform.localScale = s;
	}
	
	void FixedUpdate () {

		if (enemy.isDead()) { return; }
		
		// Whenever it drops below its start height it gets a jumpForce push at the start point, so
		// it bobs around that height.
		if (gameObject.transform.position.y < sy) {
			rigidbody2D.AddForceAtPosition(new Vector2(0, jumpForce), new Vector2(sx, sy));
		}

	}
}
