/*
 * Keeps one enemy at this spot. An enemy is created in Awake, and Spawn, first called in Start,
 * replaces it only when its EnemyScript reports dead. Spawn then reschedules itself after a random
 * delay, 30 to 60 seconds by default.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour
{
	public GameObject enemyPrefab;
	public float spawnMinSecs = 30.0f;
	public float spawnMaxSecs = 60.0f;
	private GameObject instantiatedEnemy;
	private EnemyScript es;

	void Awake () {
		instantiatedEnemy = Instantiate(enemyPrefab, this.transform.position, Quaternion.identity) as GameObject;
		es = instantiatedEnemy.GetComponentInChildren<EnemyScript>();
	}
	
	void Start () {
		Spawn();
	}
	
	void Spawn() {
		if(es.isDead()) {
			instantiatedEnemy = Instantiate(enemyPrefab, this.transform.position, Quaternion.identity) as GameObject;
			es = instantiatedEnemy.GetComponentInChildren<EnemyScript>();
		}
		Invoke("Spawn",Random.Range(spawnMinSecs,spawnMaxSecs));
	}
}
