using UnityEngine;

public class MenuMoreHandler : MonoBehaviour {
	ScreenFadeInOut screenFadeInOut;
	
	// Use this for initialization
	void Awake () {

		GameObject go = GameObject.FindGameObjectWithTag("Fader"); 
		screenFadeInOut = go.GetComponent<ScreenFadeInOut>(); 
		
	}
	// Use this for initialization
	void Start () {



	}

	void OnMouseUpAsButton() {
		btnAction();
	}
	// Update is called once per frame
	void Update () {
	
	}
	void btnAction () {

		// Fades to the next scene by build index.
		screenFadeInOut.EndScene(Application.loadedLevel + 1);
		
	}
}
