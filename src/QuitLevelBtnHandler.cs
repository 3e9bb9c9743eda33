/*
 * Touch-button listener in which every touch and press override is empty, so none of these events
 * changes anything.
 */
using UnityEngine;

public class QuitLevelBtnHandler : BasicTouchListener {

	public override void handleBegan(Touch touch) {
	}

	public override void handleBegan() {
	}

	public override void handleMove(Touch touch) {
	}

	public override void handleStationary(Touch touch) {
	}

	public override void handleEnded(Touch touch) {
	}

	public override void handleCanceled(Touch touch) {
	}
	
	public override void handleEnded(){
	}
}
