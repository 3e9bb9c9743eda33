/*
 * On click, shows TheMenu, hides TheLevel and stops game time by setting timeScale to zero.
 */
using UnityEngine;

public class PauseLevelBtnHandler : MonoBehaviour {
	GameObject theLevel;
	GameObject theMenu;

	void Awake () {
		theLevel = GameObject.Find("TheLevel");
		theMenu = GameObject.Find ("TheMenu");
	}
	
	void OnMouseUpAsButton(){
		theMenu.SetActive(true);
		theLevel.SetActive(false);
		Time.timeScale = 0;
	}
}
