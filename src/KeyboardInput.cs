/*
 * Lets the keyboard drive the on-screen button handlers, passing one default Touch to each of
 * them.
 */
using UnityEngine;

public class KeyboardInput : MonoBehaviour {

	ActionBtnHandler actionBtn;
	JumpBtnHandler jumpBtn;
	RightBtnHandler rightBtn;
	LeftBtnHandler leftBtn;
	AttackBtnHandler attackBtn;
	Touch touch;
	// Use this for initialization
	void Awake () {
		actionBtn = GameObject.Find("actionBtn").GetComponent<ActionBtnHandler>();
		jumpBtn = GameObject.Find("jumpBtn").GetComponent<JumpBtnHandler>();
		rightBtn = GameObject.Find("rightBtn").GetComponent<RightBtnHandler>();
		leftBtn = GameObject.Find("leftBtn").GetComponent<LeftBtnHandler>();
		attackBtn = GameObject.Find("attackBtn").GetComponent<AttackBtnHandler>();
		touch = new Touch();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		
		if (Input.GetKeyUp(KeyCode.Space)) {
			jumpBtn.handleEnded(touch);
		} else if (Input.GetKeyDown(KeyCode.Space)) { jumpBtn.handleBegan(touch); }
		
		// A key release is checked before the key is held, so the frame of release ends the move.
		// The arrows call handleBegan on every frame they are held, while Space calls it only on
		// press.
		if (Input.GetKeyUp(KeyCode.RightArrow)) {
			rightBtn.handleEnded(touch);
		} else if (Input.GetKey(KeyCode.RightArrow)) { rightBtn.handleBegan(touch); }
		
		if (Input.GetKeyUp(KeyCode.LeftArrow)) {
			leftBtn.handleEnded(touch);
		} else if (Input.GetKey(KeyCode.LeftArrow)) { leftBtn.handleBegan(touch); }

		// The action button fires when LeftAlt is released, but attack fires when LeftControl is
		// pressed.
		if (Input.GetKeyUp(KeyCode.LeftAlt)) {
			actionBtn.handleBegan(touch);
		}

		if (Input.GetKeyDown(KeyCode.LeftControl)) {
			attackBtn.handleBegan(touch);
		}



	}
}
