using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public float HP = 2f;
	public float timeBetweenHitsInSec = 0.4f;
	private bool dead = false;
	private float lastHit = 0f;
	private float deathTime; // time since level load that this was destroyed in
	// Use this for initialization
	void Awake () {
		sprtRen = gameObject.GetComponentInChildren<SpriteRenderer>();
	}
	// Use this for initialization
	void Start () {
		sx = transform.position.x;
		sy = transform.position.y;
	}
	public float getSy() { return sy; }

	private float sx, sy;
	public bool isDead() { return dead; }

	private SpriteRenderer sprtRen;
	private float lrp = 1f;
	/// <summary>
	/// lrp at 1 means no tint; takeHit sets it to 0.1 and each physics step adds 0.1, fading the
	/// sprite from red back to white.
	/// </summary>
	void FixedUpdate() {
		// *HACKEY*
		// red out sprite on get hit.
		if (lrp != 1f) {
			sprtRen.color = Color.Lerp(Color.red, Color.white, lrp);
			lrp += 0.1f;
		}

	}
	public float getDeathTime() { return deathTime; }

	public void moveToStart() {
		transform.position = new Vector3(sx, sy, transform.position.z);
	}
	public void takeHit(float dmgAmt) {

		if (!dead) {
			float now = Time.timeSinceLevelLoad;
			// Hits closer together than timeBetweenHitsInSec are ignored; with 0.4, a hit at 1.0 s
			// blocks others until after 1.4 s.
			if (now - lastHit > timeBetweenHitsInSec) {
				lastHit = now;
				
				// *HACKEY* red out sprite on get hit.
				lrp = 0.1f;

				HP -= dmgAmt;
				if (HP <= 0) {
					dead = true;
					// Flagged dead at once so further hits stop; destruction follows 0.25 s later.
					Invoke("OnDeath", 0.25f);
				}
			}
		}
	}
	public void OnDeath() {
		// Respawner reads this to time the replacement.
		deathTime = Time.timeSinceLevelLoad;
		Destroy(gameObject);
	}
}
