using UnityEngine;

public class MoveToStartingSpot : MonoBehaviour {
	private GameObject[] doors;
	GameObject playerGameObject;
	// Use this for initialization
	void Awake () {
		// Gathers all Door-tagged objects and the player once, in Awake.
		doors = GameObject.FindGameObjectsWithTag("Door");
		playerGameObject = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
