/*
 * On click, resets the shared PlayerStats health to 1 and sets lastDoorUsed to a new-game marker.
 * It then asks the Fader-tagged ScreenFadeInOut to end the scene and load the next build index.
 */
using UnityEngine;

public class PlayBtnHandler : MonoBehaviour {
	ScreenFadeInOut screenFadeInOut;

	void Awake () {
		GameObject screenFadeInOutGO = GameObject.FindGameObjectWithTag("Fader");
		screenFadeInOut = screenFadeInOutGO.GetComponent<ScreenFadeInOut>();
	}
	
	void OnMouseUpAsButton(){
		PlayerStats.getInstance().health = 1.0f;
		PlayerStats.getInstance().lastDoorUsed = "newgamestart";
		screenFadeInOut.EndScene(Application.loadedLevel + 1);
	}
}
