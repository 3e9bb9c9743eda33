/*
 * Quit button that activates the menu and level objects, restores normal time and loads menuScene.
 */
using UnityEngine;

public class QuitLevelHandler : MonoBehaviour {
	private GameObject theLevel;
	private GameObject theMenu;
	
	void Awake() {
		theLevel = GameObject.Find("TheLevel");
		theMenu = GameObject.Find("TheMenu");
	}
	
	void Start () {
	}
	
	void OnMouseUpAsButton() {
		btnAction();
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void btnAction() {
		theMenu.SetActive(true);
		theLevel.SetActive(true);
		// Time.timeScale is global and survives the scene change, so a paused game would otherwise
		// stay frozen.
		Time.timeScale = 1.0f;
		Application.LoadLevel("menuScene");
	}
}
