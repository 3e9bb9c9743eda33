/*
 * Full-screen GUITexture fader that drives scene changes. A public method such as EndScene,
 * WonScene, QuitScene or DeathScene sets its flag and darkens the texture by one step. Update then
 * calls that same method every frame until alpha reaches 0.95, when the flag clears and a scene
 * loads. At scene start, the texture fades to clear and is disabled once alpha reaches 0.05.
 */
using UnityEngine;

public class ScreenFadeInOut : MonoBehaviour {

	private bool deathFade;
	private bool enteringDoorFade;
	private bool closingSceneFade;
	private bool wonSceneFadeNum;
	private bool wonSceneFadeStr;
	private bool quitSceneFade;
	public float fadeSpeed = 1.0f;
	private bool sceneStarting = true;
	private string goingToScene = string.Empty;
	private int goingToSceneNum = 1;

	void Awake () {
		// Sizes the fader to the full screen in pixels.
		guiTexture.pixelInset = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// sceneStarting is checked first, so a fade requested during the opening fade-in takes one
		// dark step and then waits until the screen has cleared. The flags after it are tried in
		// fixed order, so only one fade advances per frame.
		if (sceneStarting) {
			StartScene();
		} else if(deathFade) {
			DeathScene();
		} else if(enteringDoorFade) {
			EndScene(goingToScene);
		} else if(closingSceneFade) {
			EndScene(goingToSceneNum);
		} else if(wonSceneFadeStr) {
			WonScene(goingToScene);
		} else if(wonSceneFadeNum) {
			WonScene(goingToSceneNum);
		} else if(quitSceneFade) {
			QuitScene();
		}
	}
	
	void FadeToClear () {
		// Each frame the colour moves a fraction fadeSpeed*deltaTime of the remaining gap, giving
		// an eased approach that never quite arrives. At 60 fps and fadeSpeed 1, that is about
		// 1.7% of what is left per frame, so the 0.05 and 0.95 thresholds are what end each fade.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	void FadeToBlack () {
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	void StartScene () {
		FadeToClear();
		
		if(guiTexture.color.a <= 0.05f) {
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
	}
	
	public void EndScene (string sceneName) {
		goingToScene = sceneName;
		enteringDoorFade = true;
		guiTexture.enabled = true;
		FadeToBlack();
		
		if(guiTexture.color.a >= 0.95f) {
			enteringDoorFade = false;
			Application.LoadLevel(sceneName);
		}
	}
	
	public void EndScene (int sceneLevelNum) {
		goingToSceneNum = sceneLevelNum;
		closingSceneFade = true;
		guiTexture.enabled = true;
		FadeToBlack();
		
		if(guiTexture.color.a >= 0.95f) {
			closingSceneFade = false;
			Application.LoadLevel(goingToSceneNum);
		}
	}
	
	public void WonScene (string sceneName) {
		goingToScene = sceneName;
		wonSceneFadeStr = true;
		guiTexture.enabled = true;
		FadeToBlack();
		
		if(guiTexture.color.a >= 0.95f) {
			wonSceneFadeStr = false;
			// Progress is saved only when the finished level's build index beats the stored
			// record.
			if(Application.loadedLevel > PlayerStats.getInstance().highestLevelBeaten) {
				PlayerStats.getInstance().highestLevelBeaten = Application.loadedLevel;
				PlayerStats.getInstance().save();
			}
			Application.LoadLevel(sceneName);
		}
	}
	
	public void WonScene (int sceneLevelNum) {
		goingToSceneNum = sceneLevelNum;
		wonSceneFadeNum = true;
		guiTexture.enabled = true;
		FadeToBlack();
		
		if(guiTexture.color.a >= 0.95f) {
			wonSceneFadeNum = false;
			if(Application.loadedLevel > PlayerStats.getInstance().highestLevelBeaten) {
				PlayerStats.getInstance().highestLevelBeaten = Application.loadedLevel;
				PlayerStats.getInstance().save();
			}
			Application.LoadLevel(goingToSceneNum);
		}
	}
	
	public void QuitScene () {
		quitSceneFade = true;
		guiTexture.enabled = true;
		FadeToBlack();
		
		if(guiTexture.color.a >= 0.95f) {
			quitSceneFade = false;
			// Quitting always loads build index 0.
			Application.LoadLevel(0);
		}
	}
	
	public void DeathScene () {
		deathFade = true;
		guiTexture.enabled = true;
		FadeToBlack();
		
		if(guiTexture.color.a >= 0.95f) {
			deathFade = false;
			// Reloads the current level by its build index.
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
