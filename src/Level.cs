/*
 * Shows one level button on the select screen, locked or unlocked by the player's progress. An
 * unlocked button resets health and fades into that level's scene.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public bool locked = true;
	public int levelNum = 1;
	protected Animator animator;
	TextMesh levelNumText;
	ScreenFadeInOut screenFadeInOut;

	// Use this for initialization
	void Awake () {
		animator = GetComponent<Animator>();
		levelNumText = transform.GetComponentInChildren<TextMesh>();
		GameObject go = GameObject.FindGameObjectWithTag("Fader"); 
		screenFadeInOut = go.GetComponent<ScreenFadeInOut>(); 

	}

	// Use this for initialization
	void Start () {
		// This holds when levelNum is at most highestLevelBeaten minus 1. For example, with
		// highestLevelBeaten 3, levels 1 and 2 are unlocked and level 3 is not.
		if (levelNum + 2 <= (PlayerStats.getInstance().highestLevelBeaten)+1) {
			locked = false;
		}

		animator.SetBool("locked", locked);

		if (locked) {
			levelNumText.gameObject.SetActive(false);
		} else {
			levelNumText.text = "" + levelNum;
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton() {
		if (!locked) {
			PlayerStats.getInstance().health = 1f;
			PlayerStats.getInstance().lastDoorUsed = "newgamestart";
			// Level n is loaded as build index n+2.
			screenFadeInOut.EndScene(levelNum + 2);
		}

	}
}
