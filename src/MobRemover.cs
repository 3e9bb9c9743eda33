/*
 * A trigger that plays the fader's death scene when the player enters it. An entering Enemy is
 * sent back to the position recorded in its Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MobRemover : MonoBehaviour {
	ScreenFadeInOut screenFadeInOut;

	// Use this for initialization
	void Awake () {

		GameObject go = GameObject.FindGameObjectWithTag("Fader"); 
		screenFadeInOut = go.GetComponent<ScreenFadeInOut>(); 
	
	
	}
	void OnTriggerEnter2D(Collider2D col) {
		
		if (col.gameObject.tag == "Player") {
			
			screenFadeInOut.DeathScene();
		} else if (col.gameObject.tag == "Enemy") {
			EnemyScript es = col.gameObject.GetComponent<EnemyScript>();

			// Only x and y are reset; the enemy keeps its current z.
			es.moveToStart();
		}
		
		
	}
	IEnumerator ReloadGame() {
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Application.loadedLevel);
	}
	
}
