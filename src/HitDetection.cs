using UnityEngine;

/// <summary>
/// Acts on triggers touched while the player's animator has "attacking" set; a live enemy then
/// takes 1 damage, subject to its own hit cooldown.
/// </summary>
public class HitDetection : MonoBehaviour {

	Animator anim;
	GameObject playerGameObject;

	// Use this for initialization
	void Awake() {
		playerGameObject = GameObject.FindGameObjectWithTag("Player");
		anim = playerGameObject.GetComponent<Animator>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other) {

		if (other.tag == "Player") { return; } // Ignore the player's own collider.

		if (anim.GetBool("attacking") && other.tag == "Enemy")	{

			EnemyScript es = other.gameObject.GetComponent<EnemyScript>();

			if(!es.isDead()) { es.takeHit(1); }
		}
	}
}
