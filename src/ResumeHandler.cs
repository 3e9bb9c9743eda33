/*
 * Resume button that hides the menu object, shows the level and sets time scale back to 1, without
 * loading a scene.
 */
using UnityEngine;

public class ResumeHandler : MonoBehaviour {
	
	private GameObject theLevel;
	private GameObject theMenu;
	
	void Awake() {
		theLevel = GameObject.Find("TheLevel");
		theMenu = GameObject.Find("TheMenu");
	}
	
	void Start () {
	}
	
	void OnMouseUpAsButton() {
		resumeGame();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void resumeGame() {
		theMenu.SetActive(false);
		theLevel.SetActive(true);
		Time.timeScale = 1.0f;
	}
}
