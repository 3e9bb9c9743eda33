/*
 * Kill zone: the first time the player enters this trigger, it plays the death sound and starts
 * the fader's death scene, which reloads the current level.
 */
using UnityEngine;
using System.Collections;

public class Remover : MonoBehaviour {

	private ScreenFadeInOut screenFadeInOut;
	private SoundsScript soundsScript;
	private bool dead;
	
	void Awake() {
		GameObject screenFader = GameObject.FindGameObjectWithTag("Fader");
		screenFadeInOut = screenFader.GetComponent<ScreenFadeInOut>();
		soundsScript = GameObject.Find("Sounds").GetComponent<SoundsScript>();
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		// The dead flag keeps a second overlap in the same scene from restarting the sound and the
		// fade.
		if (dead) {
			return;
		}
		if(col.gameObject.tag == "Player") {
			dead = true;
			soundsScript.playDeath();
			screenFadeInOut.DeathScene();
		}
	}
	
	IEnumerator ReloadGame() {
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Application.loadedLevel);
	}
}
