/*
 * Opens a door by loading destinationScene by name, but only if any non-empty requiredKey is held.
 * doorId is stored first so MoveToStartingSpot can place the player at the matching door.
 */
using UnityEngine;

public class DoorActionScript : MonoBehaviour {
	public string requiredKey;
	public string destinationScene;
	public string doorId;

	// Use this for initialization
	void Awake() {

	}
	
	public void attemptToOpen() {
		if (requiredKey != null && requiredKey.Length != 0) {
			if (PlayerStats.getInstance().hasKey(requiredKey)) {
				PlayerStats.getInstance().lastDoorUsed = doorId;
				Application.LoadLevel(destinationScene);
			} else {
				// attempted to use door without key
			}
			
			
		} else {
			PlayerStats.getInstance().lastDoorUsed = doorId;
			Application.LoadLevel(destinationScene);
		}
	}
}
