/*
 * Acts as a level-exit door. Start shows the open or closed sprite by whether the player holds
 * requiredKey. attemptToOpen records doorId and fades to the next build index as a won scene.
 */
using UnityEngine;

public class SwitchDoorScript : MonoBehaviour {
	public string requiredKey;
	public string destinationScene;
	public string doorId;
	private SpriteRenderer ren;
	public Sprite openedSprite;
	public Sprite closedSprite;
	ScreenFadeInOut screenFadeInOut;
	private SoundsScript soundsScript;



	// Use this for initialization
	void Start () {
		// If either sprite is unassigned, the renderer keeps its current sprite.
		if (openedSprite == null || closedSprite == null) {
			return;
		}

		// An empty or null requiredKey counts as no key needed, so the door shows as open.
		if (requiredKey != null && requiredKey.Length != 0) {
			if (PlayerStats.getInstance().hasKey(requiredKey)) {
				ren.sprite = openedSprite;
			} else {
				ren.sprite = closedSprite;
			}
			
			
		} else {
			ren.sprite = openedSprite;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Awake() {
		ren = gameObject.GetComponent<SpriteRenderer>();
	
		GameObject go = GameObject.FindGameObjectWithTag("Fader"); 
		screenFadeInOut = go.GetComponent<ScreenFadeInOut>(); 

		soundsScript = GameObject.Find("Sounds").GetComponent<SoundsScript>();


	}
	public void attemptToOpen() {
		// Without the key, nothing happens: no scene change and no sound.
		if (requiredKey != null && requiredKey.Length != 0) {
			if (PlayerStats.getInstance().hasKey(requiredKey)) {
				PlayerStats.getInstance().lastDoorUsed = doorId;
				screenFadeInOut.WonScene(Application.loadedLevel+1);
			} else {
				// attempted to use door without key
			}
			
			
		} else {
			// The level-complete sound plays only on this keyless path.
			soundsScript.playLevelComplete();
			PlayerStats.getInstance().lastDoorUsed = doorId;
			screenFadeInOut.WonScene(Application.loadedLevel+1);
		}
	}
}
