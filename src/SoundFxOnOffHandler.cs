/*
 * Menu text button for the sound-effects setting. Start writes the PlayerStats soundFxOn flag into
 * the TextMesh as On or Off, and each click inverts the flag and rewrites the label to match.
 */
using UnityEngine;

public class SoundFxOnOffHandler : MonoBehaviour {
	TextMesh txtMesh;

	void Awake () {
		txtMesh = transform.GetComponent<TextMesh>();
	}
	
	void Start() {
		if(PlayerStats.getInstance().soundFxOn) {
			txtMesh.text = "Sound FX: On";
		}else{
			txtMesh.text = "Sound FX: Off";
		}
	}
	
	void OnMouseUpAsButton(){
		btnAction();
	}

	void btnAction(){
		PlayerStats.getInstance().soundFxOn = ! PlayerStats.getInstance().soundFxOn;
		if(PlayerStats.getInstance().soundFxOn) {
			txtMesh.text = "Sound FX: On";
		}else{
			txtMesh.text = "Sound FX: Off";
		}
	}
}
