/*
 * Menu button that shows and toggles the shared musicOn setting in PlayerStats, starting or
 * stopping the music through the SoundsScript singleton.
 */
using UnityEngine;

public class MusicOnOffHandler : MonoBehaviour {
	private TextMesh txtMesh;
	
	void Awake() {
		txtMesh = transform.GetComponent<TextMesh>();
	}
	
	void Start () {
		if (PlayerStats.getInstance().musicOn)
			txtMesh.text = "Music: On";
		else {
			txtMesh.text = "Music: Off";
		}
	}
	
	void OnMouseUpAsButton() {
		btnAction();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	private void btnAction() {
		// The label and the music both follow the flag's new value, so they stay in step on every
		// click.
		PlayerStats.getInstance().musicOn = !PlayerStats.getInstance().musicOn;
		if (PlayerStats.getInstance().musicOn) {
			txtMesh.text = "Music: On";
			SoundsScript.instance.startMusic();
		} else {
			txtMesh.text = "Music: Off";
			SoundsScript.instance.stopMusic();
		}
	}
}
