/*
 * Turns a touch on the action button into at most one interaction. When a touch begins, it tests
 * the player's interaction rectangle against each tagged door and then each tagged switch, and
 * triggers the first one whose renderer bounds overlap it. Doors and switches are gathered once in
 * Awake, so objects tagged later are not searched.
 */
using UnityEngine;

public class ActionBtnHandler : BasicTouchListener {
	private SpriteRenderer interactionRenderer;
	private GameObject[] doors;
	private GameObject[] gameswitches;
	private GameObject playerGameObject;
	private PlayerStatusScript playerStatusScript;
	
	void Awake() {
		gameswitches = GameObject.FindGameObjectsWithTag("GameSwitch");
		doors = GameObject.FindGameObjectsWithTag("Door");
		playerGameObject = GameObject.FindGameObjectWithTag("Player");
		playerStatusScript = playerGameObject.GetComponent<PlayerStatusScript>();
		interactionRenderer = GameObject.Find("interactionRect").GetComponent<SpriteRenderer>();
	}
	
	void actionDown() {
		playerStatusScript.changeBg();
		
		// Doors are checked before switches. The first overlapping door ends the call even if it
		// carries neither door script.
		foreach (GameObject door in doors) {
			if (door.renderer.bounds.Intersects(interactionRenderer.bounds)) {
				DoorActionScript das = door.GetComponent<DoorActionScript>();
				if (das != null) {
					das.attemptToOpen();
					return;
				}
				SwitchDoorScript swds = door.GetComponent<SwitchDoorScript>();
				if (swds != null) {
					swds.attemptToOpen();
				}
				return;
			}
		}
		
		// Only the first overlapping switch is toggled, and only when no door overlapped.
		foreach (GameObject gameswitch in gameswitches) {
			if (gameswitch.renderer.bounds.Intersects(interactionRenderer.bounds)) {
				SwitchScript ss = gameswitch.GetComponent<SwitchScript>();
				ss.attemptToSwitch();
				return;
			}
		}
		
		return;
	}
	
	public override void handleBegan() {
		actionDown();
	}
	
	public override void handleEnded() {
	}
	
	public override void handleBegan(Touch touch) {
		actionDown();
	}
	public override void handleMove(Touch touch) {
	}
	public override void handleStationary(Touch touch) {
	}
	public override void handleEnded(Touch touch) {
	}
	public override void handleCanceled(Touch touch) {
	}
}
