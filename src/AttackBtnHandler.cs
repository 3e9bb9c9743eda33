/*
 * Turns a press on the attack button, by touch or by the touch-free call, into QueueAttack on the
 * PlayerAttackScript found on the Player-tagged object at Awake. Moves, holds, releases and
 * cancels do nothing.
 */
using UnityEngine;

/// <summary>
/// Attack button. A press queues the player's attack.
/// </summary>
public class AttackBtnHandler : BasicTouchListener {
	PlayerAttackScript playerAttackScript;

	void Awake () {
		playerAttackScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAttackScript>();
	}

	void actionDown(){
		playerAttackScript.QueueAttack();
	}

	public override void handleBegan(Touch touch) {
		actionDown();
	}

	public override void handleBegan() {
		actionDown();
	}

	public override void handleEnded(){
	}

	public override void handleMove(Touch touch) {
	}

	public override void handleStationary(Touch touch) {
	}

	public override void handleEnded(Touch touch) {
	}

	public override void handleCanceled(Touch touch) {
	}
}
