/*
 * Potion pickup that, on contact, calls usePotion on the player's PlayerStatusScript, found in
 * Awake, which restores health to 3 and starts the yellow tint.
 */
using UnityEngine;

public class TakePotionScript : TakableScript {
	private PlayerStatusScript playerStatusScript;
	
	void Awake() {
		playerStatusScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerStatusScript>();
	}
	
	void Start () {
	}
	
	public override void OnTaken() {
		playerStatusScript.usePotion();
	}
	
	void Update () {
	}
}
