/*
 * Key pickup that records keyName in PlayerStats when taken. At start it hides itself if the key
 * is already held, so it is not offered again.
 */
using UnityEngine;

public class TakeKeyScript : TakableScript {
	public string keyName;

	public override void OnTaken() {
		PlayerStats.getInstance().AddKey(keyName);
	}

	void Start() {
		if (PlayerStats.getInstance().hasKey(keyName)) {
			gameObject.SetActive(false);
		}
	}
}
