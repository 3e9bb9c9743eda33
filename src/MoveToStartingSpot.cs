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
		// The player starts at the door it came through, keeping its own z.
		foreach (GameObject door in doors) {
			DoorActionScript das = door.GetComponent<DoorActionScript>();
			SwitchDoorScript swds = door.GetComponent<SwitchDoorScript>();
			string doorId = das != null ? das.doorId : (swds != null ? swds.doorId : null);
			if (doorId == PlayerStats.getInstance().lastDoorUsed) {
				playerGameObject.transform.position = new Vector3(door.transform.position.x, door.transform.position.y, playerGameObject.transform.position.z);
				return;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
