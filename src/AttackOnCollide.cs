using UnityEngine;
using System.Collections;

public class AttackOnCollide : MonoBehaviour {
	private EnemyScript enemy;
	private PlayerStatusScript playerStatusScript;
	private float createTime;
	public float dmgPerHit = 5f;
	public bool knockBack = true;
	// Use this for initialization
	void Awake () {
		enemy = gameObject.GetComponent<EnemyScript>();
		// Falls back to the parent's EnemyScript when this trigger sits on a child object.
		if (enemy == null) { enemy = gameObject.transform.parent.GetComponent<EnemyScript>(); }
		playerStatusScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerStatusScript>();
		
	}
	// Use this for initialization
	void Start () {
		// Start of the 2-second grace period checked on contact.
		createTime = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.tag == "Player") {
			// if just created, this trigger also hits and player "takes hit",
			// so hits in the first 2 seconds are ignored.
			if ((Time.timeSinceLevelLoad - createTime) < 2f) { return; }

			// A dead enemy still exists for 0.25 s before OnDeath destroys it, so contact does no
			// damage then.
			if (!enemy.isDead()) {
				playerStatusScript.takeHit(dmgPerHit, knockBack);
			}
			
			
		}
		

	}
	
	
	IEnumerator ReloadGame() {
		yield return new WaitForSeconds(2);
		Application.LoadLevel(Application.loadedLevel);
	}
}
