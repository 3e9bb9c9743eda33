/*
 * Base class for on-screen touch buttons. At start it rescales its GUITexture's pixel inset by
 * screen width. Every frame it routes each touch that hits the texture to the abstract handler for
 * that touch's phase. Subclasses supply the handlers, and the parameterless handleBegan and
 * handleEnded are not called from this class.
 */
using UnityEngine;

public abstract class BasicTouchListener : MonoBehaviour
{
	private GUITexture touchableTexture;
	protected GameObject theLevel;
	protected GameObject theMenu;

	void Awake() {
		theLevel = GameObject.Find("TheLevel");
		theMenu = GameObject.Find("TheMenu");
	}
	
	// Use this for initialization
	void Start ()
	{
		touchableTexture = gameObject.guiTexture;
		
		// Screen width picks the factor: under 500 px gives 0.4, under 850 gives 0.7, under 1500
		// gives 1.0, and anything wider keeps 1.5. For example, a 100x80 inset at width 800
		// becomes 70x56, with x and y scaled the same way.
		float scaleFactor = 1.5f;
		
		if(Screen.width < 500) {
			scaleFactor = 0.4f;
		} else if(Screen.width < 850) {
			scaleFactor = 0.7f;
		} else if(Screen.width < 1500) {
			scaleFactor = 1.0f;
		}
		
		Rect newRect;
		newRect = new Rect();
		newRect.width = touchableTexture.pixelInset.width * scaleFactor;
		newRect.height = touchableTexture.pixelInset.height * scaleFactor;
		newRect.x = touchableTexture.pixelInset.x * scaleFactor;
		newRect.y = touchableTexture.pixelInset.y * scaleFactor;
		
		touchableTexture.pixelInset = newRect;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.touches.Length > 0) {
			// Each touch is tested on its own, so two fingers on the texture produce two handler
			// calls in one frame.
			for(int i = 0; i < Input.touches.Length; i++) {
				Touch t = Input.GetTouch(i);
				if (touchableTexture.HitTest(t.position)) {
					switch (t.phase) {
					case TouchPhase.Began:
						handleBegan(t);
						break;						
					case TouchPhase.Stationary:
						handleStationary(t);
						// handle stationary touch
						break;
					case TouchPhase.Moved:
						handleMove(t);
						// handle moved touch
						break;
					case TouchPhase.Canceled:
						handleCanceled(t);
						break;
					case TouchPhase.Ended:
						handleEnded(t);
						break;
					}
				}
			}
		}
	}
		
	public abstract void handleBegan();
	public abstract void handleEnded();
	public abstract void handleBegan(Touch touch);
	public abstract void handleMove(Touch touch);
	public abstract void handleStationary(Touch touch);
	public abstract void handleEnded(Touch touch);
	public abstract void handleCanceled(Touch touch);
}
