/*
 * Quits the application when the object is clicked and released over it.
 */
using UnityEngine;

public class QuitGameBtnHandler : MonoBehaviour {
	void OnMouseUpAsButton(){
		Application.Quit();
	}
}
