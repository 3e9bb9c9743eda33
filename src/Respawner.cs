/*
 * Keeps one enemy alive at this spawner's position. Spawn checks at random intervals and replaces
 * the enemy after it has been dead long enough.
 */
using UnityEngine;

public class Respawner : MonoBehaviour {

	public GameObject enemyPrefab;
	private GameObject instantiatedEnemy;
	private EnemyScript es;
	public float spawnMinSecs = 30f;
	public float spawnMaxSecs = 60f;

	// Use this for initialization
	void Awake () {
		// The prefab is deactivated first, so each copy starts inactive and is switched on only
		// after it is placed. The EnemyScript is looked for on the root, then under a child named
		// Body.
		enemyPrefab.SetActive(false);
		instantiatedEnemy = Instantiate(enemyPrefab, transform.position, Quaternion.identity) as GameObject;
		instantiatedEnemy.SetActive(true);
		es = instantiatedEnemy.GetComponent<EnemyScript>();
		if (es == null) { es = instantiatedEnemy.transform.FindChild("Body").GetComponentInChildren<EnemyScript>(); }

	}
	// Use this for initialization
	void Start () {
		Spawn();
	}
	
	void Spawn() {
		// The enemy is replaced only if it is dead and more than 30 seconds have passed since
		// OnDeath ran.
		if (es.isDead() && Time.timeSinceLevelLoad - es.getDeathTime() > 30) {
			instantiatedEnemy = Instantiate(enemyPrefab, transform.position, Quaternion.identity) as GameObject;
			instantiatedEnemy.SetActive(true);
			es = instantiatedEnemy.GetComponent<EnemyScript>();
			if (es == null) { es = instantiatedEnemy.transform.FindChild("Body").GetComponentInChildren<EnemyScript>(); }
		}
		// Spawn reschedules itself each time, so checks repeat every spawnMinSecs to spawnMaxSecs
		// seconds.
		Invoke("Spawn", Random.Range(spawnMinSecs, spawnMaxSecs));
	}
	

}
